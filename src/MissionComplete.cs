/*
 * When anything enters this trigger, shows "Mission Complete" and, delayTime seconds later, loads
 * the scene at index LoadMissionNumber.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionComplete : MonoBehaviour {
	public int LoadMissionNumber;
	public bool TriggerEnter;
	public GUIStyle MissionCompleteGUI;
	
	public float delayTime =3;	
	
	public virtual void  Start (){}
	
	public virtual void  Update (){
	}		
	
	public virtual void  OnGUI (){
		if (TriggerEnter)			
			GUI.Label(new Rect(Screen.width/2,4*Screen.height/5,1,1),"Mission Complete",MissionCompleteGUI);
	}
	/// <summary>
	/// There is no tag check, so any collider that enters starts the load, and each entry starts
	/// its own timer.
	/// </summary>
	public virtual IEnumerator  OnTriggerEnter (){
		TriggerEnter = true;
		yield return new WaitForSeconds (delayTime);
		Application.LoadLevel(LoadMissionNumber);
	}
}
