// Stand-in for the game engine (Unity 5): Time, Input, Screen, Debug, Application, PlayerPrefs, Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        internal static double frameTime, fixedTimeD, realtimeD;
        static float frameDelta;
        internal static double timeD { get { return EngineHost.inFixed ? fixedTimeD : frameTime; } }
        internal static void Advance()
        {
            frameDelta = 1f / 30f * timeScale;
            frameTime += 1.0 / 30.0 * timeScale;
            realtimeD += 1.0 / 30.0;
        }
        internal static void Clear() { frameTime = fixedTimeD = realtimeD = 0; frameDelta = 0; timeScale = 1; fixedDeltaTime = 0.02f; }
        /// <summary>Game time at the start of this frame (the fixed step's time inside FixedUpdate).</summary>
        public static float time { get { return (float)timeD; } }
        /// <summary>1/30 s scaled by timeScale; the fixed step inside FixedUpdate.</summary>
        public static float deltaTime { get { return EngineHost.inFixed ? fixedDeltaTime : frameDelta; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get { return EngineHost.frameCount > 0 ? 1f / 30f : 0f; } }
        public static float unscaledTime { get { return (float)realtimeD; } }
        public static float realtimeSinceStartup { get { return (float)realtimeD; } }
        public static float timeSinceLevelLoad { get { return (float)(frameTime - SceneManagement.SceneManager.loadTime); } }
        public static float fixedTime { get { return (float)fixedTimeD; } }
        public static float fixedDeltaTime = 0.02f;
        public static float maximumDeltaTime = 0.3333333f;
        public static float timeScale = 1f;
        public static int frameCount { get { return EngineHost.frameCount; } }
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324 }

    /// <summary>One pointer (finger or mouse) as the host sets it with EngineHost.SetPointer.</summary>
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
        internal static void Clear() { queue.Clear(); down = prevDown = false; pos = prevPos = Vector2.zero; }

        public static bool touchSupported { get { return true; } }
        public static bool multiTouchEnabled { get; set; }
        public static bool mousePresent { get { return false; } }
        /// <summary>1 while held, and in the frame it is released.</summary>
        public static int touchCount { get { return down || prevDown ? 1 : 0; } }
        public static Touch GetTouch(int index)
        {
            if (index != 0 || touchCount == 0) throw new ArgumentException("Index out of bounds.");
            TouchPhase ph = down && !prevDown ? TouchPhase.Began : !down ? TouchPhase.Ended : pos != prevPos ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { fingerId = 0, position = pos, rawPosition = pos, deltaPosition = ph == TouchPhase.Began ? Vector2.zero : pos - prevPos, deltaTime = Time.deltaTime, tapCount = 1, phase = ph };
        }
        public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new[] { GetTouch(0) }; } }
        public static Vector3 mousePosition { get { return new Vector3(pos.x, pos.y, 0); } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool GetMouseButton(int button) { return button == 0 && down; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down && !prevDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !down && prevDown; }
        public static bool anyKey { get { return down; } }
        public static bool anyKeyDown { get { return down && !prevDown; } }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetButton(string name) { return false; }
        public static bool GetButtonDown(string name) { return false; }
        public static bool GetButtonUp(string name) { return false; }
        public static float GetAxis(string name) { return 0; }
        public static float GetAxisRaw(string name) { return 0; }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static string inputString { get { return ""; } }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
    public struct Resolution { public int width, height, refreshRate; }
    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 420; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool fullScreen { get; set; } = true;
        public static Resolution currentResolution { get { return new Resolution { width = 1080, height = 1920, refreshRate = 60 }; } }
        public static void SetResolution(int w, int h, bool full) { }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static bool isDebugBuild { get { return false; } }
        public static void Log(object message) { Console.WriteLine(message?.ToString() ?? "Null"); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
        public static void LogException(Exception e, Object context) { LogException(e); }
        public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) LogError(message); }
        public static void DrawLine(Vector3 a, Vector3 b) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
        public static void DrawLine(Vector3 a, Vector3 b, Color c, float d) { }
        public static void DrawRay(Vector3 a, Vector3 d) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c) { }
        public static void DrawRay(Vector3 a, Vector3 d, Color c, float t) { }
        public static void Break() { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18 }
    public static class Application
    {
        public static bool isPlaying { get { return true; } }
        public static bool isEditor { get { return false; } }
        public static bool isMobilePlatform { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string persistentDataPath { get { return PlayerPrefs.folder; } }
        public static string temporaryCachePath { get { return Path.GetTempPath(); } }
        public static string dataPath { get { return AppContext.BaseDirectory; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string version { get { return "1.0"; } }
        public static string unityVersion { get { return "5.6.0f3"; } }
        public static string identifier { get { return "com.game.football"; } }
        public static string bundleIdentifier { get { return identifier; } }
        public static string productName { get { return "Football"; } }
        public static string companyName { get { return "Company"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static int loadedLevel { get { return EngineHost.ActiveSceneIndex; } }
        /// <summary>Prints "OpenURL: url" (no browser here).</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        /// <summary>Asks the host to end the program (EngineHost.QuitRequested).</summary>
        public static void Quit() { EngineHost.QuitRequested = true; }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }

    /// <summary>Keys and values kept in one file (playerprefs.txt) in EngineHost.PrefsFolder, written on every change.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "playerprefs.txt";
        static Dictionary<string, object> data;
        static string dir;
        internal static string folder
        {
            get { if (dir == null) Open(null); return dir; }
        }
        internal static void Open(string path)
        {
            dir = Path.GetFullPath(string.IsNullOrEmpty(path) ? (Environment.GetEnvironmentVariable("GAME_PREFS_DIR") ?? Directory.GetCurrentDirectory()) : path);
            data = new Dictionary<string, object>();
            string file = Path.Combine(dir, FileName);
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
            {
                var p = line.Split('\t');
                if (p.Length != 3) continue;
                string k = Unescape(p[1]), v = Unescape(p[2]);
                if (p[0] == "i") data[k] = int.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                else if (p[0] == "f") data[k] = float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
                else data[k] = v;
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
        public static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in D)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
                b.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, FileName), tmp = file + ".tmp";
            File.WriteAllText(tmp, b.ToString(), new UTF8Encoding(false));
            File.Move(tmp, file, true);
        }
        public static void SetInt(string key, int value) { D[key] = value; Save(); }
        public static void SetFloat(string key, float value) { D[key] = value; Save(); }
        public static void SetString(string key, string value) { D[key] = value ?? ""; Save(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return D.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { object v; return D.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return D.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return D.ContainsKey(key); }
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        public static void DeleteAll() { D.Clear(); Save(); }
        /// <summary>Every key and value, sorted by key (for the host's `prefs` command).</summary>
        public static IEnumerable<KeyValuePair<string, object>> All() { var l = new List<KeyValuePair<string, object>>(D); l.Sort((a, b) => string.CompareOrdinal(a.Key, b.Key)); return l; }
    }

    /// <summary>TextAssets come from Resources/&lt;path&gt;.* beside the running program; anything else (art, prefabs,
    /// audio) is a blank placeholder of the asked type named after the path's last part, the same one each time.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        internal static void Clear() { cache.Clear(); }
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type type)
        {
            if (type == typeof(Object)) type = typeof(GameObject);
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
            else if (type == typeof(GameObject)) o = EngineHost.Prefab(last);
            else if (typeof(Component).IsAssignableFrom(type)) o = EngineHost.Prefab(last).GetComponent(type);
            else if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type)) return null;
            else { o = (Object)Activator.CreateInstance(type, true); o.name = last; }
            if (o == null) return null;
            cache[key] = o;
            return o;
        }
        public static T[] LoadAll<T>(string path) where T : Object { var o = Load<T>(path); return o == null ? new T[0] : new[] { o }; }
        public static void UnloadUnusedAssets() { }
        public static void UnloadAsset(Object o) { }
    }
}
