/*
 * Shows a text label and activates NextPoint once the player enters the trigger, and the label
 * stays up from then on. If DestroyWhenExit is set, leaving the trigger destroys the object ten
 * seconds later, which also removes the label.
 */
using UnityEngine;
using System.Collections;

public class MessageTrigger : MonoBehaviour {

	public bool TriggerEntered;
	public GUIStyle MessageGUI;
	public string ThingToSay;
	public bool DestroyWhenExit;
	public GameObject NextPoint;

	void Start () 
	{
		TriggerEntered = false;
		NextPoint.active = false;
	}
	
	void Update ()
	{
	
	}
	
	void OnTriggerEnter( Collider Col )
	{
		if(Col.gameObject.tag == "Player")
		{
			TriggerEntered = true;
			NextPoint.active = true;
		}
	}
	
	IEnumerator OnTriggerExit( Collider Col )
	{
		if(Col.gameObject.tag == "Player" && DestroyWhenExit == true)
		{
			yield return new WaitForSeconds ( 10 );
			Destroy ( gameObject );
		}
	}
	
	void OnGUI ()
	{
		if(TriggerEntered == true)
			GUI.Label ( new Rect ( Screen.width / 2, 4 * Screen.height / 5, 1, 1 ), ThingToSay, MessageGUI );
	}
}
