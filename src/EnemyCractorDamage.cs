/// <summary>
/// Tracks hit points lowered by ApplyDamage; the hit that takes them to zero or below calls
/// Detonate, which destroys this object, plays dieSound at its position and, if set, spawns
/// deadReplacement posed by CopyTransformsRecurse and activates deadNewPos.
/// </summary>
[System.Serializable]
public class EnemyCractorDamage : UnityEngine.MonoBehaviour {
    public float hitPoints;
    public UnityEngine.Transform deadReplacement;
    public UnityEngine.AudioClip dieSound;
    public UnityEngine.Transform deadNewPos;
    public EnemyCractorDamage() => hitPoints = 10f;
    public virtual void ApplyDamage(float damage) {
        if (!(hitPoints > 0)) return;
        hitPoints -= damage;
        if (!(hitPoints > 0)) Detonate();
    }
    public virtual void Detonate() {
        // Destroy takes effect later in the frame, so transform is still read below.
        UnityEngine.Object.Destroy(gameObject);
        if (dieSound) UnityEngine.AudioSource.PlayClipAtPoint(dieSound, transform.position);
        if (deadReplacement) {
            UnityEngine.Transform replacement = (UnityEngine.Transform)UnityEngine.Object.Instantiate(deadReplacement, transform.position, transform.rotation);
            deadNewPos.active = true;
            CopyTransformsRecurse(transform, replacement);
        }
    }
    public static void CopyTransformsRecurse(UnityEngine.Transform src, UnityEngine.Transform dst) {
        dst.position = src.position;
        dst.rotation = src.rotation;
        // Children of the copy are matched to source children by name; unmatched ones keep their
        // own pose.
        foreach (UnityEngine.Transform child in dst) {
            UnityEngine.Transform sourceChild = src.Find(child.name);
            if (sourceChild) CopyTransformsRecurse(sourceChild, child);
        }
    }
    public virtual void Main() => deadNewPos.active = false;
}
