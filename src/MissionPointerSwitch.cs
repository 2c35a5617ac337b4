/// <summary>
/// Links mission pointers: nextPoint is hidden at start, and when the Player enters this trigger,
/// nextPoint appears after 0.2 s and this object is deactivated 0.2 s later.
/// </summary>
[System.Serializable]
public class MissionPointerSwitch : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject nextPoint;

	public MissionPointerSwitch()
	{
	}

	public virtual void Start()
	{
		this.nextPoint.active = false;
	}

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator OnTriggerEnter(UnityEngine.Collider Col)
	{
		if (Col.gameObject.tag == "Player")
		{
			yield return new UnityEngine.WaitForSeconds(0.2f);
			this.nextPoint.active = true;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			// The object is deactivated rather than destroyed, so it stays in the scene hidden.
			this.gameObject.active = false;
		}
	}


}
