/*
 * Drives the player's weapons: hitscan AK fire, RPG rockets, axe and melee swings, thrown grenades
 * and C4, C4 detonation, reloads, pickups and the ammo HUD. Update first counts every cooldown
 * timer down and clamps it to zero, then reads input; most actions run only when their timer is
 * exactly zero and then reset it to their cooler value. Timed coroutines raise busy flags such as
 * reload, MeleeAttack, RPGreloading, RPGining and AKining, which block other actions until they
 * finish. Most animations and spawn points are looked up by scene object name each time they are
 * used.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RayShootFinalMission : MonoBehaviour
{
	
	public float Range = 1000;
	public float Force = 1000;
	/// <summary>
	/// Clips counts spare clips, and each reload refills BulletsLeft to BulletPerClip, so the
	/// defaults allow at most 60 + 20 × 60 = 1260 rounds.
	/// </summary>
	public int Clips = 20;
	public int BulletPerClip = 60;
	public float ReloadTime = 3.3f;
	public int Damage = 10;
	public int TruckDamage = 1;
	public int BulletsLeft;
	/// <summary>
	/// ShootTimer counts down to 0 and each shot resets it to ShootCooler, so holding the button
	/// fires about once every 0.9 s by default.
	/// </summary>
	public float ShootTimer;
	public float ShootCooler = .9f;
	public AudioClip ShootAudio;
	public AudioClip ShootAudioBulletLess;
	public AudioClip AmmoPickAudio;
	public AudioClip AxePickAudio;
	public AudioClip C4PickAudio;
	public AudioClip ReloadAudio;
	public float RPGshootTimer;
	public float RPGshootCooler = .9f;
	/// <summary>
	/// Rockets left; the RPG cannot fire at 0, and RPGReload keeps RPGundaObject hidden once they
	/// run out.
	/// </summary>
	public int RPGbulletsLeft = 3;
	public GUIStyle RPGGUI;
	public GameObject AxeAttacker;
	public float AxeAttackTimer;
	public float AxeAttackCooler = 1f;
	public ParticleEmitter HitParticles;
	public ParticleEmitter muzzleFlash;
	public float muzzleCooler = .9f;
	public float muzzleFlashTimer;
	public GameObject light1;
	public GameObject light2;
	public GameObject light3;
	public int MuzzleSpeed = 200000;
	public float KeyTimer;
	public float KeyCooler = 1;
	public ParticleEmitter BloodEffect;
	public ParticleEmitter DustEffect;
	public ParticleEmitter FireEffect;
	public ParticleEmitter WaterEffect;
	public float AttackTimer;
	public float AttackCooler = 1;
	public GUIStyle BulletsLeftGUI;
	public GameObject MeleeAttacker;
	public bool MeleeAttack = false;
	public bool reload = false;
	public Transform GrenadePrefab;
	public float force=2000;
	public float grenadeAttackTimer;
	public float grenadeAttackCooler=1;
	public int grenadeNo=8;
	public GUIStyle grenadeGUI;
	public Transform RPGPrefab;
	public float RPGforce=2000;
	public Transform C4Prefab;
	public float forceC4=2000;
	public float C4AttackTimer;
	public float C4AttackCooler=1;
	public int C4No=8;
	public GUIStyle C4GUI;
	public GameObject C4Detonator;
	public float C4DetonateTimer;
	public float C4DetonateCooler=1;
	public float RealoadTimer;
	public float RealoadCooler=1;
	public GameObject AkWeapon;
	public GameObject RpgWeapon;
	public GameObject AxeWeapon;
	public bool RPGon;
	public bool Axeon;
	public GameObject RPGundaObject;
	public bool RPGining;
	public bool Axeining;
	public bool RPGreloading;
	public bool RPGShooting;
	public bool AxeShooting;
	public bool AKining;
	public bool AmmoPicked;
	public bool AxePicked;
	public bool AxePickedGUI;
	public GUIStyle AmmoGUI;
	public bool C4Picked;
	public GUIStyle C4PickedGUI;
	public GUIStyle AxePickGUI;
	
	
		public virtual void Start () {
		// Start fills the clip and switches off the emitters, attacker objects and detonator so
		// none of them shows before it is used.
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
	
	public virtual void Update () 
	{
		
		// Each timer below drops by frame time and is then clamped to exactly 0, because the
		// checks further down test == 0; e.g. 0.05 less a 0.07 s frame gives -0.02, which is reset
		// to 0.
		if(KeyTimer > 0)
			KeyTimer -= Time.deltaTime;
		
		if(KeyTimer < 0)
			KeyTimer = 0;
		
		
		//Revolver
		if(muzzleFlashTimer > 0)
		   {
			muzzleFlashTimer -= Time.deltaTime;
			// While the flash timer runs, MuzzleFlashShow is called each frame, and because the
			// timer is now below muzzleCooler, it switches the flash off.
			this.MuzzleFlashShow();
		   }
		
		if(muzzleFlashTimer < 0)
			muzzleFlashTimer = 0;
		
		if(ShootTimer > 0)
			ShootTimer -= Time.deltaTime;
		
		if(ShootTimer < 0)
			ShootTimer = 0;

		//RPG
		if(RPGshootTimer > 0)
			RPGshootTimer -= Time.deltaTime;
		
		if(RPGshootTimer < 0)
			RPGshootTimer = 0;
		
		//Melee Attack
		if(AttackTimer > 0)
			AttackTimer -= Time.deltaTime;
		
		if(AttackTimer < 0)
			AttackTimer = 0;
		
		//Axe Attack
		if(AxeAttackTimer > 0)
			AxeAttackTimer -= Time.deltaTime;
		
		if(AxeAttackTimer < 0)
			AxeAttackTimer = 0;
		//Grenade
		if(grenadeAttackTimer > 0)
			grenadeAttackTimer -= Time.deltaTime;
		
		if(grenadeAttackTimer < 0)
			grenadeAttackTimer = 0;

		//C4
		if(C4AttackTimer > 0)
			C4AttackTimer -= Time.deltaTime;		
		
		if(C4AttackTimer < 0)
			C4AttackTimer = 0;
		
		//C4 Detonate
		if(C4DetonateTimer > 0)
			C4DetonateTimer -= Time.deltaTime;
		
		if(C4DetonateTimer < 0)
			C4DetonateTimer = 0;
		
		//Reload
		if(RealoadTimer > 0)
			RealoadTimer -= Time.deltaTime;
		
		if(RealoadTimer < 0)
			RealoadTimer = 0;

		// AK fire is blocked during melee, reload or the AK draw, while the axe is selected, and
		// while KeyTimer is nonzero. The empty click inside this block uses GetMouseButtonDown, so
		// it plays once per press rather than every frame.
		if(KeyTimer == 0 && !MeleeAttack && !reload && !AKining && !Axeon)
		{
		//Mouse Down
		if(Input.GetMouseButton(0) && BulletsLeft != 0)
			 {
				//Revolver Shoot
				if(ShootTimer == 0 && !RPGon)
				{
					this.PlayShootAudio();
					this.RayShoot();
					ShootTimer = ShootCooler;
				}
			
				//Fire NozzleEffect
				if(muzzleFlashTimer == 0 && !RPGon)
				{
					// Setting the timer to exactly muzzleCooler is what makes MuzzleFlashShow turn
					// the flash on.
					muzzleFlashTimer = muzzleCooler;
					this.MuzzleFlashShow();
				}
				
			 }
		
		//Mouse Down Ammo 0
		if(Input.GetMouseButtonDown(0) && BulletsLeft == 0 && !RPGon)
			this.PlayBulletLessShootAudio();
		}
		
		
		//RPG Shooting
		if(!RPGining && !RPGreloading && Input.GetMouseButton(0) && RPGbulletsLeft != 0 && RPGshootTimer == 0 && RPGon == true)
			{
			 StartCoroutine(RPGShoot());
			 // StartCoroutine runs RPGShoot up to its first yield before this line, so its own
			 // RPGshootTimer == 0 check still passes. Setting the timer first would skip the
			 // launch but still spend a rocket.
			 RPGshootTimer = RPGshootCooler;
			}

		
		//Melee Attack Key V
		if(AttackTimer == 0 && Input.GetKey(KeyCode.V))
		{
			// Holding V repeats the melee every AttackCooler seconds.
			StartCoroutine(Attack());
			AttackTimer = AttackCooler;
		}
		
		if(AxePicked && AxeAttackTimer == 0 && Axeon== true && Input.GetMouseButton(0))
		{
			// The axe swings only after it is picked up and selected; with AxeAttackCooler at 1, a
			// held button swings once a second.
			StartCoroutine(AxeShoot());
			AxeAttackTimer = AxeAttackCooler;
		}
		
		//Grenade Key G
		if(grenadeNo > 0 && grenadeAttackTimer == 0 && Input.GetKey(KeyCode.G))
		{
			// Holding G throws one grenade per grenadeAttackCooler seconds until grenadeNo reaches
			// 0; the count drops before the grenade spawns.
			grenadeNo--;
			var grenadeClone = (Transform)Instantiate(GrenadePrefab, GameObject.Find("grenadeSpawnPoint").transform.position,GameObject.Find("grenadeSpawnPoint").transform.rotation);
			grenadeClone.rigidbody.AddForce(grenadeClone.transform.forward*force);
			grenadeAttackTimer = grenadeAttackCooler;
		}
		
		//C4 Key T
		if(C4No > 0 && C4AttackTimer == 0 && Input.GetKey(KeyCode.T))
		{
			C4No--;
			var C4Clone = (Transform)Instantiate(C4Prefab, GameObject.Find("C-4SpawnPoint").transform.position,GameObject.Find("C-4SpawnPoint").transform.rotation);
			C4Clone.rigidbody.AddForce(C4Clone.transform.forward*forceC4);
			C4AttackTimer = C4AttackCooler;
		}
		
		//C4 Detonate Key K
		if(C4DetonateTimer == 0 && Input.GetKey(KeyCode.K))
		{
			// Detonation checks no charge count; it only shows the detonator for a second, at most
			// once per C4DetonateCooler.
			StartCoroutine(Detonate());
			C4DetonateTimer = C4DetonateCooler;
		}
		
		//Reload Key R
		if(RealoadTimer == 0 && Input.GetKey(KeyCode.R) && !RPGon && Clips > 0 && !reload)
		{
			// Clips > 0 keeps R from starting a reload with no reserve, and RealoadTimer spaces
			// accepted presses RealoadCooler apart.
			StartCoroutine(this.Reload());
			RealoadTimer = RealoadCooler;
		}
		
		//Gun Objects Views
		if(!RPGon && !Axeon)
		{
			AkWeapon.active = true;
			RpgWeapon.active = false;
			AxeWeapon.active = false;
		}
		
		if(RPGon == true)
		{
			RpgWeapon.active = true;
			AkWeapon.active = false;
			AxeWeapon.active = false;
		}
		
		if(AxePicked && !RPGreloading && Input.GetKeyUp(KeyCode.Alpha3))
		{
			// Releasing 3 selects the axe once it has been picked up, but not during an RPG
			// reload. The Axeon block below then keeps only the axe model visible each frame.
			Axeon = true;
			RPGon = false;
			AxeWeapon.active = true;
			StartCoroutine(Axein());
		}
		
		if(Axeon == true)
		{
			RpgWeapon.active = false;
			AkWeapon.active = false;
			AxeWeapon.active = true;
		}
	}
	
	/// <summary>
	/// Both checks run in one call. On a fresh shot (timer == muzzleCooler) the flash and lights
	/// are switched off and then on again; on any later frame they are only switched off, so they
	/// last about one frame per shot.
	/// </summary>
	public virtual void MuzzleFlashShow () 
	{
		
		if(muzzleFlashTimer > 0)
			{
			muzzleFlash.emit = false;
			
			light1.active = false;
			light2.active = false;
			light3.active = false;
			
			}
		
		if(muzzleFlashTimer == muzzleCooler)
		{
			muzzleFlash.transform.localRotation = Quaternion.AngleAxis((UnityEngine.Random.value)*360*MuzzleSpeed,Vector3.forward);
			muzzleFlash.emit = true;
			
			light1.active = true;
			light2.active = true;
			light3.active = true;

		}
	}
	
	/// <summary>
	/// Plays the launch animation, hides RPGundaObject, spawns a rocket and pushes it 0.1 s later,
	/// then after another 0.74 s chains RPGReload. While rockets remain, the 1.3 s reload lets the
	/// next rocket go about 2.14 s after the last.
	/// </summary>
	public virtual IEnumerator RPGShoot () 
	{
		GameObject.Find("RPGgun").animation.Play("RPGshoot");
		
		RPGShooting = true;
		
		if(RPGbulletsLeft > 0 && RPGshootTimer == 0)
		{
			RPGundaObject.active = false;
			var RPGbullet = (Transform)Instantiate(RPGPrefab, GameObject.Find("RPGSpawnPoint").transform.position,GameObject.Find("RPGSpawnPoint").transform.rotation);
			yield return new WaitForSeconds(.1f);
			RPGbullet.rigidbody.AddForce(RPGbullet.transform.forward*RPGforce);
		}
	
		// The count drops outside the launch check and is clamped, so 0 stays 0.
		RPGbulletsLeft--;
		if(RPGbulletsLeft < 0)
			RPGbulletsLeft = 0;
		
		yield return new WaitForSeconds(.74f);
		
		RPGShooting = false;
		
		StartCoroutine(RPGReload());
	}
	
	/// <summary>
	/// AxeAttacker is active from 0.167 s to about 0.667 s into the swing, and AxeShooting stays
	/// true until the end.
	/// </summary>
	public virtual IEnumerator AxeShoot () 
	{
		AxeShooting = true;
		
		GameObject.Find("AxeNew").animation.Play("AxeShoot2");
		
		yield return new WaitForSeconds(.167f);
		
		AxeShooting = true;
		AxeAttacker.active = true;
		
		yield return new WaitForSeconds(.5f);
		
		AxeAttacker.active = false;
			
		AxeShooting = false;
	}
	
	public virtual void RayShoot () 
	{
		
		GameObject.Find("ak").animation.Play("Gunfire");
		
		var Hit = new RaycastHit();
		var direction = transform.TransformDirection(Vector3.forward);
		
		Debug.DrawRay(transform.position,direction*Range,Color.blue);
		
		if (Physics.Raycast(transform.position, direction, out Hit, Range))
		{
			// Force and damage messages go only to hits that have a rigidbody, and only when
			// HitParticles is assigned; DontRequireReceiver lets objects without a handler ignore
			// each message.
			if (Hit.rigidbody && HitParticles)
			{
				Hit.rigidbody.AddForceAtPosition(direction*Force,Hit.point);
				Hit.collider.SendMessageUpwards("ApplyDamage",Damage,SendMessageOptions.DontRequireReceiver);
				Hit.collider.SendMessageUpwards("ApplyDamageC4",true,SendMessageOptions.DontRequireReceiver);
				Hit.collider.SendMessageUpwards("ApplyDamage2",true,SendMessageOptions.DontRequireReceiver);
				Hit.collider.SendMessageUpwards("ApplyDamage3",true,SendMessageOptions.DontRequireReceiver);
				Hit.collider.SendMessageUpwards("ApplyDamageTruck",TruckDamage,SendMessageOptions.DontRequireReceiver);
				Hit.collider.SendMessageUpwards("ApplyDamageBulb",true,SendMessageOptions.DontRequireReceiver);
				
			}
			
			// Impact effects depend on the collider's tag, not on a rigidbody; each emitter is
			// moved to the hit point and turned so its forward axis follows the surface normal.
			if (Hit.collider.gameObject.CompareTag("Enemy") && BloodEffect)
			{
				BloodEffect.transform.position = Hit.point;
				BloodEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, Hit.normal);
				BloodEffect.Emit();
			}	
			
			if (Hit.collider.gameObject.CompareTag("EnemyDead") && BloodEffect)
			{
				BloodEffect.transform.position = Hit.point;
				BloodEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, Hit.normal);
				BloodEffect.Emit();
			}	
			
			if (Hit.collider.gameObject.CompareTag("DustEffect") && DustEffect)
			{
				DustEffect.transform.position = Hit.point;
				DustEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, Hit.normal);
				DustEffect.Emit();
			}
			
			if (Hit.collider.gameObject.CompareTag("FireEffect") && FireEffect)
			{
				FireEffect.transform.position = Hit.point;
				FireEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, Hit.normal);
				FireEffect.Emit();
			}
			
			if (Hit.collider.gameObject.CompareTag("WaterEffect") && WaterEffect)
			{
				WaterEffect.transform.position = Hit.point;
				WaterEffect.transform.localRotation = Quaternion.FromToRotation(Vector3.forward, Hit.normal);
				WaterEffect.Emit();
			}
				
				
		}
		
		// A round is spent whether or not the ray hits, and an emptied clip reloads automatically
		// while Clips remain.
		BulletsLeft--;
		
		if(BulletsLeft < 0)
			BulletsLeft = 0;
		
		if(BulletsLeft == 0 && Clips != 0)
			StartCoroutine(this.Reload());
	}
	
	public virtual IEnumerator RPGReload () 
	{
		// Only when rockets are left does it show RPGundaObject again and block firing for 1.3 s;
		// otherwise the model stays hidden.
		if(RPGbulletsLeft > 0)
		{
		RPGreloading = true;
		RPGundaObject.active = true;
		GameObject.Find("RPGgun").animation.Play("RPGReload");
			
		yield return new WaitForSeconds(1.3f);
			
		RPGreloading = false;
		}
		
		else
		RPGundaObject.active = false;
	}
	
	public virtual IEnumerator Reload () 
	{
		// reload blocks AK fire and the R key for the whole ReloadTime, 3.3 s by default.
		reload = true;
		this.PlayReloadAudio();
		GameObject.Find("ak").animation.Play("GunReload");
		yield return new WaitForSeconds(ReloadTime);
		// R starts no Reload while one runs, so each refill spends one clip.
		if(Clips > 0)
		{
		Clips--;
		// The clip is overwritten, not topped up, so reloading with 10 rounds left still spends a
		// clip and ends at BulletPerClip.
		BulletsLeft = BulletPerClip;
		}
		reload = false;
		
	}
	
	public virtual void PlayShootAudio () 
	{
		audio.PlayOneShot(ShootAudio);
	}
	
	public virtual void PlayBulletLessShootAudio () 
	{
		audio.PlayOneShot(ShootAudioBulletLess);
	}
	
	public virtual void PlayReloadAudio () 
	{
		audio.PlayOneShot(ReloadAudio);
	}
	
	public virtual IEnumerator Attack () 
	{
		// MeleeAttack blocks AK fire for the 0.6 s swing, and MeleeAttacker is active from 0.2 s
		// to 0.6 s.
		MeleeAttack = true;
		GameObject.Find("ak").animation.Play("MeleeAttack");
		yield return new WaitForSeconds(.2f);
		MeleeAttacker.active = true;
		yield return new WaitForSeconds(.4f);
		MeleeAttacker.active = false;
		
		MeleeAttack = false;
		
		var HitAttack = new RaycastHit();
		var DirectionAttack = transform.TransformDirection(Vector3.forward);
		
		Debug.DrawRay(transform.position,DirectionAttack*Range,Color.red);
		
		if (Physics.Raycast(transform.position, DirectionAttack, out HitAttack, Range))
		{			
			
		}

		
	}
	
	public virtual IEnumerator Detonate () 
	{
		C4Detonator.active = true;
		C4Detonator.animation.Play("Detonator");
		yield return new WaitForSeconds(1);
		C4Detonator.active = false;
	}
	
	public virtual void OnGUI () 
	{
		//Grenade GUI
		// GUI.color persists between calls, so every label after this is drawn at 0.9 alpha.
		Color color = GUI.color;
		
		color.a = .9f;
		
		GUI.color = color;
		
		// The four counters stack at x 30 in 35-pixel steps: grenades at 75, rounds/clips at 110,
		// C4 at 145 and rockets at 180.
		GUI.Label(new Rect(30,75,100,30), "    "+grenadeNo + "",grenadeGUI);
		
		//Revolver GUI
		
		color = GUI.color;
		
		color.a = .9f;
		
		GUI.color = color;
		
		GUI.Label(new Rect(30,110,100,30), "    "+BulletsLeft+"/"+Clips + "",BulletsLeftGUI);
		
		color = GUI.color;
		
		color.a = .9f;
		
		GUI.color = color;
		
		//C4 GUI
		GUI.Label(new Rect(30,145,100,30), "    "+C4No + "",C4GUI);
		
		color = GUI.color;
		
		color.a = .9f;
		
		GUI.color = color;
		
		//RPG GUI
		GUI.Label(new Rect(30,180,100,30), "    "+RPGbulletsLeft + "",RPGGUI);
		
		// The pickup messages share one rect; C4Picked and AxePickedGUI are each raised for one
		// second by OnCollisionEnter.
		if(C4Picked == true)
		GUI.Label(new Rect(Screen.width/100,Screen.height - Screen.height/4.6f,1,1),"C-4 Picked up...",C4PickedGUI);
		
		
		if(AmmoPicked == true)
		GUI.Label(new Rect(Screen.width/100,Screen.height - Screen.height/4.6f,1,1),"Ammo Picked up...",C4PickedGUI);
		
		
		if(AxePickedGUI == true)
		{
		GUI.Label(new Rect(Screen.width/100,Screen.height - Screen.height/4.6f,1,1),"Axe Picked up...",C4PickedGUI);
		GUI.Label(new Rect(Screen.width/4.5f,Screen.height - 20,1,1),"Press '3' to switch to axe...",AxePickGUI);
		}
	}
	
	public virtual IEnumerator RPGin () 
	{
		RPGining = true;
		
		GameObject.Find("RPGgun").animation.Play("RPGin");
		yield return new WaitForSeconds(.7f);
		
		RPGining = false;
	}
	
	public virtual IEnumerator Axein () 
	{
		Axeining = true;
		
		GameObject.Find("AxeNew").animation.Play("AxeIn2");
		yield return new WaitForSeconds(.5f);
		
		Axeining = false;
	}
	
	public virtual IEnumerator AKin () 
	{
		// AKining blocks AK fire for the 0.4 s draw animation.
		AKining = true;
		
		GameObject.Find("ak").animation.Play("AKin");
		yield return new WaitForSeconds(.4f);
		
		AKining = false;
	}
	
	/// <summary>
	/// Written as a coroutine so it can clear the pickup flags a second later. The axe is taken
	/// only once, while every C4 pickup adds a charge.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter (Collision collision) 
	{
		
		if(collision.gameObject.tag == "Axe Ammo" && !AxePicked)
		{
			audio.PlayOneShot(AxePickAudio);
			AxePicked = true;
			AxePickedGUI = true;
			yield return new WaitForSeconds(1);
			AxePickedGUI = false;
		}
		
		if(collision.gameObject.tag == "C4Pickup")
		{
			C4No ++;
			audio.PlayOneShot(C4PickAudio);
			C4Picked = true;
			yield return new WaitForSeconds(1);
			C4Picked = false;
		}
	}
	public virtual void Main () {
		AkWeapon.active = true;
		RpgWeapon.active = false;
		AxeWeapon.active = false;
	}


}
