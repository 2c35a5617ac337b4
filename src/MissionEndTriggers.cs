/// <summary>
/// When a collider tagged Player enters, sets TriggerEnter so OnGUI draws "Mission Complete", waits
/// three seconds, then loads the scene whose index is in LoadLevelNumber.
/// </summary>
[System.Serializable]
public class MissionEndTriggers : UnityEngine.MonoBehaviour
{
	public bool TriggerEnter;
	public UnityEngine.GUIStyle MissionCompleteGUI;
	public int LoadLevelNumber;

	public MissionEndTriggers()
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

	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider collider)
	{
		// Any other collider leaves the flag unset and loads nothing.
		if (collider.tag == "Player")
		{
			this.TriggerEnter = true;
			yield return new UnityEngine.WaitForSeconds(3f);
			// LoadLevelNumber is read after the wait, so its value at that moment is the one used.
			UnityEngine.Application.LoadLevel(this.LoadLevelNumber);
		}
	}


}
