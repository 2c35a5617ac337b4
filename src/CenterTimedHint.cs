/*
 * Shows ThingToSay near the screen's centre, four fifths down, as soon as a "Player"-tagged
 * collider enters the trigger, then destroys this object 3 seconds later. There is no exit
 * handler, so leaving early does not hide the text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CenterTimedHint : MonoBehaviour {
	
	
	public bool TriggerEntered;
	public GUIStyle CrouchGUI;
	public string ThingToSay;
	public bool DestroyWhenExit;

	
	public virtual void  Start (){
		TriggerEntered = false;
	}
	
	public virtual void  Update (){}
	
	public virtual IEnumerator  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = true;	
			// Entering again within the 3 seconds starts a second timer; the first one to finish
			// removes the object.
			yield return new WaitForSeconds(3);
			Destroy(gameObject);
		}
	}
	
	public virtual void  OnGUI (){
		if (TriggerEntered ==true){
			GUI.Label(new Rect(Screen.width/2,4*Screen.height/5,1,1),ThingToSay,CrouchGUI);
		}
	}
}
