[System.Serializable]
public class RPGexplosion : UnityEngine.MonoBehaviour
{
	public RPGexplosion()
	{
	}

	public virtual void Update()
	{
		this.StartCoroutine(this.Destroy());
	}

	/// <summary>
	/// Started from Update; it then destroys the object two seconds later.
	/// </summary>
	public virtual System.Collections.IEnumerator Destroy()
	{
		yield return new UnityEngine.WaitForSeconds(2f);
		UnityEngine.Object.Destroy(this.gameObject);
	}


}
