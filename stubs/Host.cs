// A stand-in for the Unity engine, not the engine: the frame loop, messages, coroutines and the
// members a host uses to build a scene, play it and read what it showed (see shared/engine.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>What one OnGUI call drew: its rect, text or texture, style and GUI.color's alpha.</summary>
    public record Drawing(Rect rect, string text, Texture texture, GUIStyle style, float alpha);

    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string invoke;
            public double at;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<MovieTexture> movies = new List<MovieTexture>();
        internal static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        internal static double time;
        internal static int frame;
        internal static bool layout;

        /// <summary>What the last repaint pass of OnGUI drew.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        /// <summary>The names of the sound clips played, in order.</summary>
        public static readonly List<string> Played = new List<string>();
        /// <summary>The levels loaded, in order.</summary>
        public static readonly List<int> Loaded = new List<int>();

        /// <summary>Empties the world: objects, timers, input, what was drawn, played and loaded.</summary>
        public static void Reset()
        {
            objects.Clear(); routines.Clear(); destroys.Clear(); movies.Clear(); ignored.Clear();
            Drawn.Clear(); Played.Clear(); Loaded.Clear();
            time = 0; frame = 0;
            Time.timeScale = 1; Time.deltaTime = 0;
            Input.Clear();
            Screen.width = 1920; Screen.height = 1080; Screen.showCursor = true;
            GUI.color = new Color(1, 1, 1, 1);
            Application.loadedLevel = 0;
        }

        /// <summary>Plays one frame of the given length in seconds.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Input.Next();
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MovieTexture movie in movies) movie.Advance(seconds);
            foreach (Rigidbody body in Live<Rigidbody>())
                if (!body.isKinematic) body.position = body.position + body.velocity * Time.deltaTime;
            List<MonoBehaviour> fresh = Live<MonoBehaviour>().Where(b => b.stage < 2).ToList();
            foreach (MonoBehaviour b in fresh) if (b.live && b.stage == 0) { b.stage = 1; Deliver(b, "Main", null); }
            foreach (MonoBehaviour b in fresh) if (b.live && b.stage == 1) { b.stage = 2; Deliver(b, "Start", null); }
            foreach (MonoBehaviour b in Live<MonoBehaviour>()) if (b.live && b.stage == 2) Deliver(b, "Update", null);
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r) || frame < r.frame || time + 1e-5 < r.at) continue;
                if (r.invoke == null) Step(r);
                else { routines.Remove(r); Deliver(r.owner, r.invoke, null); }
            }
            // OnGUI once for each GUI event: a layout pass, then a repaint pass, whose drawing is kept.
            foreach (bool pass in new[] { true, false })
            {
                layout = pass;
                Drawn.Clear();
                foreach (MonoBehaviour b in Live<MonoBehaviour>()) if (b.live && b.stage == 2) Deliver(b, "OnGUI", null);
            }
            foreach (Object o in destroys.ToList())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroys.Clear();
            EndRoutines();
        }

        /// <summary>Keeps an object out of the scene: it gets no calls and is not found; Instantiate copies it.</summary>
        public static void Prefab(GameObject original) => original.prefab = true;

        /// <summary>Two objects touched: OnTriggerEnter where either collider is a trigger, else OnCollisionEnter.</summary>
        public static void Touch(GameObject a, GameObject b) => Contact(a, b, "Enter");

        /// <summary>Two objects parted: OnTriggerExit where either collider is a trigger.</summary>
        public static void Part(GameObject a, GameObject b) => Contact(a, b, "Exit");

        static void Contact(GameObject a, GameObject b, string phase)
        {
            Collider ca = a.collider, cb = b.collider;
            if (ignored.Contains((ca, cb)) || ignored.Contains((cb, ca))) return;
            bool trigger = ca.isTrigger || cb.isTrigger;
            Send(a, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? cb : (object)new Collision(cb, a.transform.position), SendMessageOptions.DontRequireReceiver, false);
            Send(b, (trigger ? "OnTrigger" : "OnCollision") + phase, trigger ? ca : (object)new Collision(ca, b.transform.position), SendMessageOptions.DontRequireReceiver, false);
        }

        internal static IEnumerable<GameObject> Scene() => objects.Where(g => g.live).ToList();

        internal static IEnumerable<T> Live<T>() where T : Component =>
            Scene().SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void Send(GameObject target, string name, object value, SendMessageOptions options, bool upwards)
        {
            bool received = false;
            for (GameObject g = target; g != null; g = upwards ? g.transform.parent?.gameObject : null)
                if (g.live)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                        received |= Deliver(b, name, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Console.WriteLine($"[error] {name} has no receiver on {target.name}");
        }

        static readonly Dictionary<(Type, string), MethodInfo> handlers = new Dictionary<(Type, string), MethodInfo>();

        // Calls a method by name, public or not, with or without its parameter; one that returns
        // IEnumerator runs as a coroutine. An exception is printed, and the frame goes on.
        internal static bool Deliver(MonoBehaviour b, string name, object value)
        {
            if (!handlers.TryGetValue((b.GetType(), name), out MethodInfo method))
                handlers[(b.GetType(), name)] = method = b.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
            if (method == null) return false;
            try
            {
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = parameters.Length == 0 ? null : new[] { Convert(value, parameters[0].ParameterType) };
                if (method.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Print(b, name, e);
            }
            return true;
        }

        static object Convert(object value, Type type) =>
            value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);

        static void Print(MonoBehaviour b, string name, Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine($"[error] {b.GetType().Name}.{name}: {e.GetType().Name}: {e.Message}");
        }

        // Runs a coroutine to its next yield: WaitForSeconds waits game time, anything else a frame.
        internal static void Step(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Print(r.owner, "coroutine", e);
                return;
            }
            r.frame = frame + 1;
            r.at = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            routines.Add(r);
        }

        internal static void EndRoutines() => routines.RemoveAll(r => !r.owner.live);

        static void Remove(GameObject g)
        {
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.transform.parent = null;
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            objects.Remove(g);
        }

        internal static GameObject Copy(GameObject source, Transform parent)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, self = source.self };
            copy.components.Clear();
            foreach (Component c in source.components) copy.components.Add(c.Copy(copy));
            if (parent != null) { copy.transform.up = parent; parent.children.Add(copy.transform); }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }
}
