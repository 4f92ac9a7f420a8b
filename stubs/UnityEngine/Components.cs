// Stand-in for the game engine (Unity 5): assets (textures, sprites, audio clips, text, materials) and the engine
// components the scripts touch (renderers, animator, particles, cloth, canvas renderer, camera). They keep what the
// scripts set; nothing is drawn or played.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
    }

    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        Color tint = Color.white;
        internal Material() { name = "Material"; }
        internal override void AfterCopy() { textures = new Dictionary<string, Texture>(textures); }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Color color { get { return tint; } set { tint = value; } }
        public void SetTexture(string name, Texture t) { textures[name] = t; }
        Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
        /// <summary>Visual only (texture placement): ignored.</summary>
        public void SetTextureOffset(string name, Vector2 v) { }
        /// <summary>Visual only (texture placement): ignored.</summary>
        public void SetTextureScale(string name, Vector2 v) { }
    }

    public class Renderer : Component
    {
        Material[] mats;
        bool own;   // materials already made this renderer's own (as `materials` does in the engine)
        /// <summary>3 blank materials (skin, kit, boots on the player rig), this renderer's own.</summary>
        public Material[] materials
        {
            get
            {
                if (mats == null) { mats = new Material[3]; for (int i = 0; i < 3; i++) mats[i] = new Material(); own = true; }
                if (!own) { for (int i = 0; i < mats.Length; i++) mats[i] = (Material)mats[i].CopyAsset(); own = true; }
                return (Material[])mats.Clone();
            }
        }
        public Material material { get { return materials[0]; } }
        internal override void AfterCopy() { if (mats != null) { mats = (Material[])mats.Clone(); own = false; } }
    }

    /// <summary>Records the triggers the scripts set; bools, floats and states only move the art.</summary>
    public class Animator : Behaviour
    {
        readonly HashSet<string> triggers = new HashSet<string>();
        public float speed = 1f;
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
        public bool GetTrigger(string name) { return triggers.Contains(name); }
        public void SetBool(string name, bool v) { }
        public void SetFloat(string name, float v) { }
        public void Play(string stateName) { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }
    public class Cloth : Component
    {
        public bool enabled = true;
        /// <summary>Switches the cloth on or off (the fade is visual).</summary>
        public void SetEnabledFading(bool enabled, float interpolationTime = 0.5f) { this.enabled = enabled; }
    }
    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float a) { alpha = a; }
        public float GetAlpha() { return alpha; }
    }
    public class Camera : Behaviour { }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public bool isDone { get; internal set; }
        /// <summary>Climbs to 0.9 over a few frames, holds there while allowSceneActivation is false, 1 when done.</summary>
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
