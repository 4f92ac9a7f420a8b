// Stand-in for the game engine (Unity 5): a tiny physics, no physics engine. Rigidbodies move by their velocity
// (and gravity) each fixed step unless kinematic; colliders are axis-aligned boxes in world space (position plus
// scaled centre and size; rotation ignored); overlaps of a collider that has a Rigidbody with any other collider
// send OnTrigger*/OnCollision* messages to both objects' components (OnCollision* needs a non-kinematic body).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic, useGravity = true;
        /// <summary>The force, turned by the body's rotation, changes the velocity now (mass 1).</summary>
        public void AddRelativeForce(Vector3 f, ForceMode mode)
        {
            if (isKinematic) return;
            f = transform.rotation * f;
            velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? f * Time.fixedDeltaTime : f;
        }
        internal void Move(float dt)
        {
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        /// <summary>The Rigidbody on this object or a parent (only a real one, never a placeholder).</summary>
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) foreach (var c in t.gameObject.comps) if (c is Rigidbody rb && !rb.destroyed) return rb; return null; }
        }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        internal void Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, LocalCenter), z = Vector3.Scale(s, LocalSize) * 0.5f;
            z = new Vector3(Math.Abs(z.x), Math.Abs(z.y), Math.Abs(z.z));
            min = c - z; max = c + z;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }
    /// <summary>Taken as the box around the sphere.</summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override Vector3 LocalSize { get { return Vector3.one * (radius * 2); } }
    }

    public struct ContactPoint
    {
        /// <summary>Axis of least penetration, pointing from the other collider towards this one
        /// (a body entering this box through its low-z face gives (0, 0, 1)).</summary>
        public Vector3 normal { get; internal set; }
    }
    public class Collision
    {
        internal Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public ContactPoint[] contacts { get; internal set; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Collider> colliders = new List<Collider>();
        // touching pairs: key -> (a, b, normal for a)
        static Dictionary<long, Tuple<Collider, Collider, Vector3>> touching = new Dictionary<long, Tuple<Collider, Collider, Vector3>>();
        internal static void Added(Component c) { if (c is Rigidbody rb) bodies.Add(rb); else if (c is Collider col) colliders.Add(col); }
        internal static void Removed(Component c) { if (c is Rigidbody rb) bodies.Remove(rb); else if (c is Collider col) colliders.Remove(col); }
        internal static void Clear() { bodies.Clear(); colliders.Clear(); touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }
        static bool Live(Collider c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

        internal static void Step(float dt)
        {
            foreach (var rb in bodies.ToArray()) if (!rb.destroyed && rb.gameObject.activeInHierarchy) rb.Move(dt);
            var live = colliders.FindAll(Live);
            var body = live.ConvertAll(c => c.attachedRigidbody);
            var now = new Dictionary<long, Tuple<Collider, Collider, Vector3>>();
            for (int i = 0; i < live.Count; i++)
            {
                Collider a = live[i];
                Rigidbody ra = body[i];
                if (ra == null) continue;
                for (int j = 0; j < live.Count; j++)
                {
                    Collider b = live[j];
                    Rigidbody rb = body[j];
                    if (a == b || rb == ra || (rb != null && b.id < a.id)) continue;   // a pair of two bodies is seen from the first
                    long key = Math.Min(a.id, b.id) * 1000000007L + Math.Max(a.id, b.id);
                    Vector3 normal;
                    if (Overlap(a, b, out normal) && (a.isTrigger || b.isTrigger || !ra.isKinematic || (rb != null && !rb.isKinematic))) now[key] = Tuple.Create(a, b, normal);
                }
            }
            var before = touching;
            touching = now;
            foreach (var kv in now) Notify(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
            foreach (var kv in before)
                if (!now.ContainsKey(kv.Key) && Live(kv.Value.Item1) && Live(kv.Value.Item2)) Notify(kv.Value, "Exit");
        }

        // Boxes overlap when they overlap on every axis. The normal (for a) is the axis of least penetration
        // depth, pointing from b towards a.
        static bool Overlap(Collider ca, Collider cb, out Vector3 normal)
        {
            Vector3 amin, amax, bmin, bmax;
            ca.Box(out amin, out amax); cb.Box(out bmin, out bmax);
            normal = Vector3.zero;
            float best = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float high = amax[i] - bmin[i], low = bmax[i] - amin[i];
                if (high < 0 || low < 0) return false;
                float d = Math.Min(high, low);
                if (d < best) { best = d; normal = Vector3.zero; normal[i] = low < high ? 1 : -1; }
            }
            return true;
        }

        // To both sides: OnTrigger* (Collider) when either is a trigger, else OnCollision* (Collision).
        static void Notify(Tuple<Collider, Collider, Vector3> p, string phase)
        {
            Collider a = p.Item1, b = p.Item2;
            if (a.isTrigger || b.isTrigger) { Tell(a, "OnTrigger" + phase, b); Tell(b, "OnTrigger" + phase, a); return; }
            Tell(a, "OnCollision" + phase, new Collision { collider = b, contacts = new[] { new ContactPoint { normal = p.Item3 } } });
            Tell(b, "OnCollision" + phase, new Collision { collider = a, contacts = new[] { new ContactPoint { normal = Vector3.zero - p.Item3 } } });
        }
        // The collider's object, and its Rigidbody's object when that is another one.
        static void Tell(Collider to, string message, object arg)
        {
            if (!to || !to.gameObject.activeInHierarchy) return;
            var targets = new List<GameObject> { to.gameObject };
            var rb = to.attachedRigidbody;
            if (rb != null && rb.gameObject != to.gameObject) targets.Add(rb.gameObject);
            foreach (var go in targets)
                foreach (var comp in go.comps.ToArray())
                    if (comp is MonoBehaviour mb && !mb.destroyed && mb.enabled && mb.awoken) EngineHost.Send(mb, message, arg);
        }
    }
}
