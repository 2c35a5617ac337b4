/*
 * Zooms the camera on CAM while the right mouse button is held and eases back to its starting
 * field of view on release.
 */
using System;

[System.Serializable]
public class ScopeFOV : UnityEngine.MonoBehaviour {
    public float FOVIN;
    public float FOVSpeed;
    public bool Aim;
    public float DeffFOV;
    public UnityEngine.GameObject CAM;
    public ScopeFOV() {
        FOVIN = 35;
        FOVSpeed = 5;
    }
    public virtual void Start() {
        // The default is captured once here, so CAM must not already be zoomed when Start runs.
        DeffFOV = CAM.camera.fieldOfView;
    }
    public virtual void Update() {
        if (UnityEngine.Input.GetMouseButtonDown(1)) Aim = true;
        if (UnityEngine.Input.GetMouseButtonUp(1)) Aim = false;
        // Lerp moves a fraction of the gap each frame; at 60, FOVIN 35 and a 0.02 s frame, t = 0.1
        // gives 57.5.
        if (Aim) CAM.camera.fieldOfView = UnityEngine.Mathf.Lerp(CAM.camera.fieldOfView, FOVIN, FOVSpeed * UnityEngine.Time.deltaTime);
        if (!Aim) CAM.camera.fieldOfView = UnityEngine.Mathf.Lerp(CAM.camera.fieldOfView, DeffFOV, FOVSpeed * UnityEngine.Time.deltaTime);
    }
    public virtual void Main() {}
}
