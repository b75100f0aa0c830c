// Stand-in for Unity's physics (not the real engine): sphere colliders, raycasts, rigidbodies moved by velocity, trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // World-space bounding sphere; the base collider has no volume.
        internal virtual bool GetSphere(out Vector3 center, out float radius)
        {
            center = transform.position;
            radius = 0f;
            return false;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public Vector3 center { get; set; } = Vector3.zero;

        internal override bool GetSphere(out Vector3 c, out float r)
        {
            c = transform.TransformPoint(center);
            Vector3 s = transform.lossyScale;
            r = radius * MathF.Max(MathF.Abs(s.x), MathF.Max(MathF.Abs(s.y), MathF.Abs(s.z)));
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; } = Vector3.zero;
        public float mass { get; set; } = 1f;

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        public void AddForce(Vector3 force, ForceMode mode)
        {
            float m = mass > 0f ? mass : 1f;
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / m); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / m; break;
                default: velocity += force; break;
            }
        }
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Transform transform => collider == null ? null : collider.transform;
        public Rigidbody rigidbody => collider == null ? null : collider.attachedRigidbody;
    }

    public static class Physics
    {
        private sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            // Order-insensitive, by reference (a destroyed collider is == null but still its own key).
            public bool Equals((Collider, Collider) a, (Collider, Collider) b) =>
                (ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2))
                || (ReferenceEquals(a.Item1, b.Item2) && ReferenceEquals(a.Item2, b.Item1));
            public int GetHashCode((Collider, Collider) p) =>
                RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
        }

        private static HashSet<(Collider, Collider)> s_Triggers = new HashSet<(Collider, Collider)>(new PairComparer());

        private static bool Live(Collider c) => c != null && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy;

        private static List<Collider> LiveColliders()
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (Live(c)) list.Add(c);
            }
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool found = false;
            Vector3 o = ray.origin, d = ray.direction;
            // Every live collider that has a sphere is tested, and only sphere colliders can be
            // hit. There are no layers here, unlike Unity, whose default mask skips the Ignore
            // Raycast layer.
            foreach (Collider c in LiveColliders())
            {
                if (!c.GetSphere(out Vector3 center, out float r)) continue;
                Vector3 oc = o - center;
                float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
                if (cc <= 0f) continue; // starts inside: no hit, as in Unity
                float disc = b * b - cc;
                if (disc < 0f) continue;
                float t = -b - MathF.Sqrt(disc);
                if (t < 0f || t > maxDistance || (found && t >= hitInfo.distance)) continue;
                Vector3 p = o + d * t;
                hitInfo = new RaycastHit { collider = c, point = p, normal = (p - center).normalized, distance = t };
                found = true;
            }
            return found;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            if (!a.GetSphere(out Vector3 ca, out float ra) || !b.GetSphere(out Vector3 cb, out float rb)) return false;
            return (ca - cb).sqrMagnitude < (ra + rb) * (ra + rb);
        }

        // Called by the frame loop once per frame, right after FixedUpdate.
        internal static void Step()
        {
            // Bodies move by velocity times Time.deltaTime once per frame, with no gravity and no
            // collision response. Unity instead steps at the fixed timestep, applies gravity when
            // useGravity is on (its default) and pushes solid bodies apart.
            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (rb != null) rb.transform.position += rb.velocity * Time.deltaTime;
            }

            List<Collider> cols = LiveColliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(new PairComparer());
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            List<(Collider, Collider)> touching = new List<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
            {
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (ReferenceEquals(a.gameObject, b.gameObject) || !Overlap(a, b)) continue;
                    // A trigger pair counts here even when neither collider has a Rigidbody,
                    // unlike Unity, which sends trigger messages only when one of the two has one.
                    if (a.isTrigger || b.isTrigger)
                    {
                        now.Add((a, b));
                        if (!s_Triggers.Contains((a, b))) entered.Add((a, b));
                    }
                    else if (a.attachedRigidbody != null || b.attachedRigidbody != null)
                    {
                        touching.Add((a, b));
                    }
                }
            }

            List<(Collider, Collider)> exited = new List<(Collider, Collider)>();
            foreach ((Collider a, Collider b) in s_Triggers)
            {
                // Pairs whose object was destroyed or deactivated are dropped without a message.
                if (!now.Contains((a, b)) && Live(a) && Live(b)) exited.Add((a, b));
            }
            s_Triggers = now;

            // Only OnTriggerEnter, OnTriggerExit and OnCollisionStay are ever sent; Unity also
            // sends OnTriggerStay, OnCollisionEnter and OnCollisionExit.
            foreach ((Collider a, Collider b) in entered) SendPair("OnTriggerEnter", a, b, b, a);
            foreach ((Collider a, Collider b) in exited) SendPair("OnTriggerExit", a, b, b, a);
            foreach ((Collider a, Collider b) in touching) SendPair("OnCollisionStay", a, b, new Collision(b), new Collision(a));
        }

        private static void SendPair(string message, Collider a, Collider b, object toA, object toB)
        {
            if (a != null && a.gameObject.activeInHierarchy) a.gameObject.SendMessage(message, toA);
            if (b != null && b.gameObject.activeInHierarchy) b.gameObject.SendMessage(message, toB);
        }
    }
}
