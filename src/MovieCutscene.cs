/*
 * Plays a full-screen movie after anything enters the trigger, pauses game time while it plays and
 * removes itself once it ends. Update restarts the movie and starts TimeSetAndDestroy each frame,
 * and OnGUI draws the texture.
 */
using UnityEngine;
using System.Collections;

public class MovieCutscene : MonoBehaviour {

	public bool TriggerEnter;
	public GUIStyle MissionCompleteGUI;
	public int delay = 19;
	public MovieTexture movie;
	
	void Start () 
	{
		TriggerEnter = false;
		gameObject.audio.enabled = false;
	}
	
	void Update () 
	{
		if ( TriggerEnter )
		{
			StartCoroutine ( TimeSetAndDestroy () );
			movie.Play ();
		}
	}
	
	IEnumerator TimeSetAndDestroy ()
	{
		if (movie.isPlaying == true)
		{
			gameObject.audio.enabled = true;
			Time.timeScale = 0;
		}
		
		if (movie.isPlaying == false)
		{
			Time.timeScale = 1;
			// WaitForSeconds uses scaled time, so timeScale must be back at 1 before this wait can
			// finish.
			yield return new WaitForSeconds ( 1 );
			Destroy ( gameObject );
		}
	}
	
	void OnGUI () 
	{
		if ( TriggerEnter == true )
		{
			if(movie.isPlaying == true )
				GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), movie);
			
			if(movie.isPlaying == false )
				Time.timeScale = 1;
		}
	}
	
	void OnTriggerEnter()
	{
		TriggerEnter = true;
	}
}
