/*
 * On start, stops physics collisions between the colliders attached to the two assigned
 * transforms.
 */
using UnityEngine;

[System.Serializable]
public class IgnoreCollision : MonoBehaviour {
	
	public Transform collider1;
	public Transform collider2;
	
	public virtual void  Update (){}

	public virtual void  Start (){
		Physics.IgnoreCollision(collider1.collider, collider2.collider);
	}
}
