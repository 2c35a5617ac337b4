/// <summary>
/// Shows a centred "Mission Complete" label once the trigger is entered, then waits three seconds
/// and loads scene index 11.
/// </summary>
[System.Serializable]
public class Mission4EndTrigger : UnityEngine.MonoBehaviour
{
	public bool TriggerEnter;
	public UnityEngine.GUIStyle MissionCompleteGUI;

	public Mission4EndTrigger()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		if (this.TriggerEnter)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, 4 * UnityEngine.Screen.height / 5, 1f, 1f), "Mission Complete", this.MissionCompleteGUI);
		}
	}

	public virtual System.Collections.IEnumerator OnTriggerEnter()
	{
		// The flag is never cleared here, so the label stays drawn until the scene load replaces
		// this object.
		this.TriggerEnter = true;
		yield return new UnityEngine.WaitForSeconds(3f);
		UnityEngine.Application.LoadLevel(11);
	}


}
