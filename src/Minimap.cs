/*
 * Pressing M toggles the minimap camera object on and off, and MinimapOn tracks its state. When
 * the minimap comes back on, MainCamera is deactivated and reactivated in the same step.
 */
using UnityEngine;

[System.Serializable]
public class Minimap : MonoBehaviour {
	
	public bool MinimapOn = true;
	public GameObject MinimapCam;
	public GameObject MainCamera;
	
	public virtual void  Start (){
		MinimapOn = true;
	}
	
	public virtual void  Update (){
		// There are no braces, so the whole if/else below is the body of this key check and runs
		// only on the frame M is pressed.
		if (Input.GetKeyDown(KeyCode.M))
		if (MinimapOn == true){
			MinimapCam.active =false;
			MinimapOn = false;
		} 
		else if (MinimapOn == false){
			MinimapCam.active =true;
			MainCamera.active = false;
			MainCamera.active = true;
			MinimapOn = true;
		}
	}
	
	public virtual void  Main (){
		this.MinimapCam.active = true;
	}
}
