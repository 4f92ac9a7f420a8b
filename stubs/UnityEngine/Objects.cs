// Stand-in for the game engine (Unity 5): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52, HideAndDontSave = 61 }
    public enum Space { World = 0, Self = 1 }
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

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
        public HideFlags hideFlags;
        public int GetInstanceID() { return id; }

        // A destroyed object, and a component made with `new` (no GameObject), compare equal to null, as in the engine.
        internal virtual bool Alive { get { return !destroyed; } }
        static bool IsNull(Object o) { return (object)o == null || !o.Alive; }
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o == null ? IsNull(this) : o is Object ob && this == ob; }
        public override int GetHashCode() { return id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if ((object)obj != null) EngineHost.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if ((object)obj != null) EngineHost.DestroyNow(obj); }
        public static void DestroyImmediate(Object obj, bool allowAssets) { DestroyImmediate(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original) { return EngineHost.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return EngineHost.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return EngineHost.Clone(original, parent, instantiateInWorldSpace, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return EngineHost.Clone(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return EngineHost.Clone(original, parent, false, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

        /// <summary>Components on active objects (and active GameObjects), in world order.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (var go in EngineHost.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                foreach (var c in go.comps) if (type.IsInstanceOfType(c) && !c.destroyed) r.Add(c);
            }
            return r.ToArray();
        }
        public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
    }

    public class Component : Object
    {
        GameObject owner;
        internal bool awoken, started, enabledState;
        internal bool isPlaceholder;
        internal override bool Alive { get { return !destroyed && owner != null; } }
        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner?.transform; } }
        public override string name { get { return owner != null ? owner.name : base.name; } set { if (owner != null) owner.name = value; else base.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public bool CompareTag(string t) { return owner.CompareTag(t); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type t) { return owner.GetComponent(t); }
        public Component GetComponent(string type) { return owner.GetComponent(type); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return owner.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return owner.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>() { return owner.GetComponentsInParent<T>(); }
        public void SendMessage(string m) { owner.SendMessage(m); }
        public void SendMessage(string m, object v) { owner.SendMessage(m, v); }
        public void SendMessage(string m, object v, SendMessageOptions o) { owner.SendMessage(m, v, o); }
        public void BroadcastMessage(string m) { owner.BroadcastMessage(m); }
        public void BroadcastMessage(string m, object v) { owner.BroadcastMessage(m, v); }
    }

    public class Behaviour : Component
    {
        internal bool on = true;
        public bool enabled { get { return on; } set { if (on == value) return; on = value; EngineHost.EnabledChanged(this); } }
        public bool isActiveAndEnabled { get { return on && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> routines = new List<Coroutine>();
        public bool useGUILayout = true;
        public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartRoutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = EngineHost.FindMethod(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
            return EngineHost.StartRoutine(this, e, methodName);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) EngineHost.StopRoutine(routine); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in routines.ToArray()) if (c.routine == routine) EngineHost.StopRoutine(c); }
        public void StopCoroutine(string methodName) { foreach (var c in routines.ToArray()) if (c.methodName == methodName) EngineHost.StopRoutine(c); }
        public void StopAllCoroutines() { foreach (var c in routines.ToArray()) EngineHost.StopRoutine(c); }
        public void Invoke(string methodName, float time) { var c = StartCoroutine(EngineHost.InvokeLater(this, methodName, time, -1)); if (c != null) c.invokeName = methodName; }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { var c = StartCoroutine(EngineHost.InvokeLater(this, methodName, time, repeatRate)); if (c != null) c.invokeName = methodName; }
        public void CancelInvoke() { foreach (var c in routines.ToArray()) if (c.invokeName != null) EngineHost.StopRoutine(c); }
        public void CancelInvoke(string methodName) { foreach (var c in routines.ToArray()) if (c.invokeName == methodName) EngineHost.StopRoutine(c); }
        public bool IsInvoking(string methodName) { return routines.Exists(c => c.invokeName == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool active = true, keep, asset;
        string objTag = "Untagged";
        public int layer;
        public bool isStatic;
        public Transform transform { get; private set; }
        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            comps.Add(transform);
            EngineHost.Register(this);
        }
        public GameObject(string name, params Type[] components) : this(name) { foreach (var t in components) AddComponent(t); }
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>(); go.AddComponent<MeshRenderer>();
            if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider>(); else if (type == PrimitiveType.Capsule) go.AddComponent<CapsuleCollider>(); else go.AddComponent<BoxCollider>();
            return go;
        }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return objTag; } set { objTag = value ?? "Untagged"; } }
        public bool CompareTag(string t) { return objTag == t; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) { if (value) EngineHost.Activated(this); else EngineHost.Deactivated(this); }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            return EngineHost.Attach(this, type, false);
        }

        // Lookups: a project component is answered only if held; an engine component type is answered
        // with a blank placeholder added on first use (stands in for the scene's art).
        Component Held(Type t) { foreach (var c in comps) if (t.IsInstanceOfType(c) && !c.destroyed) return c; return null; }
        public Component GetComponent(Type type) { return Held(type) ?? EngineHost.Placeholder(this, type); }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type) { foreach (var c in comps) if (c.GetType().Name == type && !c.destroyed) return c; return null; }
        public T[] GetComponents<T>() { var r = new List<T>(); foreach (var c in comps) if (c is T x && !c.destroyed) r.Add(x); return r.ToArray(); }
        public Component[] GetComponents(Type type) { return comps.FindAll(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (var go in EngineHost.Subtree(this, includeInactive)) { var c = go.Held(typeof(T)); if (c != null) return (T)(object)c; }
            return (T)(object)EngineHost.Placeholder(this, typeof(T));
        }
        public Component GetComponentInChildren(Type type)
        {
            foreach (var go in EngineHost.Subtree(this, false)) { var c = go.Held(type); if (c != null) return c; }
            return EngineHost.Placeholder(this, type);
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var r = new List<T>();
            foreach (var go in EngineHost.Subtree(this, includeInactive)) r.AddRange(go.GetComponents<T>());
            return r.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent) { var c = t.gameObject.Held(typeof(T)); if (c != null) return (T)(object)c; }
            return (T)(object)EngineHost.Placeholder(this, typeof(T));
        }
        public T[] GetComponentsInParent<T>()
        {
            var r = new List<T>();
            for (var t = transform; t != null; t = t.parent) r.AddRange(t.gameObject.GetComponents<T>());
            return r.ToArray();
        }

        public void SendMessage(string m) { SendMessage(m, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string m, object v) { SendMessage(m, v, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string m, object v, SendMessageOptions o) { foreach (var c in comps.ToArray()) if (c is MonoBehaviour b) EngineHost.Send(b, m, v); }
        public void BroadcastMessage(string m) { BroadcastMessage(m, null); }
        public void BroadcastMessage(string m, object v) { foreach (var go in EngineHost.Subtree(this, false)) go.SendMessage(m, v); }

        /// <summary>Active objects only; a name with '/' is a path from a root.</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                string[] parts = name.TrimStart('/').Split('/');
                foreach (var go in EngineHost.Roots())
                {
                    if (go.name != parts[0] || !go.activeInHierarchy) continue;
                    Transform t = go.transform;
                    for (int i = 1; i < parts.Length && t != null; i++) t = t.Child(parts[i]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in EngineHost.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { var a = FindGameObjectsWithTag(tag); return a.Length > 0 ? a[0] : null; }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var r = new List<GameObject>();
            foreach (var go in EngineHost.AllObjects()) if (go.tag == tag && go.activeInHierarchy) r.Add(go);
            return r.ToArray();
        }
    }

    /// <summary>
    /// World position = parent's world position + local position (the parent's rotation and scale do not
    /// move children); world rotation = parent's rotation * local rotation; lossy scale = product of scales.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> kids = new List<Transform>();
        Vector3 localPos, localScl = Vector3.one;
        Quaternion localRot = Quaternion.identity;

        public Transform parent { get { return parentT; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this || (p != null && p.IsChildOf(this))) return;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (parentT != null) parentT.kids.Remove(this); else EngineHost.RemoveRoot(gameObject);
            parentT = p;
            if (p != null) p.kids.Add(this); else EngineHost.AddRoot(gameObject);
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            bool now = gameObject.activeInHierarchy;
            if (was != now) { if (now) EngineHost.Activated(gameObject); else EngineHost.Deactivated(gameObject); }
        }
        static float Div(float a, float b) { return b == 0 ? a : a / b; }
        public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount { get { return kids.Count; } }
        /// <summary>Child by index; an index past the last child adds blank children (stands in for the art's hierarchy).</summary>
        public Transform GetChild(int i)
        {
            if (i < 0) throw new ArgumentOutOfRangeException(nameof(i), "Transform child out of bounds");
            while (kids.Count <= i) new GameObject("Child " + kids.Count).transform.SetParent(this, false);
            return kids[i];
        }
        public IEnumerator GetEnumerator() { return kids.ToArray().GetEnumerator(); }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
        public void DetachChildren() { foreach (var k in kids.ToArray()) k.SetParent(null); }

        internal Transform Child(string n) { foreach (var k in kids) if (k.gameObject.name == n && !k.destroyed) return k; return null; }
        /// <summary>Child by name ("a/b" walks a path), inactive included. A child the scene does not hold
        /// is created blank and kept (stands in for the art's hierarchy).</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                var c = t.Child(part);
                if (c == null) { var go = new GameObject(part); go.transform.SetParent(t, false); c = go.transform; }
                t = c;
            }
            return t;
        }
        public Transform FindChild(string n) { return Find(n); }
        public int GetSiblingIndex() { return parentT != null ? parentT.kids.IndexOf(this) : EngineHost.RootIndex(gameObject); }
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
        public Vector3 lossyScale { get { return parentT != null ? Vector3.Scale(parentT.lossyScale, localScl) : localScl; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }

        public void Translate(Vector3 v) { Translate(v, Space.Self); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
        public void Translate(Vector3 v, Space space) { position += space == Space.World ? v : rotation * v; }
        public void Translate(float x, float y, float z, Space space) { Translate(new Vector3(x, y, z), space); }
        public void Translate(Vector3 v, Transform relativeTo) { position += relativeTo != null ? relativeTo.rotation * v : v; }
        public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(float x, float y, float z, Space space) { Rotate(new Vector3(x, y, z), space); }
        public void Rotate(Vector3 euler, Space space)
        {
            var q = Quaternion.Euler(euler);
            if (space == Space.Self) localRot = localRot * q; else rotation = q * rotation;
        }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space space)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            if (space == Space.Self) localRot = localRot * q; else rotation = q * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point); rotation = q * rotation;
        }
        public void LookAt(Vector3 target) { LookAt(target, Vector3.up); }
        public void LookAt(Vector3 target, Vector3 worldUp) { var d = target - position; if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp); }
        public void LookAt(Transform target) { if (target != null) LookAt(target.position); }
        public void LookAt(Transform target, Vector3 worldUp) { if (target != null) LookAt(target.position, worldUp); }

        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return rotation * Vector3.Scale(lossyScale, v); }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var v = Quaternion.Inverse(rotation) * (p - position); var s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }
        internal void CopyLocal(Transform o) { localPos = o.localPos; localRot = o.localRot; localScl = o.localScl; }
    }

    // Attributes the scripts put on fields and classes.
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute() { } public MultilineAttribute(int lines) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type t) { m_Type0 = t; }
        public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
        public RequireComponent(Type t, Type t1, Type t2) { m_Type0 = t; m_Type1 = t1; m_Type2 = t2; }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute { }

    // Coroutine yields.
    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName, invokeName;
        internal bool done;
        internal int kind;            // what it waits for: 0 frame, 1 scaled time, 2 real time, 3 fixed step, 4 end of frame, 5 other coroutine, 6 condition
        internal double until;
        internal int frame;
        internal Coroutine inner;
        internal Func<bool> waiting;
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal float seconds; double end = -1;
        public WaitForSecondsRealtime(float time) { seconds = time; }
        public override bool keepWaiting { get { if (end < 0) end = Time.realtimeD + seconds; if (Time.realtimeD + 1e-6 >= end) { end = -1; return false; } return true; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> p; public WaitUntil(Func<bool> predicate) { p = predicate; }
        public override bool keepWaiting { get { return !p(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> p; public WaitWhile(Func<bool> predicate) { p = predicate; }
        public override bool keepWaiting { get { return p(); } }
    }
}
