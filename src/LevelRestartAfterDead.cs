/*
 * On start, plays PlayerDeadSound once. Each GUI pass then draws a full-screen blood splat with a
 * restart prompt, and holding Space reloads the current scene.
 */
using UnityEngine;

[System.Serializable]
public class LevelRestartAfterDead : MonoBehaviour {
	
	
	public float TextPos1;
	public float TextPos2;
	public GUIStyle EndBloodSplat;
	public GUIStyle PressSpaceTexture;
	
	public AudioClip PlayerDeadSound;
	
	public virtual void  Start (){
		audio.PlayOneShot(PlayerDeadSound);
	}
	
	public virtual void  Update (){
		if (Input.GetKey (KeyCode.Space))Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void  OnGUI (){
		// GUI.color is shared by all OnGUI code, so its alpha is reset to fully opaque before
		// drawing.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
		GUI.Label (new Rect (0, 0, Screen.width, Screen.height), "", EndBloodSplat);
		GUI.Label (new Rect (30, 30, 0, 0), "PRESS SPACE TO RESTART MISSION", PressSpaceTexture);
	}
}
