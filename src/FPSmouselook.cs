/*
 * Turns its transform from mouse movement around one axis, chosen by RotationAxisRotationXY: yaw
 * about up for MouseX, pitch about right for MouseY. The accumulated angle is clamped and applied
 * on top of the rotation recorded in Start.
 */
using UnityEngine;

public class FPSmouselook : MonoBehaviour
{
	public RotationAxis RotationAxisRotationXY = RotationAxis.MouseX;
	public float sensitivityX = 400f;
	public float minimumX = -360f;
	public float maximumX = 360f;
	public float RotationX;
	public Quaternion OriginalRotation;
	public float RotationY;
	public float minimumY = -25f;
	public float maximumY = 25;
	public float sensitivityY = 400f;
	
	void Start()
	{
		OriginalRotation = transform.localRotation;
	}
	
	void Update()
	{
		if(RotationAxisRotationXY == RotationAxis.MouseX)
		{
			RotationX += Input.GetAxis("Mouse X") * sensitivityX * Time.deltaTime;
			RotationX = ClampAngle ( RotationX, minimumX, maximumX );
			Quaternion XRotation = Quaternion.AngleAxis ( RotationX, Vector3.up );
			transform.localRotation = OriginalRotation * XRotation;
		}
			
		if(RotationAxisRotationXY == RotationAxis.MouseY)
		{
			// Subtracted so that moving the mouse up gives a negative angle about the right axis,
			// which tilts the view upward.
			RotationY -= Input.GetAxis ( "Mouse Y" ) * sensitivityY * Time.deltaTime;
			RotationY = ClampAngle ( RotationY, minimumY, maximumY );
			Quaternion YRotation = Quaternion.AngleAxis ( RotationY, Vector3.right );
			transform.localRotation = OriginalRotation * YRotation;
		}
			
	}
	
	/// <summary>
	/// Wraps the angle once by 360 when it is outside ±360, then clamps it to [min, max]. For
	/// example, 370 becomes 10, and with limits of -25 to 25, 40 becomes 25. The arguments arrive
	/// as objects and are converted with Convert.ToSingle.
	/// </summary>
	public static float ClampAngle ( object Angle, object min, object max )
	{
		float angle = System.Convert.ToSingle ( Angle );
		if ( angle < -360 )
		angle += 360;
		if ( angle > 360 )
		angle -= 360;
		return Mathf.Clamp ( angle, System.Convert.ToSingle ( min ), System.Convert.ToSingle ( max ) );
	}
}
