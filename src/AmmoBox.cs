/// <summary>
/// Shows the Ammo object at Start and hides it when something tagged RayPoint collides with this
/// object.
/// </summary>
[System.Serializable]
public class AmmoBox : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject Ammo;
    public virtual void Start() => Ammo.active = true;
    public virtual void Update() {
    }
    public virtual void OnCollisionEnter(UnityEngine.Collision collision) {
        if (collision.gameObject.tag == "RayPoint") Ammo.active = false;
    }
}
