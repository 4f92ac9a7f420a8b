// Stand-in for the game engine (Unity 5): assets (materials, textures, sprites, audio, text) and the engine's
// components (renderers, animators, particles, cameras, audio). They keep what the scripts set; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }
    public class Texture : Object
    {
        public int width = 2, height = 2;
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public class Texture2D : Texture
    {
        Color[] px = new Color[4];
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; px = new Color[Math.Max(1, width * height)]; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        public Color GetPixel(int x, int y) { return px[Math.Max(0, Math.Min(px.Length - 1, y * width + x))]; }
        public void SetPixel(int x, int y, Color c) { int i = y * width + x; if (i >= 0 && i < px.Length) px[i] = c; }
        public Color[] GetPixels() { return (Color[])px.Clone(); }
        public void SetPixels(Color[] c) { px = (Color[])c.Clone(); }
        public void Apply() { }
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public byte[] EncodeToPNG() { return new byte[0]; }
        public static Texture2D whiteTexture { get { return new Texture2D(4, 4) { name = "white" }; } }
        public static Texture2D blackTexture { get { return new Texture2D(4, 4) { name = "black" }; } }
    }
    public class RenderTexture : Texture { public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; } }
    public class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        public Vector2 pivot { get; internal set; }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width, rect.height, 0)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" }; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
    }
    public class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
        public int samples { get { return (int)(length * frequency); } }
        public int frequency { get { return 44100; } }
        public int channels { get { return 2; } }
    }
    public class TextAsset : Object
    {
        readonly byte[] data = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public override string ToString() { return text; }
    }
    public class Font : Object { public Font() { } public Font(string name) { this.name = name; } }
    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public Vector2[] uv = new Vector2[0];
        public Bounds bounds;
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
    }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader;
        public int renderQueue = 2000;
        internal Material() { name = "Material"; }
        public Material(Shader shader) { this.shader = shader; name = "Material"; }
        public Material(Material source) : this(source?.shader) { if (source != null) { CopyPropertiesFromMaterial(source); name = source.name; } }
        internal Material Copy() { var m = new Material(this); return m; }
        public void CopyPropertiesFromMaterial(Material m)
        {
            foreach (var kv in m.textures) textures[kv.Key] = kv.Value;
            foreach (var kv in m.offsets) offsets[kv.Key] = kv.Value;
            foreach (var kv in m.scales) scales[kv.Key] = kv.Value;
            foreach (var kv in m.colors) colors[kv.Key] = kv.Value;
            foreach (var kv in m.floats) floats[kv.Key] = kv.Value;
        }
        internal override void AfterCopy()
        {
            textures = new Dictionary<string, Texture>(textures); offsets = new Dictionary<string, Vector2>(offsets); scales = new Dictionary<string, Vector2>(scales);
            colors = new Dictionary<string, Color>(colors); floats = new Dictionary<string, float>(floats);
        }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public bool HasProperty(string name) { return true; }
        public void SetTexture(string name, Texture t) { textures[name] = t; }
        public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
        public void SetTextureOffset(string name, Vector2 v) { offsets[name] = v; }
        public Vector2 GetTextureOffset(string name) { Vector2 v; return offsets.TryGetValue(name, out v) ? v : Vector2.zero; }
        public void SetTextureScale(string name, Vector2 v) { scales[name] = v; }
        public Vector2 GetTextureScale(string name) { Vector2 v; return scales.TryGetValue(name, out v) ? v : Vector2.one; }
        public void SetColor(string name, Color c) { colors[name] = c; }
        public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
        public void SetFloat(string name, float f) { floats[name] = f; }
        public float GetFloat(string name) { float f; return floats.TryGetValue(name, out f) ? f : 0f; }
        public void SetInt(string name, int i) { floats[name] = i; }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void EnableKeyword(string k) { }
        public void DisableKeyword(string k) { }
    }

    public class Renderer : Component
    {
        Material[] shared;
        bool own;   // materials already made this renderer's own (as `materials` does in the engine)
        public bool enabled = true, receiveShadows = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        Material[] Shared() { if (shared == null) { shared = new Material[3]; for (int i = 0; i < 3; i++) shared[i] = new Material { name = "Material " + i }; own = true; } return shared; }
        /// <summary>At least 3 blank materials until set (skin, kit, boots on the player rig).</summary>
        public Material[] materials
        {
            get { var s = Shared(); if (!own) { for (int i = 0; i < s.Length; i++) s[i] = s[i]?.Copy(); own = true; } return (Material[])s.Clone(); }
            set { shared = (Material[])(value ?? new Material[0]).Clone(); own = true; }
        }
        public Material material { get { var m = materials; return m.Length > 0 ? m[0] : null; } set { Shared(); shared[0] = value; } }
        public Material sharedMaterial { get { var s = Shared(); return s.Length > 0 ? s[0] : null; } set { Shared(); shared[0] = value; } }
        public Material[] sharedMaterials { get { return (Material[])Shared().Clone(); } set { shared = (Material[])(value ?? new Material[0]).Clone(); } }
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        internal override void AfterCopy() { if (shared != null) { shared = (Material[])shared.Clone(); own = false; } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; public Transform rootBone; public Transform[] bones = new Transform[0]; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; public bool flipX, flipY; }
    public class LineRenderer : Renderer { public int positionCount; public void SetPosition(int i, Vector3 p) { } }
    public class TrailRenderer : Renderer { public float time = 5; public void Clear() { } }
    public class MeshFilter : Component { public Mesh mesh, sharedMesh; }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
        public float normalizedTime { get; internal set; }
        public float length { get { return 1f; } }
        public int shortNameHash { get { return Animator.StringToHash(state ?? ""); } }
        public int fullPathHash { get { return shortNameHash; } }
    }
    public class RuntimeAnimatorController : Object { }
    /// <summary>Records the parameters, triggers and state the scripts set.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly HashSet<string> triggers = new HashSet<string>();
        public string state = "";
        public float speed = 1f;
        public bool applyRootMotion;
        public RuntimeAnimatorController runtimeAnimatorController;
        public static int StringToHash(string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public bool GetTrigger(string name) { return triggers.Contains(name); }
        public void SetBool(string name, bool v) { bools[name] = v; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
        public void SetFloat(string name, float v) { floats[name] = v; }
        public void SetFloat(string name, float v, float dampTime, float deltaTime) { floats[name] = v; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetInteger(string name, int v) { ints[name] = v; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void CrossFade(string stateName, float duration) { state = stateName; }
        public void CrossFade(string stateName, float duration, int layer) { state = stateName; }
        public void Rebind() { floats.Clear(); ints.Clear(); bools.Clear(); triggers.Clear(); state = ""; }
        public void Update(float deltaTime) { }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
    }
    public class AnimationState { public string name; public float speed = 1, time, length = 1, weight = 1, normalizedTime; public WrapMode wrapMode; }
    public class AnimationClip : Object { public float length = 1f; }
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public bool playAutomatically = true;
        public WrapMode wrapMode;
        public string playing;
        public AnimationState this[string name] { get { AnimationState s; if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name }; return s; } }
        public bool Play() { playing = clip != null ? clip.name : ""; return true; }
        public bool Play(string name) { playing = name; return true; }
        public void CrossFade(string name) { playing = name; }
        public void CrossFade(string name, float fade) { playing = name; }
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public bool isPlaying { get { return playing != null; } }
        public bool IsPlaying(string name) { return playing == name; }
    }

    public enum ParticleSystemStopBehavior { StopEmittingAndClear = 0, StopEmitting = 1 }
    public class ParticleSystem : Component
    {
        public struct EmissionModule
        {
            internal ParticleSystem ps;
            public bool enabled { get { return ps.emitting; } set { ps.emitting = value; } }
            public float rateOverTime { get { return ps.emissionRate; } set { ps.emissionRate = value; } }
        }
        public struct MainModule
        {
            internal ParticleSystem ps;
            public float duration { get { return ps.duration; } set { ps.duration = value; } }
            public bool loop { get { return ps.loop; } set { ps.loop = value; } }
            public float simulationSpeed { get { return ps.playbackSpeed; } set { ps.playbackSpeed = value; } }
            public Color startColor { get { return ps.startColor; } set { ps.startColor = value; } }
        }
        internal bool emitting = true;
        bool playing, paused;
        public bool playOnAwake = true, loop = true;
        public float duration = 5f, time, emissionRate = 10f, startSize = 1f, startSpeed = 5f, startLifetime = 5f, playbackSpeed = 1f;
        public Color startColor = Color.white;
        public int particleCount { get { return 0; } }
        public EmissionModule emission { get { return new EmissionModule { ps = this }; } }
        public MainModule main { get { return new MainModule { ps = this }; } }
        public bool isPlaying { get { return playing && !paused; } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !playing; } }
        public bool isEmitting { get { return playing && emitting; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { playing = true; paused = false; if (withChildren) foreach (var p in Kids()) p.Play(false); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { playing = false; paused = false; if (withChildren) foreach (var p in Kids()) p.Stop(false); }
        public void Stop(bool withChildren, ParticleSystemStopBehavior b) { Stop(withChildren); }
        public void Pause() { paused = true; }
        public void Pause(bool withChildren) { paused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Emit(int count) { }
        public void Simulate(float t) { time = t; }
        public bool IsAlive() { return playing; }
        public bool IsAlive(bool withChildren) { return playing; }
        IEnumerable<ParticleSystem> Kids() { foreach (var p in gameObject.GetComponentsInChildren<ParticleSystem>(true)) if (p != this) yield return p; }
    }

    public class Cloth : Component
    {
        public bool enabled = true;
        public float fadeTime;
        public void SetEnabledFading(bool enabled, float interpolationTime = 0.5f) { this.enabled = enabled; fadeTime = interpolationTime; }
    }
    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        Color color = Color.white;
        public bool cull;
        public void SetAlpha(float a) { alpha = a; }
        public float GetAlpha() { return alpha; }
        public void SetColor(Color c) { color = c; }
        public Color GetColor() { return color; }
    }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) { return origin + direction * d; }
    }
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f, depth, nearClipPlane = 0.3f, farClipPlane = 1000f, aspect = 1080f / 1920f;
        public bool orthographic;
        public Color backgroundColor = Color.black;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public int cullingMask = -1;
        public RenderTexture targetTexture;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in EngineHost.AllObjects())
                    if (go.activeInHierarchy) foreach (var c in go.comps) if (c is Camera cam && cam.enabled) { if (go.CompareTag("MainCamera")) return cam; if (first == null) first = cam; }
                return first;
            }
        }
        public static Camera[] allCameras { get { return Array.ConvertAll(FindObjectsOfType(typeof(Camera)), o => (Camera)o); } }
        public Vector3 WorldToScreenPoint(Vector3 p) { var l = transform.InverseTransformPoint(p); return new Vector3(Screen.width / 2f + l.x, Screen.height / 2f + l.y, l.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.TransformPoint(new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z)); }
        public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
        public void Render() { }
    }
    public enum LightType { Spot = 0, Directional = 1, Point = 2 }
    public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f, range = 10f; public LightType type = LightType.Directional; }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
    /// <summary>Keeps what is set; a clip "plays" for its length (looping ones until stopped).</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time, spatialBlend;
        public bool loop, mute, playOnAwake = true;
        public int priority = 128;
        bool playing;
        double start;
        public AudioClip lastOneShot;
        public bool isPlaying { get { return playing && (loop || clip == null || Time.timeD - start < clip.length); } }
        public void Play() { playing = true; start = Time.timeD; }
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void UnPause() { playing = true; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; }
        public void PlayOneShot(AudioClip c, float volumeScale) { lastOneShot = c; }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip c, Vector3 position, float volume) { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public bool isDone { get; internal set; }
        /// <summary>Climbs to 0.9 over a few frames, holds there while allowSceneActivation is false, 1 when done.</summary>
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
}
