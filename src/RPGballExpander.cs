/// <summary>
/// Each frame, pushes every rigidbody within explosionRadius (2.5) away from this object with
/// explosionPower (2000), then deactivates and destroys itself after 0.5 s.
/// </summary>
[System.Serializable]
public class RPGballExpander : UnityEngine.MonoBehaviour
{
	public float explosionTime;
	public float explosionRadius;
	public float explosionPower;

	public RPGballExpander()
	{
		this.explosionTime = 0.2f;
		this.explosionRadius = 2.5f;
		this.explosionPower = 2000f;
	}

	public virtual void Update()
	{
		UnityEngine.Collider[] colliders = UnityEngine.Physics.OverlapSphere(this.transform.position, this.explosionRadius);
		foreach (UnityEngine.Collider col in colliders)
		{
			// Colliders without a rigidbody are skipped, since only rigidbodies take the force.
			if (col.rigidbody)
			{
				col.rigidbody.AddExplosionForce(this.explosionPower, this.transform.position, this.explosionRadius);
			}
		}
		// Each frame starts another coroutine; the first one to finish deactivates the object,
		// which ends the Update calls and so the pushing.
		this.StartCoroutine(this.Destroy());
	}

	public virtual System.Collections.IEnumerator Destroy()
	{
		yield return new UnityEngine.WaitForSeconds(0.5f);
		this.gameObject.active = false;
		UnityEngine.Object.Destroy(this.gameObject);
	}


}
