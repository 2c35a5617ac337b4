/*
 * Keeps the player's health between 0 and 100. Hits from tagged objects lower it, and delayed
 * regeneration raises it again. Update handles clamping, the low-health flag and, at zero, the
 * switch from the first-person controller to a ragdoll with its own camera. OnGUI draws the
 * number, one of eight ring styles on the minimap when MinimapCam is active, and a blood overlay
 * that fades in below 30 health.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerHealth : MonoBehaviour {
	
	public int maxHealth = 100;
	public GUIStyle HealthGUI;

	public float rect1;
	public float rect2;
	public float rect3;
	public float rect4;
	public float alpha;
	public int sec = 2;
	public bool alphaON = true;
	public bool activeBlood;
	
	public float timerCount=0;
	public GUIStyle BloodSplat;

	public bool HealthRegeneration=false;
	/// <summary>
	/// Fractional regeneration carried between gains; after each gain it is under one point.
	/// </summary>
	float regenGain;

	public int DamagePerBullet = 10;
	public int DamagePerBomb = 10;

	public GameObject PlayerRagdoll;
	public GameObject RagdollEyeCamera;
	public GameObject FpsRagdollPosition;
	public GameObject FpsController;

	public GUIStyle MinimapHealth1;
	public GUIStyle MinimapHealth2;
	public GUIStyle MinimapHealth3;
	public GUIStyle MinimapHealth4;
	public GUIStyle MinimapHealth5;
	public GUIStyle MinimapHealth6;
	public GUIStyle MinimapHealth7;
	public GUIStyle MinimapHealth8;
	public GameObject MinimapCam;
	public float BorderSizex;
	public float BorderSizey;
	public float BoaderWidth;
	public float BoaderHeight;

	
	
	public virtual void  Start (){
		PlayerRagdoll.active = false;
		RagdollEyeCamera.active = false;
		FpsController.active = true;
	}
	
	public virtual void  Update (){
		BoaderWidth = Screen.width/BorderSizex;
		BoaderHeight = Screen.height/BorderSizey;

		// A new HealthRegen coroutine starts every frame. Once regeneration is on, each one that
		// began below 100 adds its gain ten seconds later, so after the first ten seconds about
		// one gain lands per frame.
		StartCoroutine (HealthRegen());
		// Nothing in this class sets the flag back to false, so regeneration stays on after the
		// first drop below 100.
		if (maxHealth < 100)HealthRegeneration = true;

		// activeBlood follows health every frame: the overlay turns on below 30 and off at 30 or
		// more.
		if (maxHealth <30)	activeBlood = true;	
		else if (maxHealth >=30)activeBlood = false;		
		if (alpha < 0)		alpha =0;	
		if (alpha > 2)		alpha =2;
		
		// While health is at zero this runs every frame, and each time it puts the ragdoll back at
		// the saved first-person position and rotation.
		if (maxHealth <= 0){
			maxHealth = 0;
			PlayerRagdoll.active = true;
			PlayerRagdoll.transform.position = FpsRagdollPosition.transform.position;
			PlayerRagdoll.transform.rotation = FpsRagdollPosition.transform.rotation;
			RagdollEyeCamera.active = true;
			FpsController.active = false;
			
		}
		// The clamp to 100 comes last, so regeneration gains that overshoot are cut back before
		// the next GUI pass.
		if (maxHealth >=100)maxHealth = 100;
	}

	public virtual void  OnGUI (){
		
		if (this.MinimapCam.active == true){
			
			// Eight bands of 12.5 points pick the ring style. For example, 80 is at most 87.5 and
			// above 75, so MinimapHealth2 is drawn. Zero reuses MinimapHealth8.
			if (maxHealth > 87.5f){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				// Uses the same rect formula as the border in MinimapCam, so the ring lines up
				// with it when both use equal BorderSizex and BorderSizey.
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth1);
			}
			
			if (maxHealth <= 87.5f && maxHealth > (75)){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth2);
			}
			
			if (maxHealth <= (75) && maxHealth > 62.5f){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth3);
			}
			
			if (maxHealth <= 62.5f && maxHealth > (50)){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth4);
			}

			
			if (maxHealth <= (50) && maxHealth > 37.5f){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth5);
			}
			
			if (maxHealth <= 37.5f && maxHealth > (25)){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth6);
			}
			
			if (maxHealth <= (25) && maxHealth > 12.5f){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth7);
			}

			
			if (maxHealth <= 12.5f && maxHealth > (0)){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth8);
			}
	
			
			if (maxHealth <= (0)){
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.Label(new Rect(Screen.width/100-BoaderWidth/100,Screen.height - 
				                   Screen.height/4.7f-BoaderHeight/50,BoaderWidth,BoaderHeight),"",MinimapHealth8);
			}
		}
		
		// The health number is drawn at 60% opacity.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.6f);
		GUI.Label (new Rect (30, 30, 100, 30), "    " +maxHealth +"", HealthGUI);
		

	
		if (activeBlood == true && timerCount == 0){
			// OnGUI can run more than once per frame, and each call adds deltaTime/0.05. Alpha
			// therefore climbs at least 20 per second and reaches its cap of 2 within about 0.1
			// seconds.
			if (alphaON == true && activeBlood == true)alpha += Time.deltaTime /0.05f;
				if (alpha < 0){
					alpha =0;
					alphaON = true;
					activeBlood = false;
				}
				if (alpha > 2)alpha =2;
				// Every pass that finds alpha at exactly 2 starts another TimerWait. After sec
				// seconds the first of them clears alphaON and stops further increase.
				if (alpha == 2)StartCoroutine(TimerWait());
		}
	
		if (activeBlood == true){
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			GUI.Label (new Rect (0, 0, Screen.width, Screen.height), "", BloodSplat);
		}
	}

	
	public virtual IEnumerator  TimerWait (){
		yield return new WaitForSeconds (sec);
		alphaON = false;
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
		// Each collision subtracts once per matching tag, and the four bomb-like tags all share
		// DamagePerBomb.
		if(collision.gameObject.tag == "EneBullet" ) maxHealth-=DamagePerBullet;
		if(collision.gameObject.tag == "DeadZone" ) maxHealth-=DamagePerBomb;
		if(collision.gameObject.tag == "BombKiller(Big)" ) maxHealth-=DamagePerBomb;
		if(collision.gameObject.tag == "BombKiller(Small)" ) maxHealth-=DamagePerBomb;
		if(collision.gameObject.tag == "TruckBallExpander" ) maxHealth-=DamagePerBomb;
	}
	
	public virtual IEnumerator  HealthRegen (){
		// The condition is checked only when the coroutine starts, so a gain can still land after
		// health reaches 100; the clamp in Update then cuts it back.
		if (HealthRegeneration == true && maxHealth < 100){
			yield return new WaitForSeconds (10);
			// The part below a whole point is kept for the next gain.
			regenGain += Time.deltaTime /0.02f;
			// With a frame time of 0.03 the gain is 1.5, so health rises by 1 and 0.5 carries
			// over.
			maxHealth = (int)(maxHealth + regenGain);
			regenGain -= (int)regenGain;
		}
	}
}
