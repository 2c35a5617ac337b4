/// <summary>
/// Holds an enemy's health, lowered by ApplyDamage or by 11 on each collision with objects tagged
/// AccidentBox, MeleeAttacker or Grenade. Update runs EnemyDie every frame; once health is zero or
/// below, it shows deadNewPos at dead's position and rotation and destroys backBox and this object.
/// </summary>
[System.Serializable]
public class AIEnemyDamage : UnityEngine.MonoBehaviour {
    public int MaxHealth;
    public int CurrentHealth;
    public UnityEngine.Transform dead;
    public UnityEngine.Transform deadNewPos;
    public UnityEngine.GameObject backBox;
    public AIEnemyDamage() => MaxHealth = 10;
    public virtual void Update() => EnemyDie();
    public virtual void EnemyDie() {
        if (CurrentHealth <= 0) {
            deadNewPos.active = true;
            deadNewPos.transform.position = dead.transform.position;
            deadNewPos.transform.rotation = dead.transform.rotation;
            UnityEngine.Object.Destroy(backBox);
            UnityEngine.Object.Destroy(gameObject);
        }
    }
    public virtual void Start() {
        // Hidden at Start so it shows only when EnemyDie runs.
        deadNewPos.active = false;
        CurrentHealth = MaxHealth;
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
        if (CurrentHealth < 0) return;
        if (collision.gameObject.tag == "AccidentBox") CurrentHealth -= 11;
        if (collision.gameObject.tag == "MeleeAttacker") CurrentHealth -= 11;
        if (collision.gameObject.tag == "Grenade") {
            CurrentHealth -= 11;
        }
    }
    public virtual void ApplyDamage(float Damage) {
        if (CurrentHealth < 0) return;
        // The float result is truncated toward zero, so health 10 with Damage 2.5 becomes 7.
        CurrentHealth = (int)(CurrentHealth - Damage);
    }
}
