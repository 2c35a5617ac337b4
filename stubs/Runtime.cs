// A stand-in for the Unity engine, not the engine: input, time, screen, levels, saved values, the
// log, GUI drawing and coroutine waits (see shared/engine.md and README.md).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { B, F, G, K, L, M, R, T, V, Space, Escape, PageUp, PageDown, Alpha1, Alpha2, Alpha3 }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Keys and mouse buttons are held and let go by the host between frames.</summary>
    public static class Input
    {
        // Keys by their KeyCode, mouse buttons as -1 - button.
        static readonly HashSet<int> held = new HashSet<int>();
        static HashSet<int> downs = new HashSet<int>(), ups = new HashSet<int>();
        static HashSet<int> frameDowns = new HashSet<int>(), frameUps = new HashSet<int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains((int)key);
        public static bool GetKeyDown(KeyCode key) => frameDowns.Contains((int)key);
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(KeyCode key) => frameUps.Contains((int)key);
        public static bool GetMouseButton(int button) => held.Contains(-1 - button);
        public static bool GetMouseButtonDown(int button) => frameDowns.Contains(-1 - button);
        public static bool GetMouseButtonUp(int button) => frameUps.Contains(-1 - button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        public static void Hold(KeyCode key) => Press((int)key);
        public static void LetGo(KeyCode key) => Release((int)key);
        public static void HoldButton(int button) => Press(-1 - button);
        public static void LetGoButton(int button) => Release(-1 - button);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        static void Press(int code) { if (held.Add(code)) downs.Add(code); }
        static void Release(int code) { if (held.Remove(code)) ups.Add(code); }

        internal static void Next()
        {
            (frameDowns, downs) = (downs, new HashSet<int>());
            (frameUps, ups) = (ups, new HashSet<int>());
        }

        internal static void Clear()
        {
            held.Clear(); downs.Clear(); ups.Clear(); frameDowns.Clear(); frameUps.Clear(); axes.Clear();
            mousePosition = new Vector3();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable in this stub, unlike Unity, where the screen size can only be read.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static bool showCursor { get; set; } = true;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // Scenes are not written, so nothing else is loaded.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Host.Loaded.Add(index);
            Console.WriteLine($"[level] {index} loaded");
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory here, unlike Unity, which writes saved values to disk so they
        /// outlast the run.
        /// </summary>
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static float GetFloat(string key) => values.TryGetValue(key, out float v) ? v : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which shows the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class GUI
    {
        public static Color color { get; set; } = new Color(1, 1, 1, 1);

        public static void Label(Rect position, string text, GUIStyle style) => Host.Drawn.Add(new Drawing(position, text, null, style, color.a));
        public static void Label(Rect position, Texture image) => DrawTexture(position, image);
        public static void DrawTexture(Rect position, Texture image) => Host.Drawn.Add(new Drawing(position, null, image, null, color.a));

        // True in the layout pass of the frame the left button goes down inside the rect (GUI y runs
        // down from the top), so a click is taken once.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Label(position, text, style);
            // This stub reports the press; Unity reports a button click when the mouse is released
            // over the button.
            return Host.layout && Input.GetMouseButtonDown(0) && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        }
    }
}
