/*
 * Drives a raycast gun fired by holding F and a melee raycast on V. Update counts its timers down
 * to zero each frame and fires when the shoot timer is zero and bullets remain. RayShoot casts
 * forward, pushes and damages rigidbodies, places tag-matched impact effects, spends a bullet and
 * starts the Reload coroutine when the count hits zero. Start must run first, since it fills the
 * first clip and switches all six emitters off.
 */
using System;

[System.Serializable]
public class RayShootEnemy : UnityEngine.MonoBehaviour {
    public float Range;
    public float Force;
    public int Clips;
    public int BulletPerClip;
    public float ReloadTime;
    public int Damage;
    public int BulletsLeft;
    public float ShootTimer;
    public float ShootCooler;
    public UnityEngine.AudioClip ShootAudio;
    public UnityEngine.AudioClip ReloadAudio;
    public UnityEngine.ParticleEmitter HitParticles;
    public UnityEngine.ParticleEmitter muzzleFlash;
    public float muzzleCooler;
    public float muzzleFlashTimer;
    public UnityEngine.GameObject light1;
    public UnityEngine.GameObject light2;
    public UnityEngine.GameObject light3;
    public int MuzzleSpeed;
    public float KeyTimer;
    public float KeyCooler;
    public UnityEngine.ParticleEmitter BloodEffect;
    public UnityEngine.ParticleEmitter DustEffect;
    public UnityEngine.ParticleEmitter FireEffect;
    public UnityEngine.ParticleEmitter WaterEffect;
    public float AttackTimer;
    public float AttackCooler;
    public RayShootEnemy() {
        Range = 1000;
        Force = 1000;
        Clips = 20;
        BulletPerClip = 60;
        ReloadTime = 3.3f;
        Damage = 10;
        ShootCooler = 0.9f;
        muzzleCooler = 0.9f;
        MuzzleSpeed = 200000;
        KeyCooler = 1;
        AttackCooler = 1;
    }
    public virtual void Start() {
        BulletsLeft = BulletPerClip;
        muzzleFlash.emit = false;
        HitParticles.emit = false;
        BloodEffect.emit = false;
        DustEffect.emit = false;
        FireEffect.emit = false;
        WaterEffect.emit = false;
    }
    public virtual void Update() {
        // Each timer is decremented, then clamped so it lands on exactly 0, which the == 0 checks
        // below rely on; for example, 0.05 minus a 0.1 s frame gives -0.05, which is reset to 0.
        if (!(KeyTimer <= 0)) KeyTimer -= UnityEngine.Time.deltaTime;
        if (!(KeyTimer >= 0)) KeyTimer = 0;
        if (!(muzzleFlashTimer <= 0)) {
            muzzleFlashTimer -= UnityEngine.Time.deltaTime;
            MuzzleFlashShow();
        }
        if (!(muzzleFlashTimer >= 0)) muzzleFlashTimer = 0;
        if (!(ShootTimer <= 0)) ShootTimer -= UnityEngine.Time.deltaTime;
        if (!(ShootTimer >= 0)) ShootTimer = 0;
        if (!(AttackTimer <= 0)) AttackTimer -= UnityEngine.Time.deltaTime;
        if (!(AttackTimer >= 0)) AttackTimer = 0;
        // BulletsLeft stays 0 from the last shot until Reload's wait ends, so holding F does
        // nothing during a reload.
        if (KeyTimer == 0 && UnityEngine.Input.GetKey(UnityEngine.KeyCode.F) && BulletsLeft != 0) {
            if (ShootTimer == 0) {
                PlayShootAudio();
                RayShoot();
                ShootTimer = ShootCooler;
            }
            if (muzzleFlashTimer == 0) {
                muzzleFlashTimer = muzzleCooler;
                MuzzleFlashShow();
            }
        }
        if (AttackTimer == 0 && UnityEngine.Input.GetKey(UnityEngine.KeyCode.V)) {
            Attack();
            AttackTimer = AttackCooler;
        }
    }
    /// <summary>
    /// The flash lasts one call: Update sets the timer to muzzleCooler just before calling, so the
    /// hide block runs and then the show block; on later frames the timer is already below
    /// muzzleCooler, so only the hide runs.
    /// </summary>
    public virtual void MuzzleFlashShow() {
        if (!(muzzleFlashTimer <= 0)) {
            muzzleFlash.emit = false;
            light1.active = false;
            light2.active = false;
            light3.active = false;
        }
        if (muzzleFlashTimer == muzzleCooler) {
            // A random roll about the forward axis varies the flash on each shot.
            muzzleFlash.transform.localRotation = UnityEngine.Quaternion.AngleAxis(UnityEngine.Random.value * 360 * MuzzleSpeed, UnityEngine.Vector3.forward);
            muzzleFlash.emit = true;
            light1.active = true;
            light2.active = true;
            light3.active = true;
        }
    }
    public virtual void RayShoot() {
        // The gun model is looked up by the name "ak" on every shot, so an object with that name
        // and an Animation must exist.
        UnityEngine.GameObject.Find("ak").animation.Play("Gunfire");
        var hit = new UnityEngine.RaycastHit();

        UnityEngine.Vector3 fwd = transform.TransformDirection(UnityEngine.Vector3.forward);
        UnityEngine.Debug.DrawRay(transform.position, fwd * Range, UnityEngine.Color.blue);
        if (UnityEngine.Physics.Raycast(transform.position, fwd, out hit, Range)) {
            // Force and ApplyDamage are sent only when the hit has a rigidbody and HitParticles is
            // assigned; DontRequireReceiver lets objects with no ApplyDamage handler be hit
            // without error.
            if (hit.rigidbody && HitParticles) {
                hit.rigidbody.AddForceAtPosition(fwd * Force, hit.point);
                hit.collider.SendMessageUpwards("ApplyDamage", Damage, UnityEngine.SendMessageOptions.DontRequireReceiver);
            }
            // Tags are checked separately; a matching emitter is moved to the hit point, turned
            // along the surface normal and emits once.
            if (hit.collider.gameObject.CompareTag("Enemy")) {
                if (BloodEffect) {
                    BloodEffect.transform.position = hit.point;
                    BloodEffect.transform.localRotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, hit.normal);
                    BloodEffect.Emit();
                }
            }
            if (hit.collider.gameObject.CompareTag("DustEffect")) {
                if (DustEffect) {
                    DustEffect.transform.position = hit.point;
                    DustEffect.transform.localRotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, hit.normal);
                    DustEffect.Emit();
                }
            }
            if (hit.collider.gameObject.CompareTag("FireEffect")) {
                if (FireEffect) {
                    FireEffect.transform.position = hit.point;
                    FireEffect.transform.localRotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, hit.normal);
                    FireEffect.Emit();
                }
            }
            if (hit.collider.gameObject.CompareTag("WaterEffect")) {
                if (WaterEffect) {
                    WaterEffect.transform.position = hit.point;
                    WaterEffect.transform.localRotation = UnityEngine.Quaternion.FromToRotation(UnityEngine.Vector3.forward, hit.normal);
                    WaterEffect.Emit();
                }
            }
        }
        // A bullet is spent even on a miss, and reaching 0 starts exactly one reload, because
        // Update stops calling RayShoot at 0.
        BulletsLeft -= 1;
        if (BulletsLeft < 0) BulletsLeft = 0;
        if (BulletsLeft == 0) StartCoroutine(Reload());
    }
    /// <summary>
    /// Start loads 60 bullets without spending a clip, so with 20 clips the gun fires 21 × 60 =
    /// 1260 shots in total.
    /// </summary>
    public virtual System.Collections.IEnumerator Reload() {
        PlayReloadAudio();
        UnityEngine.GameObject.Find("ak").animation.Play("GunReload");
        yield return new UnityEngine.WaitForSeconds(ReloadTime);
        // Each refill spends one clip; with none left the gun stays empty.
        if (Clips > 0) {
            Clips--;
            BulletsLeft = BulletPerClip;
        }
    }
    /// <summary>
    /// Both sounds use PlayOneShot on this object's AudioSource, so the last shot can overlap the
    /// reload sound.
    /// </summary>
    public virtual void PlayShootAudio() => audio.PlayOneShot(ShootAudio);
    public virtual void PlayReloadAudio() => audio.PlayOneShot(ReloadAudio);
    public virtual void Attack() {
        UnityEngine.GameObject.Find("ak").animation.Play("MeleeAttack");
        var hit = new UnityEngine.RaycastHit();

        UnityEngine.Vector3 fwd = transform.TransformDirection(UnityEngine.Vector3.forward);
        UnityEngine.Debug.DrawRay(transform.position, fwd * Range, UnityEngine.Color.red);
        if (UnityEngine.Physics.Raycast(transform.position, fwd, out hit, Range)) {
        }
    }
    public virtual void Main() {}
}
