/*
 * Turns on this object's audio once the player, while inside its trigger, faces a yaw between
 * AngleSmall and AngleBig. After that GhostSeen stays true and the audio stays enabled.
 */
using UnityEngine;

[System.Serializable]
public class GhostSightDetector : MonoBehaviour {
	public GameObject GhostObject;
	public bool GhostSeen;
	public GameObject Player;
	public float PlayerAngle;
	public bool TriggerEntered;
	public float AngleSmall;
	public float AngleBig;
	
	public virtual void  Start (){
		gameObject.audio.enabled = false;
		GhostSeen = false;
		TriggerEntered = false;
	}
	
	public virtual void  Update (){
		PlayerAngle = Player.transform.rotation.eulerAngles.y;
		OnSeeGhost();
		SoundPlay();
	}
	
	public virtual void  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player")TriggerEntered = true;
	}
	
	public virtual void  OnTriggerExit ( Collider Col  ){
		if (Col.gameObject.tag == "Player")TriggerEntered = false;
	}
	
	public virtual void  OnSeeGhost (){
		if (TriggerEntered==true){
			// Euler yaw runs from 0 to 360 and this test does not wrap: 100 matches a 90–180
			// range, but a range of 350 to 10 matches nothing.
			if (PlayerAngle >=AngleSmall && PlayerAngle <= AngleBig)GhostSeen = true;
		}
	}
	
	public virtual void  SoundPlay (){
		if (GhostSeen == true)gameObject.audio.enabled = true;
	}
}
