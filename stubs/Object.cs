// A stand-in for the Unity engine, not the engine: objects, components and the transform tree,
// written from what the scripts in src/ call (see shared/engine.md and README.md).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object equals null and is false, as in the engine.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (a || b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj) Host.destroys.Add(obj);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Host.Copy(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (original is GameObject) return copy;
            return copy.components[source.components.IndexOf((Component)original)];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, prefab;
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool active
        {
            get => self;
            set { self = value; if (!value) Host.EndRoutines(); }
        }

        // Active here and in every parent, in the scene (not a prefab), and not destroyed.
        internal bool live => this && self && (transform.parent is null ? !prefab : transform.parent.gameObject.live);

        public Transform transform => (Transform)components[0];
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();
        public Collider collider => GetComponent<Collider>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) =>
            Host.Send(this, methodName, value, options, false);

        /// <summary>
        /// Compares whole names only, while Unity's GameObject.Find also takes a path such as
        /// "a/b".
        /// </summary>
        public static GameObject Find(string name) => Host.Scene().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that no one defined gives an empty array here, where Unity throws; the tag setter
        /// likewise accepts any string.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Scene().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool active { get => gameObject.active; set => gameObject.active = value; }
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public Camera camera => gameObject.camera;
        public Collider collider => gameObject.collider;
        public Rigidbody rigidbody => gameObject.rigidbody;
        internal bool live => this && gameObject.live;

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) =>
            Host.Send(gameObject, methodName, value, options, true);

        internal Component Copy(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.Copied();
            return copy;
        }

        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Host.Frame never reads this flag, so a disabled behaviour here still gets Update and
        /// OnGUI, unlike in Unity.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal int stage; // 0 new, 1 Main called, 2 Start called

        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });

        public void Invoke(string methodName, float time) =>
            Host.routines.Add(new Host.Routine { owner = this, invoke = methodName, at = Host.time + time, frame = Host.frame + 1 });

        internal override void Copied() => stage = 0;
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 localPosition;
        Quaternion local = Quaternion.identity;
        internal Transform up;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => up is null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up is null ? value : up.rotation.Inverse() * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up is null ? local : up.rotation * local;
            set => local = up is null ? value : up.rotation.Inverse() * value;
        }

        public Quaternion localRotation { get => local; set => local = value; }

        public Transform parent
        {
            get => up;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        /// <summary>
        /// Matches one direct child by name, while Unity's Transform.Find also follows paths such
        /// as "a/b".
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        internal override void Copied()
        {
            up = null;
            children = new List<Transform>();
        }
    }
}
