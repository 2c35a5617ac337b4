/*
 * Toggles the Torch object on each release of L and shows a hint label while it is off.
 */
using System;

[System.Serializable]
public class TorchTurnOnMission3 : UnityEngine.MonoBehaviour {
    public bool TorchOn;
    public UnityEngine.GameObject Torch;
    public UnityEngine.GUIStyle TorchOnGUI;
    public virtual void Update() {
        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.L)) {
            if (TorchOn) {
                Torch.active = false;
                TorchOn = false;
            } else if (!TorchOn) {
                Torch.active = true;
                TorchOn = true;
            }
        }
    }
    public virtual void OnGUI() {
        // The hint sits at the horizontal centre and 90% of the way down, since 4.5 / 5 = 0.9; for
        // example, y = 450 on a 500 px screen.
        if (!TorchOn) UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / 2, 4.5f * UnityEngine.Screen.height / 5, 1, 1), "Press 'L' to turn on the light", TorchOnGUI);
    }
    public virtual void Main() {
        // This deactivates the torch without changing TorchOn, which starts false and so already
        // matches.
        Torch.active = false;
    }
}
