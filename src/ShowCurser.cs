/*
 * Hides the system cursor and draws cursorImage at the mouse position instead.
 */
using System;

[System.Serializable]
public class ShowCurser : UnityEngine.MonoBehaviour {
    public UnityEngine.Texture cursorImage;
    public virtual void Start() {
        UnityEngine.Screen.showCursor = false;
    }
    public virtual void Update() {
        // The cursor is hidden again every frame in case anything else shows it.
        UnityEngine.Screen.showCursor = false;
    }
    public virtual void OnGUI() {
        UnityEngine.Vector3 mp = UnityEngine.Input.mousePosition;
        // Mouse y counts from the bottom but GUI y from the top; on a 600 px screen, mouse y 100
        // becomes 500.
        UnityEngine.Rect pos = new UnityEngine.Rect(mp.x, UnityEngine.Screen.height - mp.y, 50, 50);
        UnityEngine.GUI.Label(pos, cursorImage);
    }
    public virtual void Main() {}
}
