/// <summary>
/// Projectile behaviour. On a collision it places explosion and ballExpander at the contact point
/// and destroys itself. If nothing is hit, TimeDestroy places both at its rigidbody position and
/// destroys it about five seconds after the first Update.
/// </summary>
[System.Serializable]
public class RPGunda : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject explosion;
	public UnityEngine.GameObject ballExpander;

	public RPGunda()
	{
	}

	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// Only the first contact is used; FromToRotation turns world up onto the surface normal,
		// so the effects face out from a wall that is hit.
		UnityEngine.ContactPoint contact = collision.contacts[0];
		UnityEngine.Quaternion rotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, contact.normal);
		UnityEngine.Object.Instantiate(this.explosion, contact.point, rotation);
		UnityEngine.Object.Instantiate(this.ballExpander, contact.point, rotation);
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Update()
	{
		// A new coroutine starts every frame; the earliest one fires first, and destroying the
		// object stops the rest.
		this.StartCoroutine(this.TimeDestroy());
	}

	public virtual System.Collections.IEnumerator TimeDestroy()
	{
		yield return new UnityEngine.WaitForSeconds(5f);
		UnityEngine.Object.Instantiate(this.ballExpander, this.rigidbody.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Instantiate(this.explosion, this.rigidbody.position, UnityEngine.Quaternion.identity);
		UnityEngine.Object.Destroy(this.gameObject);
	}


}
