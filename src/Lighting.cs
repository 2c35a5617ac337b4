/*
 * When the player enters the trigger, waits three seconds and plays the Sun lighting animation on
 * Light, then plays lightingSound one second later.
 */
using UnityEngine;
using System.Collections;

public class Lighting : MonoBehaviour {

	public GameObject Light;
	public AudioClip lightingSound;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	IEnumerator OnTriggerEnter( Collider Col) 
	{
		if(Col.gameObject.tag == "Player")
		{
			yield return new WaitForSeconds ( 3 );
			Light.animation.Play ( "Sun lighting" );
			yield return new WaitForSeconds ( 1 );
			audio.PlayOneShot ( lightingSound );
		}
	}
}
