// Stand-in for the game engine (Unity 5): the engine's own loop, driven by the host and the tests.
// World of objects, lifecycle messages, coroutines, frames, end-of-frame destroys, scene switches, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Set by the host: creates build index N's objects.</summary>
        public static Action<int> SceneBuilder;
        public static int ActiveSceneIndex { get; private set; }
        /// <summary>Exceptions thrown by scripts' messages and coroutines (recorded here and swallowed, as the engine does; the host prints them).</summary>
        public static readonly List<string> Errors = new List<string>();
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static List<Component> batch = new List<Component>();
        static bool building;
        static int quiet;            // > 0 while Instantiate builds a copy: no messages yet
        static int pendingScene = -1;

        public static string PrefsFolder { get { return PlayerPrefs.folder; } set { PlayerPrefs.Open(value); } }

        // ---------------------------------------------------------------- world
        internal static void Register(GameObject go) { roots.Add(go); }
        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        /// <summary>Every live GameObject, roots in creation order each followed by its children depth-first.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            var r = new List<GameObject>();
            foreach (var g in roots.ToArray()) if (!g.destroyed) Walk(g, true, r);
            return r;
        }
        internal static List<GameObject> Subtree(GameObject go, bool includeInactive)
        {
            var r = new List<GameObject>();
            Walk(go, includeInactive, r);
            return r;
        }
        static void Walk(GameObject go, bool all, List<GameObject> r)
        {
            r.Add(go);
            foreach (var k in go.transform.kids.ToArray())
                if (!k.gameObject.destroyed && (all || k.gameObject.activeSelf)) Walk(k.gameObject, all, r);
        }

        /// <summary>A prefab: a GameObject outside the world (not found, not updated, no messages) to Instantiate from.</summary>
        internal static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.asset = true;
            roots.Remove(go);
            return go;
        }

        // ---------------------------------------------------------------- components and lifecycle
        internal static Component Attach(GameObject go, Type type)
        {
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (MissingMethodException)
            {   // no parameterless constructor: made without one, as the engine does
                c = (Component)RuntimeHelpers.GetUninitializedObject(type);
                c.NewId(); c.name = "";
                if (c is Behaviour be) be.on = true;
                if (c is MonoBehaviour m) m.routines = new List<Coroutine>();
            }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            c.gameObject = go;
            go.comps.Add(c);
            if (c is MonoBehaviour mb && type.Assembly != typeof(Object).Assembly) behaviours.Add(mb);   // engine UI types have no messages
            Physics.Added(c);
            if (quiet > 0) return c;
            if (building) batch.Add(c); else Wake(c);
            return c;
        }

        static readonly Dictionary<Type, Type> concrete = new Dictionary<Type, Type> {
            { typeof(Collider), typeof(BoxCollider) },
            { typeof(UI.Graphic), typeof(UI.Image) } };

        /// <summary>A blank engine component standing in for the art's, added on first lookup and kept
        /// (a Rigidbody one without gravity, so it stays put). Null for the project's own types.</summary>
        internal static Component Placeholder(GameObject go, Type type)
        {
            if (go.destroyed || type.Assembly != typeof(Object).Assembly || !typeof(Component).IsAssignableFrom(type)) return null;
            Type t;
            if (!concrete.TryGetValue(type, out t)) t = type;
            if (t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || typeof(Transform).IsAssignableFrom(t)) return null;
            var c = Attach(go, t);
            if (c is Rigidbody rb) rb.useGravity = false;
            return c;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.gameObject != null && mb.gameObject.activeInHierarchy; }
        /// <summary>Awake, once, when the script's object is active.</summary>
        static void Awaken(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && Live(mb)) { mb.awoken = true; Send(mb, "Awake"); }
        }
        /// <summary>OnEnable when an awoken, enabled script is not yet marked enabled and its object is active.</summary>
        static void Enable(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.enabledState && Live(mb)) { mb.enabledState = true; Send(mb, "OnEnable"); }
        }
        static void Wake(Component c) { Awaken(c); Enable(c); }
        /// <summary>What deactivating or destroying does to a script: OnDisable if it was enabled, and its coroutines stop.</summary>
        static void SwitchOff(MonoBehaviour mb)
        {
            if (mb.enabledState) { mb.enabledState = false; Send(mb, "OnDisable"); }
            mb.StopAllCoroutines();
        }

        internal static void Activated(GameObject go)
        {
            if (quiet > 0) return;
            var all = new List<Component>();
            foreach (var g in Subtree(go, false)) all.AddRange(g.comps);
            if (building) { foreach (var c in all) if (!batch.Contains(c)) batch.Add(c); return; }
            foreach (var c in all) Wake(c);
        }

        internal static void Deactivated(GameObject go)
        {
            if (quiet > 0) return;
            foreach (var g in Subtree(go, true))
                foreach (var c in g.comps.ToArray())
                    if (c is MonoBehaviour mb) SwitchOff(mb);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || quiet > 0 || mb.gameObject == null || !mb.awoken || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled && !mb.enabledState) { mb.enabledState = true; Send(mb, "OnEnable"); }
            else if (!mb.enabled && mb.enabledState) { mb.enabledState = false; Send(mb, "OnDisable"); }
        }

        /// <summary>Between BeginBuild and EndBuild, AddComponent and SetActive do not run Awake/OnEnable yet.</summary>
        static void BeginBuild() { building = true; }
        /// <summary>Runs Awake of every active component created in the batch, then their OnEnable, in creation order.</summary>
        static void EndBuild()
        {
            building = false;
            var list = batch; batch = new List<Component>();
            foreach (var c in list) Awaken(c);
            foreach (var c in list) Enable(c);
        }

        // ---------------------------------------------------------------- messages
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> d;
            if (!methods.TryGetValue(type, out d)) methods[type] = d = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (d.TryGetValue(name, out m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && x.GetParameters().Length <= 1) { m = x; break; }
            d[name] = m;
            return m;
        }
        /// <summary>Calls a message by name, public or private, if the component has it.</summary>
        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            var m = FindMethod(b.GetType(), name);
            if (m == null) return;
            try
            {
                var r = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && b.gameObject != null && !b.destroyed) StartRoutine(b, e);
            }
            catch (Exception ex) { Errors.Add((ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex).ToString()); }
        }

        // ---------------------------------------------------------------- coroutines
        // StartCoroutine runs to the first yield; `null` resumes next frame after Update, WaitForSeconds on scaled
        // time, WaitForEndOfFrame at the end of the frame, a nested IEnumerator/Coroutine when that one ends. A stopped
        // one ends at its next yield.
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
        {
            if (e == null) return null;
            if (owner.gameObject == null || owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = e };
            owner.routines.Add(c);
            routines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopRoutine(Coroutine c)
        {
            c.done = true;
            c.owner.routines.Remove(c);
            routines.Remove(c);
        }
        static void Step(Coroutine c)
        {
            if (c.done) return;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception ex) { Errors.Add(ex.ToString()); more = false; }
            if (c.done) return;
            if (!more)
            {
                StopRoutine(c);
                foreach (var w in routines.ToArray()) if (w.kind == 5 && w.inner == c && !w.done) Step(w);
                return;
            }
            object y = c.routine.Current;
            c.frame = frameCount; c.inner = null; c.load = null; c.kind = 0;
            if (y is WaitForSeconds ws) { c.kind = 1; c.until = Time.timeD + ws.seconds; }
            else if (y is WaitForEndOfFrame) c.kind = 4;
            else if (y is Coroutine co) { if (!co.done) { c.kind = 5; c.inner = co; } }
            else if (y is AsyncOperation op) { if (!op.isDone) { c.kind = 6; c.load = op; } }
            else if (y is IEnumerator ie)
            {
                var inner = StartRoutine(c.owner, ie);
                if (inner != null && !inner.done) { c.kind = 5; c.inner = inner; }
            }
        }
        static void Resume(int phase)
        {
            foreach (var c in routines.ToArray())
            {
                if (c.done) continue;
                if (phase == 4) { if (c.kind == phase) Step(c); continue; }
                if (c.frame >= frameCount) continue;
                if (c.kind == 0 || (c.kind == 1 && Time.timeD + 1e-6 >= c.until) || (c.kind == 6 && c.load.isDone)) Step(c);
            }
        }

        // ---------------------------------------------------------------- frames
        internal static int frameCount;
        internal static bool inFixed;

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabledState && b.enabled && b.gameObject.activeInHierarchy; }
        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (var b in behaviours.ToArray())
                    if (!b.started && Runs(b)) { b.started = true; any = true; Send(b, "Start"); }
                if (!any) break;
            }
        }
        static void All(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (Runs(b))
                {
                    if (!b.started) { b.started = true; Send(b, "Start"); if (!Runs(b)) continue; }
                    Send(b, message);
                }
        }

        /// <summary>One frame of 1/30 s: Start, fixed steps (FixedUpdate, physics), Update,
        /// coroutines, LateUpdate, end-of-frame coroutines, destroys, then a pending scene switch or async load;
        /// last, the PlayerPrefs file is written if they changed.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            Input.NextFrame();
            RunStarts();
            while (Time.fixedTimeD + Time.fixedDeltaTime <= Time.timeD + 1e-6)
            {
                Time.fixedTimeD += Time.fixedDeltaTime;
                inFixed = true;
                All("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                inFixed = false;
            }
            RunStarts();
            All("Update");
            Resume(0);
            All("LateUpdate");
            Resume(4);
            DestroyDue();
            ScenePhase();
            // PlayerPrefs are saved at the end of every frame here, which the summary above says
            // writes the file when they changed; Unity writes them only on an explicit
            // PlayerPrefs.Save or when the application quits.
            PlayerPrefs.Save();
        }
        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        // ---------------------------------------------------------------- destroy
        internal static void ScheduleDestroy(Object o) { doomed.Add(o); }
        static void DestroyDue()
        {
            var list = doomed.ToArray();
            doomed.Clear();
            foreach (var o in list) DestroyNow(o);
            behaviours.RemoveAll(b => b.destroyed);
        }
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                var all = Subtree(go, true);
                foreach (var g in all)
                    foreach (var c in g.comps.ToArray())
                        if (c is MonoBehaviour mb) SwitchOff(mb);
                foreach (var g in all)
                    foreach (var c in g.comps.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                if (go.destroyed) return;
                if (go.transform.parentT != null) go.transform.parentT.kids.Remove(go.transform); else roots.Remove(go);
                foreach (var g in all)
                {
                    g.destroyed = true;
                    foreach (var c in g.comps) { c.destroyed = true; Physics.Removed(c); }
                }
            }
            else if (o is Component c)
            {
                // A Transform is skipped here without any message; Unity also refuses to destroy a
                // Transform, but it logs an error saying so.
                if (c is Transform) return;
                if (c is MonoBehaviour mb)
                {
                    SwitchOff(mb);
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject?.comps.Remove(c);
                Physics.Removed(c);
            }
            else o.destroyed = true;
        }

        // ---------------------------------------------------------------- scenes
        internal static void RequestScene(int index) { pendingScene = index; }
        internal static AsyncOperation RequestSceneAsync(int index) { var op = new AsyncOperation { scene = index }; loads.Add(op); return op; }
        static void ScenePhase()
        {
            foreach (var op in loads.ToArray())
            {
                // Each async load moves forward by a fixed 0.3 a frame, capped at 0.9, so 0 goes
                // to 0.3, 0.6 and then 0.9 over three frames. Unity's progress instead follows the
                // real loading work.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.progress >= 0.9f && op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadSceneNow(op.scene);
                    op.progress = 1f; op.isDone = true;
                    return;
                }
            }
            if (pendingScene >= 0) { int s = pendingScene; LoadSceneNow(s); }
        }
        /// <summary>A scene switch done now: destroys every root not kept by DontDestroyOnLoad, then builds the index
        /// (and writes the PlayerPrefs file if the new scene's Awake/OnEnable changed them).</summary>
        public static void LoadSceneNow(int index)
        {
            pendingScene = -1;
            foreach (var g in roots.ToArray()) if (!g.keep && !g.destroyed) DestroyNow(g);
            behaviours.RemoveAll(b => b.destroyed);
            ActiveSceneIndex = index;
            BeginBuild();
            try { SceneBuilder?.Invoke(index); }
            finally { EndBuild(); }
            PlayerPrefs.Save();
        }

        /// <summary>Empty world: every object gone without callbacks; time, coroutines, input, pending loads cleared.</summary>
        public static void Reset()
        {
            foreach (var g in AllObjects()) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            roots.Clear(); behaviours.Clear(); routines.Clear(); doomed.Clear(); loads.Clear(); batch.Clear(); Errors.Clear();
            building = false; quiet = 0; pendingScene = -1; frameCount = 0; inFixed = false; QuitRequested = false;
            ActiveSceneIndex = 0;
            Time.Clear(); Input.Clear(); Physics.Clear(); Resources.Clear();
        }

        /// <summary>OnApplicationQuit on every component, then PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            foreach (var b in behaviours.ToArray()) if (!b.destroyed && b.gameObject != null) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>Finger/mouse held or not, and where (screen 1080x1920). Each call is one frame's state, in order.</summary>
        public static void SetPointer(bool down, Vector2 screenPos) { Input.Push(down, screenPos); }

        // ---------------------------------------------------------------- Instantiate
        internal static Object Clone(Object original, Transform parent, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) { var a = original.CopyAsset(); a.name = original.name + "(Clone)"; return a; }
            var map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy;
            quiet++;
            try
            {
                copy = CopyTree(srcGo, null, map, pairs);
                foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
                copy.name = srcGo.name + "(Clone)";
                var t = copy.transform;
                if (parent != null) t.SetParent(parent, false);
                else if (srcGo.transform.parent != null) { t.position = srcGo.transform.position; t.rotation = srcGo.transform.rotation; }
                if (pos.HasValue) { t.position = pos.Value; t.rotation = rot.Value; }
            }
            finally { quiet--; }
            foreach (var p in pairs)
            {
                if (building) batch.Add(p.Value);
                else if (!p.Value.destroyed) Wake(p.Value);
            }
            return original is Component ? map[original] : copy;
        }
        static GameObject CopyTree(GameObject src, GameObject parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag };
            go.active = src.active;
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.transform.CopyLocal(src.transform);
            map[src] = go; map[src.transform] = go.transform;
            foreach (var c in src.comps.ToArray())
            {
                if (c is Transform || c.destroyed) continue;
                var d = Attach(go, c.GetType());
                map[c] = d;
                pairs.Add(new KeyValuePair<Component, Component>(c, d));
            }
            foreach (var k in src.transform.kids.ToArray()) if (!k.gameObject.destroyed) CopyTree(k.gameObject, go, map, pairs);
            return go;
        }

        static readonly object Skip = new object();
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour sb) ((Behaviour)dst).enabled = sb.enabled;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!engine && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)))) continue;
                    var v = CopyValue(f.GetValue(src), map, engine, 0);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
            dst.AfterCopy();
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, bool engine, int depth)
        {
            if (v == null) return null;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
            if (v is Object o) { Object r; return map.TryGetValue(o, out r) ? r : o; }
            if (t.IsValueType) return v;
            if (v is AnimationCurve ac) return ac.Copy();
            if (depth > 8) return Skip;
            if (v is Array arr)
            {
                var na = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) { var e = CopyValue(arr.GetValue(i), map, engine, depth + 1); if (e != Skip) na.SetValue(e, i); }
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { var x = CopyValue(e, map, engine, depth + 1); nl.Add(x == Skip ? null : x); }
                return nl;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && !engine && !(v is Delegate))
            {
                object n;
                try { n = Activator.CreateInstance(t, true); } catch (MissingMethodException) { n = RuntimeHelpers.GetUninitializedObject(t); }
                for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                    foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                        var x = CopyValue(f.GetValue(v), map, engine, depth + 1);
                        if (x != Skip) f.SetValue(n, x);
                    }
                return n;
            }
            return Skip;
        }
    }
}
