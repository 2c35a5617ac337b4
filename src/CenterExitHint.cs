/*
 * Shows ThingToSay with CrouchGUI near the horizontal centre, four fifths down the screen, while a
 * "Player"-tagged collider is inside this trigger. With DestroyWhenExit set, leaving the trigger
 * starts a 10-second wait, and then the whole object is destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CenterExitHint : MonoBehaviour {
	
	
	public bool TriggerEntered;
	public GUIStyle CrouchGUI;
	public string ThingToSay;
	public bool DestroyWhenExit;

	
	public virtual void  Start (){
		TriggerEntered = false;
	}
	
	public virtual void  Update (){}
	
	public virtual void  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = true;	
		}
	}

	/// <summary>
	/// Unity runs this exit message as a coroutine, so the wait does not block. The destroy still
	/// happens if the player re-enters during those 10 seconds.
	/// </summary>
	public virtual IEnumerator  OnTriggerExit (Collider Col ){
		if (Col.gameObject.tag == "Player"){
			TriggerEntered = false;

			if (DestroyWhenExit==true){
				yield return new WaitForSeconds (10);
				Destroy(gameObject);
			}
		}
	}

	public virtual void  OnGUI (){
		if (TriggerEntered ==true){
			// The 1×1 rect only sets an anchor point; how the text lies around it depends on
			// CrouchGUI.
			GUI.Label(new Rect(Screen.width/2,4*Screen.height/5,1,1),ThingToSay,CrouchGUI);
		}
	}
}
