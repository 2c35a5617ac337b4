/*
 * Keeps missionPoint hidden from Start until MissionPointPrev, Ammo and C4 are all inactive, then
 * activates it and destroys this object, so mission points open in sequence.
 */
using UnityEngine;

[System.Serializable]
public class PreviousMissionPointActivator : MonoBehaviour
{
	
	public GameObject Ammo;
	public GameObject C4;
	public GameObject missionPoint;
	public GameObject MissionPointPrev;
	
		public virtual void Start () 
	{
		missionPoint.active = false;
	}
	
	public virtual void Update () 
	{
		if(!MissionPointPrev.active && !Ammo.active && !C4.active)
		{
		missionPoint.active = true;
		Destroy(this.gameObject);
		}
		
	}

		public virtual void Main () {
	}

}
