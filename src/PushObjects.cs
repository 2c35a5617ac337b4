/// <summary>
/// Lets a CharacterController push the non-kinematic rigidbodies it walks into.
/// </summary>
[System.Serializable]
public class PushObjects : UnityEngine.MonoBehaviour
{
	public float pushPower;

	public PushObjects()
	{
		this.pushPower = 2f;
	}

	public virtual void OnControllerColliderHit(UnityEngine.ControllerColliderHit hit)
	{
		UnityEngine.Rigidbody body = hit.collider.attachedRigidbody;
		if (body == null || body.isKinematic)
		{
			return;
		}
		// Skips hits whose move points down past -0.3 in y, such as landing on top.
		if (!(hit.moveDirection.y >= -0.3f))
		{
			return;
		}
		// Vertical motion is dropped; a move of (1, 0, 0) sets velocity (2, 0, 0).
		body.velocity = new UnityEngine.Vector3(hit.moveDirection.x, 0, hit.moveDirection.z) * this.pushPower;
	}


}
