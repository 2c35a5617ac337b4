/// <summary>
/// Links mission pointers: nextPoint is hidden at start, and when the Player enters this trigger,
/// nextPoint is shown 0.2 s later and this object is destroyed 0.2 s after that.
/// </summary>
[System.Serializable]
public class MissionPointerDestroy : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject nextPoint;

	public MissionPointerDestroy()
	{
	}

	public virtual void Start()
	{
		// nextPoint must be assigned, as Start reads it directly.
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
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}


}
