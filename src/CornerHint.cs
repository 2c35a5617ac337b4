/*
 * Shows ThingToSay with CrouchGUI in the lower-left area of the screen for as long as a
 * "Player"-tagged collider stays inside this trigger.
 */
using UnityEngine;

[System.Serializable]
public class CornerHint : MonoBehaviour {
	
	
	public bool TriggerEntered;
	public GUIStyle CrouchGUI;
	public string ThingToSay;

	
	public virtual void  Start (){
		TriggerEntered = false;
	}
	
	public virtual void  Update (){}
	
	public virtual void  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = true;
		}
	}

	public virtual void  OnTriggerExit (Collider Col ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = false;
		}
	}

	public virtual void  OnGUI (){
		if (TriggerEntered ==true){
			// x is a fixed fraction (1/4.5) of screen width and y sits 20 pixels above the bottom
			// edge, so the text moves with resolution.
			GUI.Label(new Rect(Screen.width/4.5f,Screen.height-20,1,1),ThingToSay,CrouchGUI);
		}
	}
}
