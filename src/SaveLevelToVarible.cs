/*
 * Declares a component whose only member is an empty Main method.
 */
using System;

[System.Serializable]
public class SaveLevelToVarible : UnityEngine.MonoBehaviour {
    public virtual void Main() {}
}
