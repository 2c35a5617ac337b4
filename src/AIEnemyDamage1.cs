/// <summary>
/// Holds an enemy's health, lowered by ApplyDamage or by 11 on each collision with objects tagged
/// AccidentBox, MeleeAttacker, Grenade or TruckBallExpander. Update calls EnemyDie every frame;
/// once health is zero or below, it shows deadNewPos at dead's position and rotation and destroys
/// backBox and this object.
/// </summary>
[System.Serializable]
public class AIEnemyDamage1 : UnityEngine.MonoBehaviour {
    public int MaxHealth;
    public int CurrentHealth;
    public UnityEngine.Transform dead;
    public UnityEngine.Transform deadNewPos;
    public UnityEngine.GameObject backBox;
    public AIEnemyDamage1() => MaxHealth = 10;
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
        deadNewPos.active = false;
        CurrentHealth = MaxHealth;
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
        // Collisions stop lowering health only once it is below zero, so at exactly zero one more
        // hit still subtracts 11.
        if (CurrentHealth < 0) return;
        if (collision.gameObject.tag == "AccidentBox") CurrentHealth -= 11;
        if (collision.gameObject.tag == "MeleeAttacker") CurrentHealth -= 11;
        if (collision.gameObject.tag == "Grenade") {
            CurrentHealth -= 11;
        }
        if (collision.gameObject.tag == "TruckBallExpander") CurrentHealth -= 11;
    }
    public virtual void ApplyDamage(float Damage) {
        if (CurrentHealth < 0) return;
        CurrentHealth = (int)(CurrentHealth - Damage);
    }
}
