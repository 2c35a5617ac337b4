/*
 * Writes saveLevelNo as a float under the "SaveValue" PlayerPrefs key when the component starts.
 */
using System;

[System.Serializable]
public class SaveGameAtCutscene : UnityEngine.MonoBehaviour {
    public int saveLevelNo;
    public virtual void Start() {
        UnityEngine.PlayerPrefs.SetFloat("SaveValue", saveLevelNo);
    }
    public virtual void Update() {
    }
    public virtual void Main() {}
}
