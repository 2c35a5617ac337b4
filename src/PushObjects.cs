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
		// Moves pointing down more steeply than -0.3, such as standing on the body, push nothing.
		if (!(hit.moveDirection.y >= -0.3f))
		{
			return;
		}
		float _number_1 = hit.moveDirection.x;
		float _number_2 = ((float)0);
		UnityEngine.Vector3 _Vector3_3 = hit.moveDirection;
		UnityEngine.Vector3 _Vector3_4 = new UnityEngine.Vector3(_number_1, _number_2, ((float)
												_Vector3_3.z));
		// Vertical part is dropped so bodies slide flat; velocity is replaced, not added to.
		body.velocity = _Vector3_4 * ((float)this.pushPower);
	}


}
