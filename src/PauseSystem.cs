/// <summary>
/// A pause menu driven by two flags. Releasing Escape while unpaused hides the system cursor, sets
/// PauseSet and PauseExit and freezes time with timeScale 0. While both flags are set, OnGUI draws
/// a full-screen backdrop, four 300x50 buttons and a cursor image at the mouse. Resume and Controls
/// unfreeze and clear the flags, Restart reloads the current scene, and Exit loads scene index 2.
/// Every button plays ButtonClickSound through this object's AudioSource.
/// </summary>
[System.Serializable]
public class PauseSystem : UnityEngine.MonoBehaviour
{
	public bool PauseSet;
	public bool PauseExit;
	public UnityEngine.GUIStyle PauseTexture;
	public UnityEngine.GUIStyle ControlsTexture;
	public UnityEngine.GUIStyle ResumeButtonTexture;
	public UnityEngine.GUIStyle ExitButtonTexture;
	public UnityEngine.GUIStyle RestartButtonTexture;
	public UnityEngine.GUIStyle ControlsButtonTexture;
	public UnityEngine.AudioClip ButtonClickSound;
	public UnityEngine.AudioClip ButtonRollOverSound;
	public UnityEngine.Texture cursorImage;

	public PauseSystem()
	{
	}

	public virtual void Update()
	{
		// Escape only pauses; the PauseSet check stops a second press from doing anything, so
		// leaving the menu is done with the buttons.
		if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && !this.PauseSet)
		{
			UnityEngine.Screen.showCursor = false;
			this.PauseSet = true;
			this.PauseExit = true;
			UnityEngine.Time.timeScale = 0f;
		}
	}

	public virtual void OnGUI()
	{
		if (this.PauseSet)
		{
			// The label has empty text, so only the PauseTexture background covers the screen.
			UnityEngine.GUI.Label(new UnityEngine.Rect(0f, 0f, UnityEngine.Screen.width, UnityEngine.Screen.height), string.Empty, this.PauseTexture);
		}
		if (this.PauseSet && this.PauseExit)
		{
			// The buttons share x = width/2 - 150, which centres 300 pixels (810 on a 1920
			// screen); their y offsets of -150, -50, +50 and +150 stack them as Resume, Restart,
			// Controls and Exit.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 - 150, 300f, 50f), string.Empty, this.ResumeButtonTexture))
			{
				this.audio.PlayOneShot(this.ButtonClickSound);
				UnityEngine.Time.timeScale = 1f;
				UnityEngine.Screen.showCursor = false;
				this.PauseSet = false;
				this.PauseExit = false;
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 + 150, 300f, 50f), string.Empty, this.ExitButtonTexture))
			{
				this.audio.PlayOneShot(this.ButtonClickSound);
				// timeScale is global and carries into the next scene, so it is set back to 1
				// first or scene 2 would start frozen.
				UnityEngine.Time.timeScale = 1f;
				UnityEngine.Application.LoadLevel(2);
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 - 50, 300f, 50f), string.Empty, this.RestartButtonTexture))
			{
				this.audio.PlayOneShot(this.ButtonClickSound);
				UnityEngine.Time.timeScale = 1f;
				UnityEngine.Screen.showCursor = false;
				// Reloads the current scene, whose index comes from loadedLevel, after time has
				// been unfrozen.
				UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
				this.PauseSet = false;
				this.PauseExit = false;
			}
			// This button does the same as Resume.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 + 50, 300f, 50f), string.Empty, this.ControlsButtonTexture))
			{
				this.audio.PlayOneShot(this.ButtonClickSound);
				UnityEngine.Time.timeScale = 1f;
				UnityEngine.Screen.showCursor = false;
				this.PauseSet = false;
				this.PauseExit = false;
			}
			UnityEngine.Vector3 curPos = UnityEngine.Input.mousePosition;
			// Input.mousePosition counts y from the bottom and GUI from the top, so y is flipped;
			// at height 1080 a mouse y of 1000 draws at 80.
			UnityEngine.Rect pos = new UnityEngine.Rect(curPos.x, UnityEngine.Screen.height - curPos.y, 50, 50);
			UnityEngine.GUI.Label(pos, this.cursorImage);
		}
	}


}
