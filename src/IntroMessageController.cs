/*
 * Shows ThingToSay for about a second after CutTime, then loads LoadLevelNumber after
 * TransitionTime unless Space was pressed while the text showed. Update starts new Message and
 * Transition coroutines every frame, so shared flags settle what the overlapping copies do.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IntroMessageController : MonoBehaviour
{
	
	public bool MessageOn;
	public bool TransitionOn;
	public float CutTime;
	public float TransitionTime = 26.64f;
	public int  LoadLevelNumber;
	public string ThingToSay;
	public GUIStyle MessageGUI;
	public bool MessageFunctionRun;
	
	
		public virtual void Start () {
		MessageOn = false;
		TransitionOn = true;
		MessageFunctionRun = true;
	}
	
	public virtual void Update () 
	{
		// The first Message copy to finish clears MessageFunctionRun, so copies that wake later
		// never show the caption again.
		StartCoroutine(Message());
		this.SpacePress();
		StartCoroutine(Transition());
	}
	
	public virtual void OnGUI () 
	{
		if (MessageOn == true) GUI.Label(new Rect(Screen.width/2, 4*Screen.height/5, 1, 1), ThingToSay,MessageGUI);
	}
	
	public virtual IEnumerator Message () 
	{
		yield return new WaitForSeconds(CutTime);
		
		if (MessageFunctionRun == true) MessageOn = true;
		
		yield return new WaitForSeconds(1);
		
		MessageOn = false;
		
		MessageFunctionRun = false;
	}
	
	public virtual void SpacePress () 
	{
		if (MessageOn == true && Input.GetKeyDown(KeyCode.Space)) TransitionOn = false;
	}
	
	public virtual IEnumerator Transition () 
	{
		yield return new WaitForSeconds(TransitionTime);
		
		// Nothing sets TransitionOn back to true, so one Space press cancels every pending load.
		if (TransitionOn == true) Application.LoadLevel(LoadLevelNumber);
	}
		public virtual void Main () {
	}

}
