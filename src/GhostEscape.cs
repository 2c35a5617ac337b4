/*
 * Springs a ghost ambush when something enters the trigger: three ghosts appear, the light group
 * turns off, a warning label shows and the audio source is enabled. After delayTime the ghosts are
 * destroyed. After delayTime2 more, this object is destroyed, which ends the label.
 */
using UnityEngine;
using System.Collections;

public class GhostEscape : MonoBehaviour {

	public bool TriggerEnter;
	public GUIStyle GhostEscapeGUI;
	public float delayTime = 6;
	public float delayTime2 = 6;
	public GameObject Ghost1;
	public GameObject Ghost2;
	public GameObject Ghost3;
	public GameObject LightGroup;
	
	
	void Start () 
	{
		Ghost1.active = false;
		Ghost2.active = false;
		Ghost3.active = false;
		LightGroup.active = true;
		// Audio stays off until TriggerEnter is set; SoundPlay then enables it from Update.
		gameObject.audio.enabled = false;
	}
	
	void Update () 
	{
		SoundPlay ();
	}

	void OnGUI ()
	{
		if ( TriggerEnter )
			GUI.Label ( new Rect ( Screen.width / 2, 4 * Screen.height / 5, 1, 1 ), "Escape from the area!!!", GhostEscapeGUI );

	}

	IEnumerator OnTriggerEnter ()
	{
		// Once the ghosts are gone, a later entry does not start the ambush again.
		if ( !Ghost1 ) yield break;
		TriggerEnter = true;
		Ghost1.active = true;
		Ghost2.active = true;
		Ghost3.active = true;
		LightGroup.active = false;
		
		yield return new WaitForSeconds ( delayTime );
		Destroy ( Ghost1 );
		Destroy ( Ghost2 );
		Destroy ( Ghost3 );
		
		yield return new WaitForSeconds ( delayTime2 );
		Destroy ( gameObject );
	}
	
	public void SoundPlay ()
	{
		if ( TriggerEnter == true )
			gameObject.audio.enabled = true;
	}
}
