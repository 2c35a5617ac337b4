/*
 * Keeps an axeman pinned to a joint object, plays its animation and a repeating axe sound, and
 * swaps in a dead copy when it is killed. Each frame, Update copies jointPos's pose, starts the
 * animation coroutine and ticks the sound cooldown. Sound plays only after that coroutine sets
 * StartSound. ApplyDamageBulb(true) or a collision with one of four tags shows DeadAxeman,
 * destroys Axeman and turns this object off.
 */
using UnityEngine;
using System.Collections;

public class AxemanController : MonoBehaviour {

	public GameObject DeadAxeman;
	public GameObject Axeman;
	public GameObject jointPos;
	public AudioClip AxeSound;
	public bool StartSound;
	public float SoundTimer;
	public float SoundCooler;

	void Start () 
	{
		// The dead copy stays hidden until a kill places it.
		DeadAxeman.active = false;
		StartSound = false;
	}
	
	void Update () 
	{
		StartCoroutine ( Animation () );
		gameObject.transform.position = jointPos.transform.position;
		gameObject.transform.rotation = jointPos.transform.rotation;
		// Turns the yaw 90 degrees less than jointPos's, through its Euler angles.
		float YCo = jointPos.transform.rotation.eulerAngles.y - 90;
		Vector3 transAngles = gameObject.transform.rotation.eulerAngles;
		transAngles.y = YCo;
		gameObject.transform.rotation = Quaternion.Euler ( transAngles.x, transAngles.y, transAngles.z );
		
		// SoundTimer works as a cooldown. Sound plays only when it is exactly 0 and then sets it
		// to SoundCooler, and the lines below count it down and clamp any overshoot to 0 so the
		// equality test is met again. For example, a SoundCooler of 2 gives one play about every 2
		// seconds.
		Sound ();
		if ( SoundTimer > 0 )
		{
			SoundTimer -= Time.deltaTime;
		}
		
		if ( SoundTimer < 0 )
		{
			SoundTimer = 0;
		}
		
	}
	
	void ApplyDamageBulb ( bool Damage )
	{
		if(Damage == true )
		{
			gameObject.active = false;
			DeadAxeman.active = true;
			// This path copies Axeman's pose, while the collision path copies this object's pose.
			DeadAxeman.transform.position = Axeman.transform.position;
			DeadAxeman.transform.rotation = Axeman.transform.rotation;
			Destroy ( Axeman );
		}	
	}
	
	/// <summary>
	/// All four tags behave the same: show the dead copy at this pose, destroy Axeman and turn this
	/// object off, as a rifle hit does.
	/// </summary>
	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.tag == "BombKiller(Big)")
		{
			DeadAxeman.active = true;
			DeadAxeman.transform.position = gameObject.transform.position;
			DeadAxeman.transform.rotation = gameObject.transform.rotation;
			Destroy ( Axeman );
			gameObject.active = false;
		}

		if (collision.gameObject.tag == "BombKiller(Small)")
		{
			DeadAxeman.active = true;
			DeadAxeman.transform.position = gameObject.transform.position;
			DeadAxeman.transform.rotation = gameObject.transform.rotation;
			Destroy ( Axeman );
			gameObject.active = false;
		}


		if (collision.gameObject.tag == "AccidentBox")
		{
			DeadAxeman.active = true;
			DeadAxeman.transform.position = gameObject.transform.position;
			DeadAxeman.transform.rotation = gameObject.transform.rotation;
			Destroy ( Axeman );
			gameObject.active = false;
		}

		if (collision.gameObject.tag == "MeleeAttacker")
		{
			DeadAxeman.active = true;
			DeadAxeman.transform.position = gameObject.transform.position;
			DeadAxeman.transform.rotation = gameObject.transform.rotation;
			Destroy ( Axeman );
			gameObject.active = false;
		}
	}
	
	IEnumerator Animation () 
	{
		yield return new WaitForSeconds ( 0.5f );
		StartSound = true;
		Axeman.animation.Play ( "Token" );
	}
	
	public void Sound()
	{
		if(StartSound == true )
		{
			if ( SoundTimer == 0 )
			{
				gameObject.audio.PlayOneShot ( AxeSound );
				SoundTimer = SoundCooler;				
			}
		}	
	}
}
