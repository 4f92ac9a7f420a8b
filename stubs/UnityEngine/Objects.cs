// Stand-in for the game engine (Unity 5): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform,
// the attributes the scripts use and the coroutine yield types.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World = 0, Self = 1 }

    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal void NewId() { id = ++lastId; }
        internal bool destroyed;
        string objName = "";
        public virtual string name { get { return objName; } set { objName = value ?? ""; } }
        internal Object CopyAsset() { var o = (Object)MemberwiseClone(); o.id = ++lastId; o.destroyed = false; o.AfterCopy(); return o; }
        internal virtual void AfterCopy() { }

        // A destroyed object, and a component made with `new` (no GameObject), compare equal to null, as in the engine.
        internal virtual bool Alive { get { return !destroyed; } }
        static bool IsNull(Object o) { return (object)o == null || !o.Alive; }
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o == null ? IsNull(this) : o is Object ob && this == ob; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>At the end of the frame.</summary>
        public static void Destroy(Object obj) { if ((object)obj != null) EngineHost.ScheduleDestroy(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        /// <summary>A copy of the object with its children and components (named "X(Clone)"), under parent (local values kept).</summary>
        public static Object Instantiate(Object original, Transform parent) { return EngineHost.Clone(original, parent, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        /// <summary>As above, placed at the world position and rotation given.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)EngineHost.Clone(original, parent, position, rotation); }
        /// <summary>The first component of type T on an active object.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineHost.AllObjects())
                if (go.activeInHierarchy) foreach (var c in go.comps) if (c is T t && !c.destroyed) return t;
            return null;
        }
    }

    public class Component : Object
    {
        GameObject owner;
        internal bool awoken, started, enabledState;
        internal override bool Alive { get { return !destroyed && owner != null; } }
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner?.transform; } }
        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public bool CompareTag(string t) { return owner.tag == t; }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        /// <summary>A disabled script gets no Update; OnEnable/OnDisable run when it changes on an active object.</summary>
        public bool enabled { get { return on; } set { if (on == value) return; on = value; EngineHost.EnabledChanged(this); } }
        public bool isActiveAndEnabled { get { return on && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines = new List<Coroutine>();
        /// <summary>Runs the routine now up to its first yield; the engine resumes it (see EngineHost.Frame).</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine); }
        /// <summary>Stops this component's coroutines only (one running now ends at its next yield).</summary>
        public void StopAllCoroutines() { foreach (var c in routines.ToArray()) EngineHost.StopRoutine(c); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true, keep, asset;
        string objTag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            comps.Add(transform);
            EngineHost.Register(this);
        }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return objTag; } set { objTag = value ?? "Untagged"; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        /// <summary>Activation runs Awake (first time) and OnEnable; deactivation runs OnDisable and stops coroutines (children included).</summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) { if (value) EngineHost.Activated(this); else EngineHost.Deactivated(this); }
        }

        /// <summary>Awake and OnEnable run now when the object is active.</summary>
        public T AddComponent<T>() where T : Component { return (T)EngineHost.Attach(this, typeof(T)); }

        // Lookups: a project component is answered only if held; an engine component type is answered
        // with a blank placeholder added on first use and kept (stands in for the scene's art).
        Component Held(Type t) { foreach (var c in comps) if (t.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public T GetComponent<T>() { return (T)(object)(Held(typeof(T)) ?? EngineHost.Placeholder(this, typeof(T))); }
        /// <summary>Only what the object really holds (no placeholders).</summary>
        public T[] GetComponents<T>() { var r = new List<T>(); foreach (var c in comps) if (c is T x && !c.destroyed) r.Add(x); return r.ToArray(); }
        /// <summary>This object first, then active children depth-first; else a placeholder here for an engine type.</summary>
        public T GetComponentInChildren<T>()
        {
            foreach (var go in EngineHost.Subtree(this, false)) { var c = go.Held(typeof(T)); if (c != null) return (T)(object)c; }
            return (T)(object)EngineHost.Placeholder(this, typeof(T));
        }
        public T[] GetComponentsInChildren<T>()
        {
            var r = new List<T>();
            foreach (var go in EngineHost.Subtree(this, false)) r.AddRange(go.GetComponents<T>());
            return r.ToArray();
        }
        /// <summary>This object, then its parents; else a placeholder here for an engine type.</summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.Held(typeof(T)); if (c != null) return (T)(object)c; }
            return (T)(object)EngineHost.Placeholder(this, typeof(T));
        }

        /// <summary>The first active object with that name; null when there is none.</summary>
        public static GameObject Find(string name)
        {
            foreach (var go in EngineHost.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    /// <summary>
    /// World position = parent's world position + local position (the parent's rotation and scale do not
    /// move children); world rotation = parent's rotation * local rotation.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();
        Vector3 localPos, localScl = Vector3.one;
        Quaternion localRot = Quaternion.identity;

        /// <summary>Setting it keeps the world position and rotation.</summary>
        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this) return;
            for (var t = p; t != null; t = t.parentT) if (t == this) return;
            Vector3 wp = position; Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentT != null) parentT.kids.Remove(this); else EngineHost.RemoveRoot(gameObject);
            parentT = p;
            if (p != null) p.kids.Add(this); else EngineHost.AddRoot(gameObject);
            if (worldPositionStays) { position = wp; rotation = wr; }
            bool now = gameObject.activeInHierarchy;
            if (was != now) { if (now) EngineHost.Activated(gameObject); else EngineHost.Deactivated(gameObject); }
        }
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        /// <summary>Child by index; an index past the last child adds blank children (stands in for the art's hierarchy).</summary>
        public Transform GetChild(int i)
        {
            if (i < 0) throw new ArgumentOutOfRangeException(nameof(i), "Transform child out of bounds");
            while (kids.Count <= i) new GameObject("Child " + kids.Count).transform.SetParent(this, false);
            return kids[i];
        }
        /// <summary>Child by name ("a/b" walks a path), inactive included. A child the scene does not hold
        /// is created blank and kept (stands in for the art's hierarchy).</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                Transform c = null;
                foreach (var k in t.kids) if (k.gameObject.name == part && !k.destroyed) { c = k; break; }
                if (c == null) { var go = new GameObject(part); go.transform.SetParent(t, false); c = go.transform; }
                t = c;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }
        public int GetSiblingIndex() { return parentT != null ? parentT.kids.IndexOf(this) : 0; }
        public void SetSiblingIndex(int i)
        {
            if (parentT == null) return;
            parentT.kids.Remove(this); parentT.kids.Insert(Math.Max(0, Math.Min(i, parentT.kids.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 position
        {
            get { return parentT != null ? parentT.position + localPos : localPos; }
            set { localPos = parentT != null ? value - parentT.position : value; }
        }
        public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
        public Quaternion rotation
        {
            get { return parentT != null ? parentT.rotation * localRot : localRot; }
            set { localRot = parentT != null ? Quaternion.Inverse(parentT.rotation) * value : value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        internal Vector3 lossyScale { get { return parentT != null ? Vector3.Scale(parentT.lossyScale, localScl) : localScl; } }

        public void Translate(Vector3 v, Space space) { position += space == Space.World ? v : rotation * v; }
        public void Rotate(Vector3 euler) { localRot = localRot * Quaternion.Euler(euler); }
        public void LookAt(Vector3 target) { var d = target - position; if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d); }
        public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        internal void CopyLocal(Transform o) { localPos = o.localPos; localRot = o.localRot; localScl = o.localScl; }
    }

    // Attributes the scripts put on fields.
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    // Coroutine yields.
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int kind;            // what it waits for: 0 next frame, 1 scaled time, 4 end of frame, 5 other coroutine, 6 async load
        internal double until;
        internal int frame;
        internal Coroutine inner;
        internal AsyncOperation load;
    }
    /// <summary>Scaled game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    /// <summary>Real (unscaled) time.</summary>
    /// <summary>Resumes at the end of the same frame.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction { }
}
