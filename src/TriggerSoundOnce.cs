/*
 * Keeps this object's audio component disabled until a "Player"-tagged collider enters the
 * trigger. It then enables the audio and destroys the object after soundTime seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerSoundOnce : MonoBehaviour {
	
	
	public bool TriggerEntered;
	public float soundTime;
	
	public virtual void  Start (){
		TriggerEntered = false;
		gameObject.audio.enabled = false;
	}
	
	public virtual void  Update (){
		// A coroutine starts every frame, so after entry several timers run at once and the
		// earliest one ends the object.
		StartCoroutine (SoundPlay());
	}
	
	public virtual void  OnTriggerEnter ( Collider Col  ){
		if (Col.gameObject.tag == "Player")TriggerEntered = true;
	}
	
	public virtual IEnumerator  SoundPlay (){
		if (TriggerEntered == true){
			gameObject.audio.enabled = true;
			yield return new WaitForSeconds (soundTime);
			Destroy(gameObject);
		}
	}			
}
