/*
 * Runs a first-person loadout of a rifle (ak), an RPG and an axe, plus thrown grenades and C-4
 * with a detonator. Each frame, Update counts cooldown timers down to zero, then reads the mouse
 * and keys to start shots, reloads and weapon switches. Timed actions run as coroutines that raise
 * busy flags (reload, MeleeAttack, AKining, RPGining, RPGreloading, RPGShooting, AxeShooting), and
 * Update checks these flags before it allows the next action. RayShoot fires the rifle by raycast,
 * sends damage messages up the hit object's hierarchy and places impact effects by tag.
 * OnCollisionEnter handles pickups, and OnGUI draws the counts and one-second pickup notices.
 */
using Boo.Lang;
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class WeaponController : MonoBehaviour
{
	public float Range = 1000f;

	public float Force = 1000f;

	/// <summary>
	/// Spare magazines: Reload spends one and refills BulletsLeft to BulletPerClip.
	/// </summary>
	public int Clips = 20;

	public int BulletPerClip = 60;

	public float ReloadTime = 3.3f;

	public int Damage = 10;

	public int TruckDamage = 1;

	/// <summary>
	/// Rounds in the current magazine: set to BulletPerClip in Start, decreased by RayShoot and
	/// clamped at zero.
	/// </summary>
	public int BulletsLeft = 0;

	public float ShootTimer = 0f;

	/// <summary>
	/// Seconds between rifle shots while the button is held: ShootTimer is set to this after each
	/// shot, so 0.9 gives at most one shot every 0.9 s.
	/// </summary>
	public float ShootCooler = 0.9f;

	public AudioClip ShootAudio;

	public AudioClip ShootAudioBulletLess;

	public AudioClip AmmoPickAudio;

	public AudioClip AxePickAudio;

	public AudioClip C4PickAudio;

	public AudioClip ReloadAudio;

	public float RPGshootTimer = 0f;

	public float RPGshootCooler = 0.9f;

	/// <summary>
	/// Rockets left: spent in RPGShoot, and ammo pickups add four.
	/// </summary>
	public int RPGbulletsLeft = 3;

	public GUIStyle RPGGUI;

	public GameObject AxeAttacker;

	public float AxeAttackTimer = 0f;

	public float AxeAttackCooler = 1f;

	public ParticleEmitter HitParticles;

	public ParticleEmitter muzzleFlash;

	/// <summary>
	/// Muzzle flash cooldown: a new flash can start only when muzzleFlashTimer has run back to
	/// zero.
	/// </summary>
	public float muzzleCooler = 0.9f;

	public float muzzleFlashTimer = 0f;

	public GameObject light1;

	public GameObject light2;

	public GameObject light3;

	/// <summary>
	/// Multiplies a random fraction of a full turn; the result is only used as an angle about the
	/// barrel axis.
	/// </summary>
	public int MuzzleSpeed = 200000;

	/// <summary>
	/// Rifle fire is allowed only while this is zero; Update counts it down like the other timers.
	/// </summary>
	public float KeyTimer = 0f;

	public float KeyCooler = 1f;

	public ParticleEmitter BloodEffect;

	public ParticleEmitter DustEffect;

	public ParticleEmitter FireEffect;

	public ParticleEmitter WaterEffect;

	public float AttackTimer = 0f;

	public float AttackCooler = 1f;

	public GUIStyle BulletsLeftGUI;

	public GameObject MeleeAttacker;

	/// <summary>
	/// True while the Attack coroutine runs; it blocks rifle fire.
	/// </summary>
	public bool MeleeAttack = false;

	/// <summary>
	/// True while Reload runs; it blocks rifle fire and a second manual reload.
	/// </summary>
	public bool reload = false;

	public Transform GrenadePrefab;

	public float force = 2000f;

	public float grenadeAttackTimer = 0f;

	public float grenadeAttackCooler = 1f;

	public int grenadeNo = 8;

	public GUIStyle grenadeGUI;

	public Transform RPGPrefab;

	public float RPGforce = 2000f;

	public Transform C4Prefab;

	public float forceC4 = 2000f;

	public float C4AttackTimer = 0f;

	public float C4AttackCooler = 1f;

	public int C4No = 8;

	public GUIStyle C4GUI;

	public GameObject C4Detonator;

	public float C4DetonateTimer = 0f;

	public float C4DetonateCooler = 1f;

	public float RealoadTimer = 0f;

	public float RealoadCooler = 1f;

	public GameObject ak;

	public GameObject RPG;

	public GameObject Axe;

	/// <summary>
	/// Selected weapon: RPGon or Axeon, and the rifle when both are false. Update shows only the
	/// matching model each frame.
	/// </summary>
	public bool RPGon = false;

	public bool Axeon = false;

	/// <summary>
	/// Rocket model on the launcher: hidden at launch and shown again by RPGReload only if rockets
	/// remain.
	/// </summary>
	public GameObject RPGundaObject;

	public bool RPGining = false;

	public bool Axeining = false;

	public bool RPGreloading = false;

	public bool RPGShooting = false;

	public bool AxeShooting = false;

	public bool AKining = false;

	public bool AmmoPicked = false;

	/// <summary>
	/// Unlocks the axe for good. AxePickedGUI below only drives the one-second notice.
	/// </summary>
	public bool AxePicked = false;

	public bool AxePickedGUI = false;

	public GUIStyle AmmoGUI;

	public bool C4Picked = false;

	public GUIStyle C4PickedGUI;

	public GUIStyle AxePickGUI;

	/// <summary>
	/// Initial state: full magazine, all particle emitters off so that they emit only on explicit
	/// Emit calls, melee and axe hit objects and the detonator hidden, and the rifle selected.
	/// </summary>
	public virtual void Start()
	{
		BulletsLeft = BulletPerClip;
		muzzleFlash.emit = false;
		HitParticles.emit = false;
		BloodEffect.emit = false;
		DustEffect.emit = false;
		FireEffect.emit = false;
		WaterEffect.emit = false;
		MeleeAttacker.active = false;
		AxeAttacker.active = false;
		MeleeAttack = false;
		reload = false;
		C4Detonator.active = false;
		RPGon = false;
	}

	public virtual void Update()
	{
		// Each timer falls while it is positive and is clamped to zero once it goes below. For
		// example, ShootTimer 0.01 with deltaTime 0.016 reaches -0.006 and then 0. Actions test
		// for exactly zero, so without the clamp they would never fire again.
		if (!(KeyTimer <= 0f))
		{
			KeyTimer -= Time.deltaTime;
		}
		if (!(KeyTimer >= 0f))
		{
			KeyTimer = 0f;
		}
		// While counting down, the muzzle timer also calls MuzzleFlashShow, which switches the
		// flash off on the frames after the shot.
		if (!(muzzleFlashTimer <= 0f))
		{
			muzzleFlashTimer -= Time.deltaTime;
			MuzzleFlashShow();
		}
		if (!(muzzleFlashTimer >= 0f))
		{
			muzzleFlashTimer = 0f;
		}
		if (!(ShootTimer <= 0f))
		{
			ShootTimer -= Time.deltaTime;
		}
		if (!(ShootTimer >= 0f))
		{
			ShootTimer = 0f;
		}
		if (!(RPGshootTimer <= 0f))
		{
			RPGshootTimer -= Time.deltaTime;
		}
		if (!(RPGshootTimer >= 0f))
		{
			RPGshootTimer = 0f;
		}
		if (!(AttackTimer <= 0f))
		{
			AttackTimer -= Time.deltaTime;
		}
		if (!(AttackTimer >= 0f))
		{
			AttackTimer = 0f;
		}
		if (!(AxeAttackTimer <= 0f))
		{
			AxeAttackTimer -= Time.deltaTime;
		}
		if (!(AxeAttackTimer >= 0f))
		{
			AxeAttackTimer = 0f;
		}
		if (!(grenadeAttackTimer <= 0f))
		{
			grenadeAttackTimer -= Time.deltaTime;
		}
		if (!(grenadeAttackTimer >= 0f))
		{
			grenadeAttackTimer = 0f;
		}
		if (!(C4AttackTimer <= 0f))
		{
			C4AttackTimer -= Time.deltaTime;
		}
		if (!(C4AttackTimer >= 0f))
		{
			C4AttackTimer = 0f;
		}
		if (!(C4DetonateTimer <= 0f))
		{
			C4DetonateTimer -= Time.deltaTime;
		}
		if (!(C4DetonateTimer >= 0f))
		{
			C4DetonateTimer = 0f;
		}
		if (!(RealoadTimer <= 0f))
		{
			RealoadTimer -= Time.deltaTime;
		}
		if (!(RealoadTimer >= 0f))
		{
			RealoadTimer = 0f;
		}
		// The rifle is gated by the key timer, melee, reload, the AKin draw animation and the axe
		// being selected.
		if (KeyTimer == 0f && !MeleeAttack && !reload && !AKining && !Axeon)
		{
			if (Input.GetMouseButton(0) && BulletsLeft != 0)
			{
				if (ShootTimer == 0f && !RPGon)
				{
					PlayShootAudio();
					RayShoot();
					ShootTimer = ShootCooler;
				}
				// The timer is set to exactly muzzleCooler before the call, because
				// MuzzleFlashShow switches the flash on only on that equality.
				if (muzzleFlashTimer == 0f && !RPGon)
				{
					muzzleFlashTimer = muzzleCooler;
					MuzzleFlashShow();
				}
			}
			// GetMouseButtonDown makes the empty-magazine click sound once per press, not every
			// frame.
			if (Input.GetMouseButtonDown(0) && BulletsLeft == 0 && !RPGon)
			{
				PlayBulletLessShootAudio();
			}
		}
		// RPG firing ignores KeyTimer and the rifle flags, but it waits for the draw and reload
		// animations to finish.
		if (!RPGining && !RPGreloading && Input.GetMouseButton(0) && RPGbulletsLeft != 0 && RPGshootTimer == 0f && RPGon)
		{
			StartCoroutine(RPGShoot());
			RPGshootTimer = RPGshootCooler;
		}
		// Melee on V works whichever weapon is selected.
		if (AttackTimer == 0f && Input.GetKey(KeyCode.V))
		{
			StartCoroutine(Attack());
			AttackTimer = AttackCooler;
		}
		if (AxePicked && AxeAttackTimer == 0f && Axeon && Input.GetMouseButton(0))
		{
			StartCoroutine(AxeShoot());
			AxeAttackTimer = AxeAttackCooler;
		}
		// Each throw uses one grenade, spawned at the scene object named grenadeSpawnPoint and
		// pushed along its forward axis.
		if (grenadeNo > 0 && grenadeAttackTimer == 0f && Input.GetKey(KeyCode.G))
		{
			grenadeNo--;
			Transform grenadeClone = (Transform)UnityEngine.Object.Instantiate(GrenadePrefab, GameObject.Find("grenadeSpawnPoint").transform.position, GameObject.Find("grenadeSpawnPoint").transform.rotation);
			grenadeClone.rigidbody.AddForce(grenadeClone.transform.forward * force);
			grenadeAttackTimer = grenadeAttackCooler;
		}
		if (C4No > 0 && C4AttackTimer == 0f && Input.GetKey(KeyCode.T))
		{
			C4No--;
			Transform C4Clone = (Transform)UnityEngine.Object.Instantiate(C4Prefab, GameObject.Find("C-4SpawnPoint").transform.position, GameObject.Find("C-4SpawnPoint").transform.rotation);
			C4Clone.rigidbody.AddForce(C4Clone.transform.forward * forceC4);
			C4AttackTimer = C4AttackCooler;
		}
		// The detonator has its own cooldown and no count check.
		if (C4DetonateTimer == 0f && Input.GetKey(KeyCode.K))
		{
			StartCoroutine(Detonate());
			C4DetonateTimer = C4DetonateCooler;
		}
		// A manual reload needs the rifle selected, a spare clip and no reload in progress.
		// Auto-reload in RayShoot does not use this cooldown.
		if (RealoadTimer == 0f && Input.GetKey(KeyCode.R) && !RPGon && Clips > 0 && !reload)
		{
			StartCoroutine(Reload());
			RealoadTimer = RealoadCooler;
		}
		// Alpha1 returns early, so the visibility blocks below are skipped that frame. The next
		// frame's rifle branch makes the models match again.
		if (Input.GetKeyUp(KeyCode.Alpha1) && !RPGShooting && !AxeShooting)
		{
			RPGon = false;
			Axeon = false;
			ak.active = true;
			StartCoroutine(AKin());
			return;
		}
		// Switching to the RPG is blocked only by an axe swing, not by an RPG shot in flight.
		if (Input.GetKeyUp(KeyCode.Alpha2) && !AxeShooting)
		{
			RPGon = true;
			Axeon = false;
			RPG.active = true;
			StartCoroutine(RPGin());
		}
		// The model visibility is enforced every frame, so any model toggled elsewhere is
		// corrected to match RPGon and Axeon.
		if (!RPGon && !Axeon)
		{
			ak.active = true;
			RPG.active = false;
			Axe.active = false;
		}
		if (RPGon)
		{
			RPG.active = true;
			ak.active = false;
			Axe.active = false;
		}
		// Switching to the axe needs the axe picked up and no RPG reload in progress. The Axeon
		// block after it hides the RPG on that same frame.
		if (AxePicked && !RPGreloading && Input.GetKeyUp(KeyCode.Alpha3))
		{
			Axeon = true;
			RPGon = false;
			Axe.active = true;
			StartCoroutine(Axein());
		}
		if (Axeon)
		{
			RPG.active = false;
			ak.active = false;
			Axe.active = true;
		}
	}

	/// <summary>
	/// On the firing frame the timer equals muzzleCooler, so the flash is first cleared and then
	/// turned on with a random roll. On later frames the timer is smaller, so only the clearing
	/// runs, and the flash and its three lights last one frame.
	/// </summary>
	public virtual void MuzzleFlashShow()
	{
		if (!(muzzleFlashTimer <= 0f))
		{
			muzzleFlash.emit = false;
			light1.active = false;
			light2.active = false;
			light3.active = false;
		}
		if (muzzleFlashTimer == muzzleCooler)
		{
			muzzleFlash.transform.localRotation = Quaternion.AngleAxis(UnityEngine.Random.value * 360f * MuzzleSpeed, Vector3.forward);
			muzzleFlash.emit = true;
			light1.active = true;
			light2.active = true;
			light3.active = true;
		}
	}

	/// <summary>
	/// StartCoroutine runs this up to its first yield before Update sets RPGshootTimer, so the zero
	/// check below still passes. The rocket is spawned, then pushed after 0.1 s. After 0.74 s the
	/// shooting flag clears and RPGReload starts.
	/// </summary>
	public virtual IEnumerator RPGShoot()
	{
		GameObject.Find("RPGgun").animation.Play("RPGshoot");
		RPGShooting = true;
		if (RPGbulletsLeft > 0 && RPGshootTimer == 0f)
		{
			RPGundaObject.active = false;
			Transform RPGbullet = (Transform)UnityEngine.Object.Instantiate(RPGPrefab, GameObject.Find("RPGSpawnPoint").transform.position, GameObject.Find("RPGSpawnPoint").transform.rotation);
			yield return new WaitForSeconds(0.1f);
			RPGbullet.rigidbody.AddForce(RPGbullet.transform.forward * RPGforce);
		}
		// The count falls even if the guard failed, and the clamp keeps it at zero or above.
		RPGbulletsLeft--;
		if (RPGbulletsLeft < 0)
		{
			RPGbulletsLeft = 0;
		}
		yield return new WaitForSeconds(0.74f);
		RPGShooting = false;
		StartCoroutine(RPGReload());
	}

	/// <summary>
	/// The axe's hit object is live from 0.167 s to 0.667 s after the swing starts, and AxeShooting
	/// covers the whole swing.
	/// </summary>
	public virtual IEnumerator AxeShoot()
	{
		AxeShooting = true;
		GameObject.Find("AxeGun").animation.Play("AxeShoot");
		yield return new WaitForSeconds(0.167f);
		AxeShooting = true;
		AxeAttacker.active = true;
		yield return new WaitForSeconds(0.5f);
		AxeAttacker.active = false;
		AxeShooting = false;
	}

	/// <summary>
	/// Casts a ray of length Range along this object's forward axis, plays the fire animation, then
	/// spends one round.
	/// </summary>
	public virtual void RayShoot()
	{
		GameObject.Find("ak").animation.Play("Gunfire");
		RaycastHit hitInfo = default(RaycastHit);
		Vector3 direction = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, direction * Range, Color.blue);
		if (Physics.Raycast(transform.position, direction, out hitInfo, Range))
		{
			// Pushes and messages are sent only when the hit has a rigidbody and HitParticles is
			// assigned. DontRequireReceiver lets objects without these handlers ignore them.
			if (hitInfo.rigidbody && HitParticles)
			{
				hitInfo.rigidbody.AddForceAtPosition(direction * Force, hitInfo.point);
				hitInfo.collider.SendMessageUpwards("ApplyDamage", Damage, SendMessageOptions.DontRequireReceiver);
				hitInfo.collider.SendMessageUpwards("ApplyDamageC4", true, SendMessageOptions.DontRequireReceiver);
				hitInfo.collider.SendMessageUpwards("ApplyDamage2", true, SendMessageOptions.DontRequireReceiver);
				hitInfo.collider.SendMessageUpwards("ApplyDamage3", true, SendMessageOptions.DontRequireReceiver);
				hitInfo.collider.SendMessageUpwards("ApplyDamageTruck", TruckDamage, SendMessageOptions.DontRequireReceiver);
				hitInfo.collider.SendMessageUpwards("ApplyDamageBulb", true, SendMessageOptions.DontRequireReceiver);
			}
			// Impact effects are chosen by tag, moved to the hit point, turned to face along the
			// surface normal and fired once.
			if (hitInfo.collider.gameObject.CompareTag("Enemy") && BloodEffect)
			{
				BloodEffect.transform.position = hitInfo.point;
				BloodEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
				BloodEffect.Emit();
			}
			if (hitInfo.collider.gameObject.CompareTag("EnemyDead") && BloodEffect)
			{
				BloodEffect.transform.position = hitInfo.point;
				BloodEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
				BloodEffect.Emit();
			}
			if (hitInfo.collider.gameObject.CompareTag("DustEffect") && DustEffect)
			{
				DustEffect.transform.position = hitInfo.point;
				DustEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
				DustEffect.Emit();
			}
			if (hitInfo.collider.gameObject.CompareTag("FireEffect") && FireEffect)
			{
				FireEffect.transform.position = hitInfo.point;
				FireEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
				FireEffect.Emit();
			}
			if (hitInfo.collider.gameObject.CompareTag("WaterEffect") && WaterEffect)
			{
				WaterEffect.transform.position = hitInfo.point;
				WaterEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, hitInfo.normal);
				WaterEffect.Emit();
			}
		}
		BulletsLeft--;
		if (BulletsLeft < 0)
		{
			BulletsLeft = 0;
		}
		// Running dry reloads automatically while clips remain. For example, BulletsLeft 1 goes to
		// 0 and starts Reload.
		if (BulletsLeft == 0 && Clips != 0)
		{
			StartCoroutine(Reload());
		}
	}

	/// <summary>
	/// With rockets left, this shows the next rocket and plays a 1.3 s reload that blocks firing
	/// and the axe switch. Otherwise it keeps the launcher empty.
	/// </summary>
	public virtual IEnumerator RPGReload()
	{
		if (RPGbulletsLeft > 0)
		{
			RPGreloading = true;
			RPGundaObject.active = true;
			GameObject.Find("RPGgun").animation.Play("RPGReload");
			yield return new WaitForSeconds(1.3f);
			RPGreloading = false;
		}
		else
		{
			RPGundaObject.active = false;
		}
	}

	/// <summary>
	/// Clips is checked only after the wait. A full reload replaces the magazine, so rounds still
	/// in it are dropped: with Clips 1 and 12 rounds left, the result is Clips 0 and BulletsLeft
	/// 60.
	/// </summary>
	public virtual IEnumerator Reload()
	{
		reload = true;
		PlayReloadAudio();
		GameObject.Find("ak").animation.Play("GunReload");
		yield return new WaitForSeconds(ReloadTime);
		if (Clips > 0)
		{
			Clips--;
			BulletsLeft = BulletPerClip;
		}
		reload = false;
	}

	public virtual void PlayShootAudio()
	{
		// Plays through this object's AudioSource, so overlapping shots do not cut each other off.
		audio.PlayOneShot(ShootAudio);
	}

	public virtual void PlayBulletLessShootAudio()
	{
		audio.PlayOneShot(ShootAudioBulletLess);
	}

	public virtual void PlayReloadAudio()
	{
		audio.PlayOneShot(ReloadAudio);
	}

	/// <summary>
	/// The melee hit object is live from 0.2 s to 0.6 s, and MeleeAttack blocks the rifle for that
	/// span.
	/// </summary>
	public virtual IEnumerator Attack()
	{
		MeleeAttack = true;
		GameObject.Find("ak").animation.Play("MeleeAttack");
		yield return new WaitForSeconds(0.2f);
		MeleeAttacker.active = true;
		yield return new WaitForSeconds(0.4f);
		MeleeAttacker.active = false;
		MeleeAttack = false;
		RaycastHit HitAttack = default(RaycastHit);
		Vector3 DirectionAttack = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, DirectionAttack * Range, Color.red);
		if (Physics.Raycast(transform.position, DirectionAttack, out HitAttack, Range))
		{
		}
	}

	/// <summary>
	/// Shows the detonator and plays its animation for one second.
	/// </summary>
	public virtual IEnumerator Detonate()
	{
		C4Detonator.active = true;
		C4Detonator.animation.Play("Detonator");
		yield return new WaitForSeconds(1f);
		C4Detonator.active = false;
	}

	/// <summary>
	/// Draws four counters 35 pixels apart at 90% opacity: grenades, rifle rounds over spare clips,
	/// C-4 and rockets. The Boo runtime's op_Addition builds each label by joining text with
	/// numbers.
	/// </summary>
	public virtual void OnGUI()
	{
		Color color = GUI.color;
		color.a = 0.9f;
		GUI.color = color;
		GUI.Label(new Rect(30f, 75f, 100f, 30f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("    ", grenadeNo), string.Empty), grenadeGUI);
		color = GUI.color;
		color.a = 0.9f;
		GUI.color = color;
		GUI.Label(new Rect(30f, 110f, 100f, 30f), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("    ", BulletsLeft), "/"), Clips), string.Empty), BulletsLeftGUI);
		color = GUI.color;
		color.a = 0.9f;
		GUI.color = color;
		GUI.Label(new Rect(30f, 145f, 100f, 30f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("    ", C4No), string.Empty), C4GUI);
		color = GUI.color;
		color.a = 0.9f;
		GUI.color = color;
		GUI.Label(new Rect(30f, 180f, 100f, 30f), RuntimeServices.op_Addition(RuntimeServices.op_Addition("    ", RPGbulletsLeft), string.Empty), RPGGUI);
		if (C4Picked)
		{
			// All pickup notices share one spot and one style, so notices that fire at once
			// overlap.
			GUI.Label(new Rect(Screen.width / 100, Screen.height - Screen.height / 4.6f, 1f, 1f), "C-4 Picked up...", C4PickedGUI);
		}
		if (AmmoPicked)
		{
			GUI.Label(new Rect(Screen.width / 100, Screen.height - Screen.height / 4.6f, 1f, 1f), "Ammo Picked up...", C4PickedGUI);
		}
		if (AxePickedGUI)
		{
			GUI.Label(new Rect(Screen.width / 100, Screen.height - Screen.height / 4.6f, 1f, 1f), "Axe Picked up...", C4PickedGUI);
			GUI.Label(new Rect(Screen.width / 4.5f, Screen.height - 20, 1f, 1f), "Press '3' to switch to axe...", AxePickGUI);
		}
	}

	/// <summary>
	/// Flags the RPG draw animation for 0.7 s, which blocks RPG fire in Update.
	/// </summary>
	public virtual IEnumerator RPGin()
	{
		RPGining = true;
		GameObject.Find("RPGgun").animation.Play("RPGin");
		yield return new WaitForSeconds(0.7f);
		RPGining = false;
	}

	public virtual IEnumerator Axein()
	{
		Axeining = true;
		GameObject.Find("AxeGun").animation.Play("AxeIn");
		yield return new WaitForSeconds(0.5f);
		Axeining = false;
	}

	/// <summary>
	/// Flags the rifle draw for 0.4 s, which blocks rifle fire in Update.
	/// </summary>
	public virtual IEnumerator AKin()
	{
		AKining = true;
		GameObject.Find("ak").animation.Play("AKin");
		yield return new WaitForSeconds(0.4f);
		AKining = false;
	}

	/// <summary>
	/// Runs as a coroutine, so each pickup notice stays up for one second after contact. The axe
	/// can be picked up only once, while the other pickups stack on each touch.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Ammo")
		{
			grenadeNo += 5;
			Clips += 5;
			RPGbulletsLeft += 4;
			audio.PlayOneShot(AmmoPickAudio);
			AmmoPicked = true;
			yield return new WaitForSeconds(1f);
			AmmoPicked = false;
		}
		if (collision.gameObject.tag == "AKAmmo")
		{
			Clips++;
			audio.PlayOneShot(AmmoPickAudio);
			AmmoPicked = true;
			yield return new WaitForSeconds(1f);
			AmmoPicked = false;
		}
		if (collision.gameObject.tag == "Axe Ammo" && !AxePicked)
		{
			audio.PlayOneShot(AxePickAudio);
			AxePicked = true;
			AxePickedGUI = true;
			yield return new WaitForSeconds(1f);
			AxePickedGUI = false;
		}
		if (collision.gameObject.tag == "C4Pickup")
		{
			C4No++;
			audio.PlayOneShot(C4PickAudio);
			C4Picked = true;
			yield return new WaitForSeconds(1f);
			C4Picked = false;
		}
	}

	/// <summary>
	/// Shows the rifle and hides the RPG and axe, the same layout as Update's rifle branch.
	/// </summary>
	public virtual void Main()
	{
		ak.active = true;
		RPG.active = false;
		Axe.active = false;
	}
}
