/*
 * Shows a text label once the player enters the trigger and destroys the hint after DelayTime
 * seconds. When DestroyWhenExit is set, it also destroys the hint ten seconds after the player
 * leaves. Both trigger handlers are coroutines, so their waits run independently and whichever
 * ends first removes the object.
 */
using UnityEngine;
using System.Collections;

public class CrouchHint : MonoBehaviour {

	public GUIStyle CrouchGUI;
	public string ThingToSay;
	public bool DestroyWhenExit;
	public float DelayTime = 3;
	public bool TriggerEntered;

	void Start () 
	{
		TriggerEntered = false;
	}
	
	void Update ()
	{
	
	}
	
	IEnumerator OnTriggerEnter( Collider Col )
	{
		if(Col.gameObject.tag == "Player")
		{
			TriggerEntered = true;
			yield return new WaitForSeconds ( DelayTime );
			Destroy ( gameObject );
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
			GUI.Label ( new Rect ( Screen.width / 2, 4 * Screen.height / 5, 1, 1 ), ThingToSay, CrouchGUI );
	}
}
