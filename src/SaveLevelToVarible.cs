using System;

// Type 'SaveLevelToVarible':
[System.Serializable]
public class SaveLevelToVarible : UnityEngine.MonoBehaviour {
    public virtual void Main() {}
}
