/// <summary>
/// Tracks player health. Start fills CurrentHealth from MaxHealth (100 by default). Update watches
/// CurrentHealth, and when it reaches zero or below, DestroyBody swaps this object for a DeadBody
/// copy.
/// </summary>
[System.Serializable]
public class PlayerMainHealth : UnityEngine.MonoBehaviour
{
	public int MaxHealth;
	public int CurrentHealth;
	public UnityEngine.Transform deadPos;
	public UnityEngine.GameObject DeadBody;

	public PlayerMainHealth()
	{
		this.MaxHealth = 100;
	}

	public virtual void Start()
	{
		this.CurrentHealth = this.MaxHealth;
	}

	public virtual void Update()
	{
		// Zero or below starts DestroyBody, once per frame until the object goes 0.3 s later.
		if (this.CurrentHealth <= 0)
		{
			this.StartCoroutine(this.DestroyBody());
		}
	}

	public virtual System.Collections.IEnumerator DestroyBody()
	{
		yield return new UnityEngine.WaitForSeconds(0.3f);
		// The copy takes the position and rotation of the deadPos marker.
		UnityEngine.Object.Instantiate(this.DeadBody, this.deadPos.transform.position, this.deadPos.rotation);
		UnityEngine.Object.Destroy(this.gameObject);
	}


}
