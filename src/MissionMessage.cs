/*
 * Once the player is inside this trigger and both the Ammo and C4 objects are inactive, waits one
 * second, shows ThingToSay at the bottom left for ten seconds, then destroys this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionMessage : MonoBehaviour {
	
	public GameObject Ammo;
	public GameObject C4;
	public bool ShowMessage;
	public GUIStyle MessageGUI;
	public string ThingToSay;
	public bool TriggerEntered;
	
	public virtual void  Start (){
		ShowMessage = false;
		TriggerEntered = false;
	}
	
	public virtual void  Update (){
		// A fresh coroutine starts each frame, and its conditions are checked only when it starts.
		// Several timers can therefore run side by side, and the earliest one removes the object.
		StartCoroutine (Message());
	}
	
	public virtual IEnumerator  Message (){
		if (TriggerEntered ==true && !Ammo.active && !C4.active){
			yield return new WaitForSeconds (1);
			ShowMessage = true;
			yield return new WaitForSeconds (10);
			ShowMessage = false;
			Destroy(gameObject);
		}
	}
	
	public virtual void  OnGUI (){
		// Leaving the trigger hides the text, but timers already running still destroy the object.
		if (TriggerEntered ==true && ShowMessage == true){
			GUI.Label(new Rect(Screen.width/4.5f,Screen.height-20,1,1),ThingToSay,MessageGUI);
		}
	}
	
	public virtual void  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = true;
		}
	}	
	
	public virtual void  OnTriggerExit ( Collider Col  ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = false;
		}
	}
}
