/*
 * Shows ThingToSay at the bottom left of the screen once a "Player"-tagged collider enters this
 * trigger, then destroys the object 3 seconds later. Leaving the trigger sooner does not hide the
 * text.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimedCornerHint : MonoBehaviour {
	
	
	public bool TriggerEntered;
	public GUIStyle CrouchGUI;
	public string ThingToSay;

	
	public virtual void  Start (){
		TriggerEntered = false;
	}
	
	public virtual void  Update (){
		
	}
		
	public virtual IEnumerator  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = true;

			yield return new WaitForSeconds(3);
			Destroy(gameObject);
		}
	}
	
	public virtual void  OnGUI (){
		if (TriggerEntered ==true){
			GUI.Label(new Rect(Screen.width/4.5f,Screen.height-20,1,1),ThingToSay,CrouchGUI);
		}
	}
}
