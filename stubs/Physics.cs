// A stand-in for the Unity engine, not the engine: colliders are plain boxes around their object's
// position, and bodies move by their velocity (see shared/engine.md and README.md).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger { get; set; }
        /// <summary>The box's size (a host setting).</summary>
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.rigidbody) return t.rigidbody;
                return null;
            }
        }

        internal Vector3 Closest(Vector3 p)
        {
            Vector3 c = transform.position, h = size * 0.5f;
            return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
        }

        // The outward normal of the face nearest to p.
        internal Vector3 Normal(Vector3 p)
        {
            Vector3 d = p - transform.position;
            int axis = 0;
            for (int i = 1; i < 3; i++) if (MathF.Abs(d[i] / size[i]) > MathF.Abs(d[axis] / size[axis])) axis = i;
            float sign = d[axis] < 0 ? -1 : 1;
            return new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
        }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public GameObject gameObject { get; }
        public ContactPoint[] contacts { get; }

        // The contact lies on the other collider's surface, nearest to the receiver.
        internal Collision(Collider other, Vector3 receiver)
        {
            gameObject = other.gameObject;
            Vector3 point = other.Closest(receiver);
            contacts = new[] { new ContactPoint { point = point, normal = other.Normal(receiver) } };
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; }
        public Vector3 moveDirection { get; }

        public ControllerColliderHit(Collider collider, Vector3 moveDirection)
        {
            this.collider = collider;
            this.moveDirection = moveDirection;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody => collider.attachedRigidbody;
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Host.Frame adds no gravity to this velocity, unlike a Unity Rigidbody, which uses
        /// gravity by default.
        /// </summary>
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }

        // One physics step of 0.02 s, on a mass of 1.
        public void AddForce(Vector3 force) => velocity = velocity + force * 0.02f;
        /// <summary>
        /// Adds only the force, while Unity's AddForceAtPosition also adds the torque that comes
        /// from the point being off the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForce(force);

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            Vector3 away = position - explosionPosition;
            if (away.magnitude > explosionRadius) return;
            AddForce((away.magnitude > 0 ? away.normalized : Vector3.up) * (explosionForce * (1 - away.magnitude / explosionRadius)));
        }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders() => Host.Live<Collider>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = distance;
            foreach (Collider c in Colliders())
            {
                Vector3 low = c.transform.position - c.size * 0.5f, high = c.transform.position + c.size * 0.5f;
                float enter = 0, exit = float.MaxValue;
                bool inside = true;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    inside &= origin[i] > low[i] && origin[i] < high[i];
                    if (MathF.Abs(d[i]) < 1e-9f)
                    {
                        if (origin[i] < low[i] || origin[i] > high[i]) exit = -1;
                        continue;
                    }
                    float t1 = (low[i] - origin[i]) / d[i], t2 = (high[i] - origin[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                // A ray that starts inside a box does not hit it.
                if (inside || enter > exit || enter > nearest) continue;
                nearest = enter;
                Vector3 point = origin + d * enter;
                hitInfo = new RaycastHit { collider = c, point = point, normal = c.Normal(point) };
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => Vector3.Distance(c.Closest(position), position) <= radius).ToArray();

        public static void IgnoreCollision(Collider collider1, Collider collider2) => Host.ignored.Add((collider1, collider2));
    }
}
