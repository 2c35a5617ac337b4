/// <summary>
/// Sets up enemy animations and picks run or idle by speed; most settings go to the object found by
/// the name EnemyDeadableEdit, while EnemyShoot and Stop use this object's own animation.
/// </summary>
[System.Serializable]
public class EnemyAnimationController : UnityEngine.MonoBehaviour {
    public float minimumRunSpeed;
    public EnemyAnimationController() => minimumRunSpeed = 1f;
    public virtual void Start() {
        UnityEngine.GameObject.Find("EnemyDeadableEdit").animation.wrapMode = UnityEngine.WrapMode.Loop;
        animation["EnemyShoot"].wrapMode = UnityEngine.WrapMode.Once;
        UnityEngine.GameObject.Find("EnemyDeadableEdit").animation["EnemyIdle"].layer = -1;
        UnityEngine.GameObject.Find("EnemyDeadableEdit").animation["EnemyWalk"].layer = -1;
        UnityEngine.GameObject.Find("EnemyDeadableEdit").animation["EnemyRun"].layer = -1;
        animation.Stop();
    }
    public virtual void SetSpeed(float speed) {
        // Only speeds above minimumRunSpeed run; with the default 1, speed 1 idles and 1.5 runs.
        if (!(speed <= minimumRunSpeed)) UnityEngine.GameObject.Find("EnemyDeadableEdit").animation.CrossFade("EnemyRun"); else UnityEngine.GameObject.Find("EnemyDeadableEdit").animation.CrossFade("EnemyIdle");
    }
}
