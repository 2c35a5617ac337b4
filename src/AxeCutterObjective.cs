/*
 * Watches four dead-body objects. Once all four are active, it turns on NextPoint, shows two
 * labels for five seconds and then destroys itself. Update starts the Message check every frame,
 * and OnGUI draws only while MessageOn is set.
 */
using UnityEngine;
using System.Collections;

public class AxeCutterObjective : MonoBehaviour {

	public bool MessageOn;
	public GUIStyle MessageGUI;
	public string ThingToSay;
	public GUIStyle MessageGUI2;
	public string ThingToSay2;
	public GameObject AxeCutterDead1;
	public GameObject AxeCutterDead2;
	public GameObject AxeCutterDead3;
	public GameObject AxeCutterDead4;
	public GameObject NextPoint;
	
	void Start () 
	{
		MessageOn = false;
		NextPoint.active = false;	
	}
	
	void Update () 
	{
		StartCoroutine ( Message () );
	}

	void OnGUI ()
	{
		if(MessageOn == true)
		{
			GUI.Label ( new Rect ( Screen.width / 2, 4 * Screen.height / 5, 1, 1 ), ThingToSay, MessageGUI );
			GUI.Label ( new Rect ( Screen.width/4.5f, Screen.height - 20, 1, 1 ), ThingToSay2, MessageGUI2 );
		}
	}
	
	IEnumerator Message ()
	{
		// All four must be active. If any one is inactive, the coroutine ends at once without
		// yielding.
		if(AxeCutterDead1.active == true && AxeCutterDead2.active == true && AxeCutterDead3.active == true && AxeCutterDead4.active == true)
		{
			MessageOn = true;
			NextPoint.active = true;
			yield return new WaitForSeconds ( 5f );
			MessageOn = false;
			Destroy ( gameObject );
		}
	}
}
