/*
 * Mirrors TruckDriver's active state every frame. While TruckDriver is inactive, the two labels
 * show and NextPoint is active; while it is active, both are off.
 */
using UnityEngine;

public class TruckDriverMessage : MonoBehaviour {

	public bool MessageOn;
	public GUIStyle MessageGUI;
	public string ThingToSay;
	public GUIStyle MessageGUI2;
	public string ThingToSay2;
	public GameObject TruckDriver;
	public GameObject NextPoint;
	
	void Start () 
	{
		MessageOn = false;
		// Message in the first Update sets NextPoint to match TruckDriver, so this value lasts at
		// most until then.
		NextPoint.active = true;	
	}
	
	void Update () 
	{
		Message ();
	}

	void OnGUI ()
	{
		if(MessageOn == true)
		{
			GUI.Label ( new Rect ( Screen.width / 2, 4 * Screen.height / 5, 1, 1 ), ThingToSay, MessageGUI );
			GUI.Label ( new Rect ( Screen.width/4.5f, Screen.height - 20, 1, 1 ), ThingToSay2, MessageGUI2 );
		}
	}
	
	public void Message ()
	{
		if(TruckDriver.active == false)
		{
			MessageOn = true;
			NextPoint.active = true;
		}	
		
		if(TruckDriver.active == true)
		{
			MessageOn = false;
			NextPoint.active = false;
		}
	}
}
