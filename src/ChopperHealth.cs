/*
 * Tracks a health pool that drops by set amounts for colliding objects with certain tags and by
 * ApplyDamageTruck, and loads scene index 17 0.3 seconds after the pool reaches zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ChopperHealth : MonoBehaviour {
	
	public GameObject Chopper;
			
	public int maxHealth = 500;
	public int DamagePerBullet = 10;
	public int DamegePerBigBomb = 501;
	public int DamegePerSmallBomb = 200;
	
	public bool ChopperDead;
	
	public virtual void  Start (){
		ChopperDead = false;
	}
	
	public virtual void  Update (){
		if (maxHealth < 0)maxHealth = 0;
		// A new coroutine starts every frame, but each one acts only if ChopperDead was already
		// true when it began. The flag is set two lines below, so loading begins on the frame
		// after health hits zero.
		StartCoroutine (LoadLevelAfterDeath());
		
		if (maxHealth <= 0)ChopperDead = true;
	}

	public virtual void  OnCollisionEnter ( Collision collision  ){
		if(collision.gameObject.tag == "EneBullet" ) maxHealth-=DamagePerBullet;
		// The big-bomb damage default of 501 is more than the default pool of 500, so one hit
		// empties it.
		if(collision.gameObject.tag == "BombKiller(Big)" ) maxHealth-=DamegePerBigBomb;
		if(collision.gameObject.tag == "BombKiller(Small)" ) maxHealth-=DamegePerSmallBomb;
	}
	
	public virtual void  ApplyDamageTruck ( float TruckDamage  ){
		// The cast drops the fraction after subtracting, e.g. 500 - 12.7 gives 487.
		maxHealth = (int)(maxHealth - TruckDamage);
	}
	
	public virtual void  OnGUI (){
	}
	
	public virtual IEnumerator  LoadLevelAfterDeath (){
		if (ChopperDead == true){
			yield return new WaitForSeconds (0.3f);
			Application.LoadLevel (17);
		}
	}
}
