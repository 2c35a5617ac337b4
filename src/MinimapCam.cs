/*
 * Lives on the minimap camera. It draws a fixed pointer icon and a border, and projects every
 * "Enemy"-tagged object through this camera to draw a marker where it lands inside the minimap
 * corner. PageUp and PageDown raise or lower the camera to zoom.
 */
using UnityEngine;

[System.Serializable]
public class MinimapCam : MonoBehaviour {
	
	public float HorizontalPos =13.59f;
	public float VerticalPos = 1.155f;
	
	public Texture2D MinimapPointer;
	public GUIStyle MinimapBorder;
	public GUIStyle EnemyGUITexture;
	public Vector3 screenPos;
	
	public float BorderSizex;
	public float BorderSizey;
	public float BoaderWidth;
	public float BoaderHeight;
	
	public float minimapY =70.36572f;
	public float zoomSpeed=200;
	
	
	public virtual void  Start (){}
	
	public virtual void  Update (){
		// Border size is the screen size divided by BorderSizex and BorderSizey, e.g. a divisor of
		// 5 on a 1000-pixel width gives 200.
		BoaderWidth = Screen.width/BorderSizex;
		BoaderHeight = Screen.height/BorderSizey;
		
		MinimapZoom();
	}
	
	public virtual void  OnGUI (){
		
		
		GUI.Label(new Rect(Screen.width/HorizontalPos,Screen.height/VerticalPos,30,30),MinimapPointer);
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
		GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
		                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapBorder);
		
		
		
		int i = 0;
		GameObject[] Enemies;
		Enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		for (; i < Enemies.Length; i++){
			
			screenPos = camera.WorldToScreenPoint(Enemies[i].transform.position);
			
			// Only points in front of the camera (z not negative) get a marker, and only if they
			// fall in the lower-left box from width/80 to width/6.3 and from height/70 to
			// height/4.8.
			if (screenPos.z < 0 || screenPos.x >Screen.width/6.3f ||
			    screenPos.y>Screen.height/4.8f || screenPos.x <Screen.width/80 || screenPos.y <Screen.height/70)continue;
			
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
			// Screen points count y from the bottom and GUI rects count from the top, hence the
			// flip. The 5-pixel offsets centre the 10×10 marker.
			GUI.Label(new Rect(screenPos.x-5,Screen.height-screenPos.y-5,10,10),"",EnemyGUITexture);
			
		}


	}
	
	public virtual void  MinimapZoom (){
		
		// The limit is checked before adding, so the height can pass it by one step, e.g. 199 +
		// 200 × 0.02 gives 203.
		if (minimapY <= 200 && Input.GetKey (KeyCode.PageUp))minimapY +=zoomSpeed *Time.deltaTime;
		if (minimapY >= 25 && Input.GetKey (KeyCode.PageDown))minimapY -=zoomSpeed *Time.deltaTime;
		
		Vector3 camPosition = gameObject.transform.position;
		camPosition.y = minimapY;
		gameObject.transform.position = camPosition;
	}
}
