/// <summary>
/// Each OnGUI pass finds every object tagged MissionPointer, measures its distance from the camera
/// on this GameObject, and draws that distance in "m" at the pointer's screen position using
/// MPTexture.
/// </summary>
[System.Serializable]
public class missionPoints2 : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUIStyle MPTexture;
	public UnityEngine.Vector3 screenPos;
	public string distanceSTR;
	public float distance;
	public int distanceInt;

	public missionPoints2()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnGUI()
	{
		UnityEngine.GameObject[] pointers = UnityEngine.GameObject.FindGameObjectsWithTag("MissionPointer");
		for (int i = 0; i < pointers.Length; i++)
		{
			distance = UnityEngine.Vector3.Distance(pointers[i].transform.position, this.camera.transform.position);
			// For example, 30 units gives 30/1.2 = 25, shown as "25m".
			distance = UnityEngine.Mathf.Round(distance / 1.2f);
			distanceSTR = distance.ToString();
			screenPos = this.camera.WorldToScreenPoint(pointers[i].transform.position);
			// A negative z means the pointer is behind the camera, so it gets no label.
			if (!(screenPos.z < 0))
			{
				UnityEngine.Color c = UnityEngine.GUI.color;
				c.a = 1;
				UnityEngine.GUI.color = c;
				// Screen y runs up and GUI y runs down, so y is flipped; the 20x20 rect is centred
				// on the point.
				UnityEngine.GUI.Label(new UnityEngine.Rect(screenPos.x - 10, UnityEngine.Screen.height - screenPos.y - 10, 20, 20), distanceSTR + "m", MPTexture);
			}
		}
	}


}
