/*
 * Counts pastTime down from its inspector value and shows the whole seconds left. At zero it sets
 * off the explosion, swaps the player and truck for their dead versions, and removes itself.
 * TargetMissionPoint is kept active exactly while TruckDriver is.
 */
using UnityEngine;

[System.Serializable]
public class MissionTimer : MonoBehaviour {
	
	
	public float  pastTime  = 0;
	public int pastTimeInt;
	public GUIText guiTime;
	public GameObject Explosion;
	public GameObject Player;
	public GameObject PlayerDead;
	public GameObject RagdollEyeCamera;
	public GameObject Truck;
	public GameObject TruckDriver;
	public GameObject TruckDead;
	public GameObject GetToTruckMessage;
	public GameObject TargetMissionPoint;
	
	public AudioClip ExplosionAudio;
	
	public virtual void  Start (){
		Explosion.active = false;
		TargetMissionPoint.active = false;
	}
	
	public virtual void  Update (){
		Vector2 timeOffset = guiTime.pixelOffset;
		// The label's vertical pixel offset is reset every frame to 1/2.5 of the screen height, so
		// it follows resolution changes.
		timeOffset.y = Screen.height/2.5f;
		guiTime.pixelOffset = timeOffset;
		
		pastTime -= Time.deltaTime ;
		// The cast truncates, so 12.7 seconds shows as 12 and anything under one second shows as
		// 0.
		pastTimeInt = (int) pastTime;
		guiTime.text = "Time Remaining: "+pastTimeInt.ToString() + " seconds";
		
		if (TruckDriver.active == true)TargetMissionPoint.active=true;
		
		if (TruckDriver.active == false)TargetMissionPoint.active=false;

		if (pastTime <= 0){
			Explosion.active =true;
			// Played at this position, so the sound outlasts this timer, which is destroyed below.
			AudioSource.PlayClipAtPoint(ExplosionAudio, transform.position);
			if (Player.active == true){
				PlayerDead.active = true;
				// The dead version takes the live object's place and facing before the live one is
				// hidden.
				PlayerDead.transform.position = Player.transform.position;
				PlayerDead.transform.rotation = Player.transform.rotation;
				RagdollEyeCamera.active = true;
				Player.active = false;
			}
			if (Truck.active == true){
				TruckDead.active = true;
				TruckDead.transform.position = Truck.transform.position;
				TruckDead.transform.rotation = Truck.transform.rotation;
				Truck.active = false;
			}
			Destroy (GetToTruckMessage);
			// Destroying this object ends the countdown, so this block runs only once.
			Destroy (gameObject);
		}
	}
}
