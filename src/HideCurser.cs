/*
 * Hides the mouse cursor again on every frame while this component runs.
 */
using UnityEngine;

[System.Serializable]
public class HideCurser : MonoBehaviour {
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		Screen.showCursor = false;
	}
}
