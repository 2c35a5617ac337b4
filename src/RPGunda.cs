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
		// The first contact places both effects, rotated so their up axis follows the surface
		// normal.
		UnityEngine.ContactPoint contact = collision.contacts[0];
		UnityEngine.Quaternion rotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.up, contact.normal);
		UnityEngine.GameObject Explosion = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.explosion, contact.point, rotation));
		UnityEngine.GameObject BallExpander = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.ballExpander, contact.point, rotation));
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Update()
	{
		// A new timer starts every frame; the first to finish, five seconds after launch, spawns
		// the effects and destroys the rocket.
		this.StartCoroutine(this.TimeDestroy());
	}

	public virtual System.Collections.IEnumerator TimeDestroy()
	{
		yield return new UnityEngine.WaitForSeconds(5f);
		// Needs a Rigidbody on this object.
		UnityEngine.GameObject instantiatedBallExpander = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.ballExpander, new UnityEngine.Vector3(this.rigidbody.position.x, this.rigidbody.position.y, this.rigidbody.position.z), UnityEngine.Quaternion.identity));
		UnityEngine.GameObject instantiatedExplosion = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.explosion, new UnityEngine.Vector3(this.rigidbody.position.x, this.rigidbody.position.y, this.rigidbody.position.z), UnityEngine.Quaternion.identity));
		UnityEngine.Object.Destroy(this.gameObject);
	}


}
