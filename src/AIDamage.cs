/// <summary>
/// Keeps a health count set from MaxHealth at Start; ApplyDamage lowers it, truncating toward zero,
/// and destroys the object at zero or below.
/// </summary>
[System.Serializable]
public class AIDamage : UnityEngine.MonoBehaviour {
    public int MaxHealth;
    public int CurrentHealth;
    public AIDamage() => MaxHealth = 100;
    public virtual void Start() => CurrentHealth = MaxHealth;
    public virtual void ApplyDamage(float Damage) {
        if (CurrentHealth < 0) return;
        CurrentHealth = (int)(CurrentHealth - Damage);
        if (CurrentHealth <= 0) UnityEngine.Object.Destroy(gameObject);
    }
}
