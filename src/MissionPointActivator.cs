/*
 * Activates missionPoint once both Ammo and C4 are inactive, then destroys its own object so the
 * check stops.
 */
using UnityEngine;

[System.Serializable]
public class MissionPointActivator : MonoBehaviour
{
	
	public GameObject Ammo;
	public GameObject C4;
	public GameObject missionPoint;
	
		public virtual void Start () {
	}
	
	public virtual void Update () 
	{
		if(!Ammo.active && !C4.active)
		{
		missionPoint.active = true;
		Destroy(this.gameObject);
		}
		
	}

		public virtual void Main () {
	}

}
