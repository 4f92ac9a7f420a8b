// Stand-in for the game engine (Unity 5): a tiny physics, no physics engine. Rigidbodies move by their velocity
// (and gravity) each fixed step unless kinematic; colliders are axis-aligned boxes in world space; overlaps of a
// collider with a Rigidbody against any other collider send OnTrigger*/OnCollision* to both objects' components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
    public enum CollisionDetectionMode { Discrete = 0, Continuous = 1, ContinuousDynamic = 2 }
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }
        public Vector3 size { get { return extents * 2; } set { extents = value * 0.5f; } }
        public Vector3 min { get { return center - extents; } }
        public Vector3 max { get { return center + extents; } }
        public bool Contains(Vector3 p) { var a = min; var b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
        public bool Intersects(Bounds o) { var a = min; var b = max; var c = o.min; var d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
        public void Encapsulate(Vector3 p) { var a = Vector3.Min(min, p); var b = Vector3.Max(max, p); center = (a + b) * 0.5f; extents = (b - a) * 0.5f; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass;
        public bool isKinematic, useGravity = true, detectCollisions = true, freezeRotation;
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f, sleepThreshold = 0.005f;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
        bool sleeping;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { sleeping = false; }
        public bool IsSleeping() { return sleeping; }
        Vector3 Change(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return f / mass * Time.fixedDeltaTime;
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }
        public void AddForce(Vector3 f) { AddForce(f, ForceMode.Force); }
        public void AddForce(Vector3 f, ForceMode mode) { if (!isKinematic) { velocity += Change(f, mode); sleeping = false; } }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }
        public void AddRelativeForce(Vector3 f) { AddForce(transform.rotation * f); }
        public void AddRelativeForce(Vector3 f, ForceMode mode) { AddForce(transform.rotation * f, mode); }
        public void AddTorque(Vector3 t) { AddTorque(t, ForceMode.Force); }
        public void AddTorque(Vector3 t, ForceMode mode) { if (!isKinematic) angularVelocity += Change(t, mode); }
        public void AddRelativeTorque(Vector3 t) { AddTorque(transform.rotation * t); }
        public void AddRelativeTorque(Vector3 t, ForceMode mode) { AddTorque(transform.rotation * t, mode); }
        public void AddForceAtPosition(Vector3 f, Vector3 p) { AddForce(f); }
        public void AddForceAtPosition(Vector3 f, Vector3 p, ForceMode mode) { AddForce(f, mode); }
        public void AddExplosionForce(float force, Vector3 p, float radius) { }

        internal void Move(float dt)
        {
            if (isKinematic || sleeping) return;
            if (useGravity) velocity += Physics.gravity * dt;
            if (drag > 0) velocity *= Math.Max(0f, 1f - drag * dt);
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 1e-12f && !freezeRotation && (constraints & RigidbodyConstraints.FreezeRotation) != RigidbodyConstraints.FreezeRotation)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
        }
    }

    public class PhysicMaterial : Object { public float bounciness, dynamicFriction = 0.6f, staticFriction = 0.6f; }
    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public PhysicMaterial material, sharedMaterial;
        /// <summary>The Rigidbody on this object or a parent (only a real one, never a placeholder).</summary>
        public Rigidbody attachedRigidbody
        {
            get { for (var t = transform; t != null; t = t.parent) foreach (var c in t.gameObject.comps) if (c is Rigidbody rb && !rb.destroyed) return rb; return null; }
        }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        /// <summary>World-space axis-aligned box: position + scaled center, scaled size (rotation ignored).</summary>
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale; var z = Vector3.Scale(s, LocalSize);
                return new Bounds(transform.position + Vector3.Scale(s, LocalCenter), new Vector3(Math.Abs(z.x), Math.Abs(z.y), Math.Abs(z.z)));
            }
        }
        public Vector3 ClosestPoint(Vector3 p) { var b = bounds; return Vector3.Max(b.min, Vector3.Min(b.max, p)); }
        public Vector3 ClosestPointOnBounds(Vector3 p) { return ClosestPoint(p); }
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }
    public class SphereCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return Vector3.one * (radius * 2); } }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center; public float radius = 0.5f, height = 2f; public int direction = 1;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { var v = Vector3.one * (radius * 2); v[direction] = Math.Max(height, radius * 2); return v; } }
    }
    public class MeshCollider : Collider { public bool convex; public Mesh sharedMesh; }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        /// <summary>Axis of least overlap, pointing from the other collider towards this one.</summary>
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
        public float separation { get; internal set; }
    }
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
        public Vector3 impulse { get { return Vector3.zero; } }
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider?.transform; } }
        public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Collider> colliders = new List<Collider>();
        static Dictionary<long, Collision> touching = new Dictionary<long, Collision>();
        internal static void Added(Component c) { if (c is Rigidbody rb) bodies.Add(rb); else if (c is Collider col) colliders.Add(col); }
        internal static void Removed(Component c) { if (c is Rigidbody rb) bodies.Remove(rb); else if (c is Collider col) colliders.Remove(col); }
        internal static void Clear() { bodies.Clear(); colliders.Clear(); touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }
        static bool Live(Collider c) { return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy; }

        internal static void Step(float dt)
        {
            foreach (var rb in bodies.ToArray()) if (!rb.destroyed && rb.gameObject.activeInHierarchy) rb.Move(dt);
            var live = colliders.FindAll(Live);
            var now = new Dictionary<long, Collision>();
            foreach (var a in live)
            {
                var ra = a.attachedRigidbody;
                if (ra == null || !ra.detectCollisions) continue;
                foreach (var b in live)
                {
                    if (a == b) continue;
                    var rb = b.attachedRigidbody;
                    if (rb == ra) continue;
                    if (rb != null && b.id < a.id && rb.detectCollisions) continue;   // pair already seen from b
                    long key = Math.Min(a.id, b.id) * 1000000007L + Math.Max(a.id, b.id);
                    if (now.ContainsKey(key)) continue;
                    Vector3 normal;
                    if (Overlap(a.bounds, b.bounds, out normal)) now[key] = new Collision { collider = b, rigidbody = rb, relativeVelocity = ra.velocity - (rb != null ? rb.velocity : Vector3.zero), contacts = new[] { new ContactPoint { normal = normal, thisCollider = a, otherCollider = b, point = a.ClosestPoint(b.bounds.center) } } };
                }
            }
            var before = touching;
            touching = now;
            foreach (var kv in now)
                Notify(kv.Value, before.ContainsKey(kv.Key) ? "Stay" : "Enter");
            foreach (var kv in before)
                if (!now.ContainsKey(kv.Key)) { var c = kv.Value; if (c.contacts[0].thisCollider && c.collider && Live(c.contacts[0].thisCollider) && Live(c.collider)) Notify(c, "Exit"); }
        }

        // Sends the message to both sides: "this" collider a (normal from b to a), and b (normal reversed).
        static void Notify(Collision c, string phase)
        {
            Collider a = c.contacts[0].thisCollider, b = c.collider;
            bool trigger = a.isTrigger || b.isTrigger;
            if (trigger) { Tell(a, "OnTrigger" + phase, b); Tell(b, "OnTrigger" + phase, a); return; }
            Tell(a, "OnCollision" + phase, c);
            var p = c.contacts[0];
            Tell(b, "OnCollision" + phase, new Collision { collider = a, rigidbody = a.attachedRigidbody, relativeVelocity = -c.relativeVelocity, contacts = new[] { new ContactPoint { normal = -p.normal, thisCollider = b, otherCollider = a, point = p.point } } });
        }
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
        // Boxes overlap when they overlap on every axis. The normal (for a) is the axis of least penetration depth,
        // pointing from b towards a: b entering a's low-z face gives (0,0,1).
        static bool Overlap(Bounds a, Bounds b, out Vector3 normal)
        {
            normal = Vector3.zero;
            float best = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float high = a.max[i] - b.min[i], low = b.max[i] - a.min[i];
                if (high < 0 || low < 0) return false;
                float d = Math.Min(high, low);
                if (d < best) { best = d; normal = Vector3.zero; normal[i] = low < high ? 1 : -1; }
            }
            return true;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default(RaycastHit); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = default(RaycastHit); return false; }
        public static void IgnoreCollision(Collider a, Collider b) { }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }
        public static Collider[] OverlapSphere(Vector3 p, float r)
        {
            var box = new Bounds(p, Vector3.one * (2 * r));
            return colliders.FindAll(c => Live(c) && c.bounds.Intersects(box)).ToArray();
        }
    }
}
