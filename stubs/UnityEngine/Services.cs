// Stand-in for the game engine (Unity 5): Time, Input, Screen, Debug, Application, PlayerPrefs, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static double frameTime, fixedTimeD;
        static float frameDelta;
        internal static double timeD { get { return EngineHost.inFixed ? fixedTimeD : frameTime; } }
        internal static void Advance()
        {
            frameDelta = 1f / 30f * timeScale;
            frameTime += 1.0 / 30.0 * timeScale;
        }
        internal static void Clear() { frameTime = fixedTimeD = 0; frameDelta = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
        /// <summary>Game time at the start of this frame (the fixed step's time inside FixedUpdate).</summary>
        public static float time { get { return (float)timeD; } }
        /// <summary>1/30 s scaled by timeScale; the fixed step inside FixedUpdate.</summary>
        public static float deltaTime { get { return EngineHost.inFixed ? fixedDeltaTime : frameDelta; } }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    /// <summary>One pointer (finger or mouse) as the host sets it with EngineHost.SetPointer, one state a frame.</summary>
    public static class Input
    {
        static readonly Queue<KeyValuePair<bool, Vector2>> queue = new Queue<KeyValuePair<bool, Vector2>>();
        static bool down, prevDown;
        static Vector2 pos, prevPos;
        internal static void Push(bool d, Vector2 p) { queue.Enqueue(new KeyValuePair<bool, Vector2>(d, p)); }
        internal static void NextFrame()
        {
            prevDown = down; prevPos = pos;
            if (queue.Count > 0) { var s = queue.Dequeue(); down = s.Key; pos = s.Value; }
        }
        internal static void Clear() { queue.Clear(); down = prevDown = false; pos = prevPos = new Vector2(0, 0); }

        /// <summary>1 while held, and in the frame it is released.</summary>
        public static int touchCount { get { return down || prevDown ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
            TouchPhase ph = down && !prevDown ? TouchPhase.Began : !down ? TouchPhase.Ended : pos.x != prevPos.x || pos.y != prevPos.y ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { position = pos, phase = ph };
        }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message?.ToString() ?? "Null"); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        /// <summary>Prints "OpenURL: url" (no browser here).</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        /// <summary>Asks the host to end the program (EngineHost.QuitRequested).</summary>
        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    /// <summary>Keys and values kept in one file (playerprefs.txt) in EngineHost.PrefsFolder. The engine writes
    /// the file once at the end of each frame or scene switch in which something changed, on quit, and before
    /// the folder changes (not once per key: a save of the career sets many keys).</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, object> data;
        static string dir;
        static bool changed;
        internal static string folder { get { if (dir == null) Open(null); return dir; } }
        /// <summary>Folder: the one given, else env GAME_PREFS_DIR, else the working folder. Loads its file
        /// (what is not yet written goes to the old folder first).</summary>
        internal static void Open(string path)
        {
            Save();
            dir = Path.GetFullPath(string.IsNullOrEmpty(path) ? (Environment.GetEnvironmentVariable("GAME_PREFS_DIR") ?? Directory.GetCurrentDirectory()) : path);
            data = new Dictionary<string, object>();
            string file = Path.Combine(dir, FileName);
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string k = Unescape(p[1]), v = Unescape(p[2]);
                data[k] = p[0] == "i" ? (object)int.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
            }
        }
        static Dictionary<string, object> D { get { if (data == null) Open(null); return data; } }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        /// <summary>Writes the file (one "type TAB key TAB value" line per key) if anything changed since the last write.</summary>
        internal static void Save()
        {
            if (!changed) return;
            changed = false;
            var b = new StringBuilder();
            foreach (var kv in D)
                b.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t')
                 .Append(Escape(Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))).Append('\n');
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, FileName), tmp = file + ".tmp";
            File.WriteAllText(tmp, b.ToString(), new UTF8Encoding(false));
            File.Move(tmp, file, true);
        }
        public static void SetInt(string key, int value) { D[key] = value; changed = true; }
        public static void SetString(string key, string value) { D[key] = value ?? ""; changed = true; }
        public static int GetInt(string key, int defaultValue) { object v; return D.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return D.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { D.Clear(); changed = true; }
        /// <summary>Every key and value, sorted by key (for the host's `prefs` command).</summary>
        public static IEnumerable<KeyValuePair<string, object>> All() { var l = new List<KeyValuePair<string, object>>(D); l.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key)); return l; }
    }

    /// <summary>TextAssets come from Resources/&lt;path&gt;.* beside the running program (null when absent); anything
    /// else (art, prefabs, audio) is a blank placeholder of the asked type named after the path's last part, the same
    /// one each time. The non-generic Load answers a prefab (a GameObject).</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static void Clear() { cache.Clear(); }
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object o;
            if (cache.TryGetValue(key, out o) && o) return o;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                if (!Directory.Exists(dir)) return null;
                string file = null;
                foreach (var f in Directory.GetFiles(dir, last + ".*")) if (Path.GetFileNameWithoutExtension(f) == last) { file = f; break; }
                if (file == null) return null;
                o = new TextAsset(File.ReadAllBytes(file)) { name = last };
            }
            else if (type == typeof(GameObject) || type == typeof(Object)) o = EngineHost.Prefab(last);
            else if (type.IsAbstract || typeof(Component).IsAssignableFrom(type) || !typeof(Object).IsAssignableFrom(type)) return null;
            else { o = (Object)Activator.CreateInstance(type, true); o.name = last; }
            cache[key] = o;
            return o;
        }
    }
}
