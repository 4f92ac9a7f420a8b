// Stands in for the engine's scene files: the small kit the host's scene table (SceneTable, Scenes/*.cs) builds
// scenes with, and Fill, which does what loading a scene file does for the inspector fields the table leaves unset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class SceneKit
{
    // Objects that were alive before the current build started (kept by DontDestroyOnLoad): Fill leaves them alone.
    static HashSet<GameObject> before = new HashSet<GameObject>();

    static readonly Assembly engine = typeof(GameObject).Assembly;

    /// <summary>Called by SceneTable.Build before a scene's Build: remembers the objects kept from earlier scenes.</summary>
    public static void BeginScene()
    {
        before = new HashSet<GameObject>(EngineHost.AllObjects());
    }

    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = Vector3.zero;
        if (!active)
            go.SetActive(false);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    public static T Comp<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Add<T>(Obj(name, parent, active));
    }

    /// <summary>The sprites folder + name for each name, in order (blank art, as Resources.Load answers).</summary>
    public static Sprite[] Sprites(string folder, params string[] names)
    {
        Sprite[] s = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++)
            s[i] = Resources.Load<Sprite>(folder + names[i]);
        return s;
    }

    /// <summary>
    /// Every null public or [SerializeField] field of every project component built in this scene gets what a
    /// scene file would have given it: a project MonoBehaviour type the scene's component of that type (first
    /// found, inactive included), an engine component type a blank placeholder on a new child named after the
    /// field, a GameObject a new child, other engine objects a blank instance, a List an empty list, an
    /// AnimationCurve a blank curve. Arrays, strings and values stay as the table set them.
    /// </summary>
    public static void Fill()
    {
        List<GameObject> built = new List<GameObject>();
        foreach (GameObject go in EngineHost.AllObjects())
            if (!before.Contains(go))
                built.Add(go);

        List<Component> comps = new List<Component>();
        foreach (GameObject go in built)
            comps.AddRange(go.GetComponents<Component>());

        foreach (Component c in comps)
        {
            if (c == null || c.GetType().Assembly == engine)
                continue;
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (!IsNull(f.GetValue(c)))
                    continue;
                object v = Blank(f.FieldType, f.Name, c.gameObject, built);
                if (v != null)
                    f.SetValue(c, v);
            }
        }
    }

    static bool IsNull(object v)
    {
        if (v == null) return true;
        UnityEngine.Object o = v as UnityEngine.Object;
        return (object)o != null && o == null;
    }

    static Component First(Type t, IEnumerable<GameObject> objects)
    {
        foreach (GameObject go in objects)
            foreach (Component c in go.GetComponents<Component>())
                if (t.IsInstanceOfType(c))
                    return c;
        return null;
    }

    // GameObject.GetComponent<T>() / AddComponent<T>() for a type known only at run time.
    static object Call(GameObject go, string method, Type t)
    {
        foreach (MethodInfo m in typeof(GameObject).GetMethods())
            if (m.Name == method && m.IsGenericMethodDefinition && m.GetParameters().Length == 0)
                return m.MakeGenericMethod(t).Invoke(go, null);
        return null;
    }

    static IEnumerable<FieldInfo> SerializedFields(Type t)
    {
        for (; t != null && t.Assembly != engine; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                    continue;
                if (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    yield return f;
            }
    }

    static object Blank(Type t, string name, GameObject owner, List<GameObject> built)
    {
        if (t == typeof(AnimationCurve))
            return new AnimationCurve();
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            return Activator.CreateInstance(t);
        if (t == typeof(GameObject))
            return Obj(name, owner);
        if (typeof(Component).IsAssignableFrom(t))
        {
            if (t.Assembly != engine)
                return First(t, built) ?? First(t, EngineHost.AllObjects());
            GameObject child = Obj(name, owner);
            if (t.IsInstanceOfType(child.transform))
                return child.transform;
            object c = Call(child, "GetComponent", t);
            if (IsNull(c) && !t.IsAbstract)
                c = Call(child, "AddComponent", t);
            return c;
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
        {
            UnityEngine.Object o = (UnityEngine.Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }
        return null;
    }
}
