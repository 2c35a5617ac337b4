/*
 * Swaps a ghost for its killer once the player enters the trigger. OnTriggerEnter records a
 * Player-tagged collider, and DeathScene, run from Update, then destroys TreeGhost and enables
 * TreeGhostKiller and its audio, which Start hid and muted.
 */
using UnityEngine;

[System.Serializable]
public class TreeGhostRemover : MonoBehaviour
{
	
	public bool TriggerEntered;
	
	public GameObject TreeGhost;
	public GameObject TreeGhostKiller;
	
	
		public virtual void Start () 
	{
		TriggerEntered = false;
		
		TreeGhostKiller.active = false;
		TreeGhostKiller.audio.enabled = false;
	}
	
	public virtual void Update () 
	{
		this.DeathScene();
	}
	
	public virtual void OnTriggerEnter (Collider Col) 
	{
		if(Col.gameObject.tag == "Player")
		TriggerEntered = true;
	}
	
	public virtual void DeathScene () 
	{
		if(TriggerEntered == true)
		{
			Destroy(TreeGhost);
			TreeGhostKiller.active = true;
			TreeGhostKiller.audio.enabled = true;
		}
	}
		public virtual void Main () {
	}

}
