/*
 * Shows ThingToSay as a label from scene start for 4.5 seconds. At that point the first
 * StratMission coroutine clears start, which stops both the label and further coroutine starts.
 */
using UnityEngine;
using System.Collections;

public class TimedMessage : MonoBehaviour 
{
	public string ThingToSay;
	public bool start;
	public GUIStyle MessageGUI;
	

	void Start () 
	{
		start = true;
	}
	
	void Update ()
	{
		if(start == true)
			StartCoroutine ( StratMission () );
	}
	
	void OnGUI ()
	{
		if(start == true)
			GUI.Label ( new Rect ( Screen.width / 2, 4 * Screen.height / 5, 1, 1 ), ThingToSay, MessageGUI );
	}
	
	IEnumerator StratMission ()
	{
		yield return new WaitForSeconds (4.5f );
		start = false;
	}
}
