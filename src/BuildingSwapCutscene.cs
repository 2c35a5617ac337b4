/*
 * Plays a full-screen movie when anything enters the trigger and freezes game time while it runs.
 * It then swaps Building1 for Building2, reveals NextPoint and TowerMonk, and removes itself. Once
 * triggered, Update keeps calling movie.Play and TimeSetAndDestroy, and OnGUI draws the movie and
 * does the swap once isPlaying turns false.
 */
using UnityEngine;

public class BuildingSwapCutscene : MonoBehaviour {

	public bool TriggerEnter;
	public GUIStyle MissionCompleteGUI;
	public GameObject NextPoint;
	public GameObject TowerMonk;
	public GameObject Building1;
	public GameObject Building2;
	public MovieTexture movie;
	
	void Start () 
	{
		TriggerEnter = false;
		gameObject.audio.enabled = false;
		NextPoint.active = false;
		TowerMonk.active = false;
	}
	
	void Update () 
	{
		if ( TriggerEnter )
		{
			TimeSetAndDestroy ();
			movie.Play ();
		}
	}
	
	public void TimeSetAndDestroy ()
	{
		if (movie.isPlaying == true)
		{
			gameObject.audio.enabled = true;
			Time.timeScale = 0;
		}
		
		if (movie.isPlaying == false)
		{
			Time.timeScale = 1;
		}	
	}
	
	void OnGUI () 
	{
		if ( TriggerEnter == true )
		{
			if(movie.isPlaying == true )
				GUI.DrawTexture( new Rect(0, 0, Screen.width, Screen.height), movie);
			
			if(movie.isPlaying == false )
			{
				// Restores normal time before this object is destroyed.
				Time.timeScale = 1;
				Building1.active = false;
				Building2.active = true;
				NextPoint.active = true;
				TowerMonk.active = true;
				Destroy ( gameObject );
			}
		}
	}
	
	void OnTriggerEnter()
	{
		TriggerEnter = true;
	}
}
