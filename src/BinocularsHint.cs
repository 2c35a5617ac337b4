/*
 * Removes this hint object 0.2 seconds after the B key is released while the player is inside its
 * trigger. The trigger callbacks keep TriggerEntered current, and Update starts the check every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class BinocularsHint : MonoBehaviour {

	public bool TriggerEntered;

	void Start () 
	{
		TriggerEntered = false;
	}
	
	void Update () 
	{
		StartCoroutine ( DestroyWhenBino () );
	}
	
	void OnTriggerEnter( Collider Col )
	{
		if(Col.gameObject.tag == "Player")
			TriggerEntered = true;
	}
	
	void OnTriggerExit( Collider Col )
	{
		if(Col.gameObject.tag == "Player")
			TriggerEntered = false;
	}
	
	IEnumerator DestroyWhenBino ()
	{
		if(TriggerEntered == true)
		{
			if(Input.GetKeyUp ( KeyCode.B ) )
			{
				yield return new WaitForSeconds( 0.2f );
				Destroy ( gameObject );
			}
		}
	}
}
