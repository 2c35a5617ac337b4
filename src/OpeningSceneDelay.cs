/// <summary>
/// Once Main runs, Invoke calls Load after delay seconds (3 by default), which loads scene index 1.
/// </summary>
[System.Serializable]
public class OpeningSceneDelay : UnityEngine.MonoBehaviour
{
	public int delay;

	public OpeningSceneDelay()
	{
		this.delay = 3;
	}

	public virtual void Update()
	{
	}

	public virtual void Load()
	{
		UnityEngine.Application.LoadLevel(1);
	}

	public virtual void Main()
	{
		this.Invoke("Load", this.delay);
	}


}
