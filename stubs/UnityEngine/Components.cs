// Stand-in for the Unity engine's built-in components (animator, audio, renderers, camera, particles) and
// assets (material, textures, sprite, clip): they hold the values the scripts set and read; nothing is drawn
// or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's built-in components as plain value holders: Animator and AudioSource
    /// advance their time only in EngineUpdate, Renderer copies its shared material on the first
    /// read of material, and visibility and viewport maths go through the main camera's transform
    /// and orthographic size.
    /// </summary>
    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime;
        public float length;
        public bool IsName(string name) { return stateName == name; }
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state = "";
        internal float stateTime;
        public float speed = 1f;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out var v) && v is int i ? i : 0; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void ResetTrigger(string name) { parameters[name] = false; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; stateTime = float.IsInfinity(normalizedTime) ? 0 : normalizedTime; }
        /// <summary>
        /// Switches state at once and ignores transitionDuration, unlike Unity, which blends over
        /// that time.
        /// </summary>
        public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // Length is fixed at 1, unlike Unity, which reports the state's clip length, so
            // normalizedTime here is seconds times speed since Play.
            return new AnimatorStateInfo { stateName = state, normalizedTime = stateTime, length = 1f };
        }
        internal override void EngineUpdate() { if (enabled) stateTime += Time.deltaTime * speed; }
        internal override void EngineCopyFrom(Component original)
        {
            foreach (var p in ((Animator)original).parameters) parameters[p.Key] = p.Value;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float volume_ = 1f;
        public float volume { get { return volume_; } set { volume_ = Mathf.Clamp01(value); } }
        public bool loop;
        public float time;
        bool playing;
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; time = 0; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { lastOneShot = oneShot; }
        /// <summary>The clip of the last PlayOneShot (stand-in only, read by tests).</summary>
        public AudioClip lastOneShot;
        internal override void EngineUpdate()
        {
            if (!playing) return;
            time += Time.deltaTime;
            if (!loop && clip != null && time >= clip.length) playing = false;
        }
    }

    public class Texture : Object
    {
        public int width = 1, height = 1;
    }

    public class RenderTexture : Texture
    {
        public int depth;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
        public void Release() { }
    }

    public class Sprite : Object
    {
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; foreach (var p in source.properties) properties[p.Key] = p.Value; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public Color GetColor(string name) { return properties.TryGetValue(name, out var v) ? (Color)v : Color.white; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { return properties.TryGetValue(name, out var v) ? (float)v : 0f; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
        public Texture GetTexture(string name) { return properties.TryGetValue(name, out var v) ? (Texture)v : null; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        Material material_, sharedMaterial_;
        public Material sharedMaterial { get { return sharedMaterial_; } set { sharedMaterial_ = value; } }
        public Material material
        {
            get
            {
                if (material_ == null) material_ = sharedMaterial_ != null ? new Material(sharedMaterial_) : new Material((Shader)null);
                return material_;
            }
            set { material_ = value; sharedMaterial_ = value; }
        }
        /// <summary>
        /// Centred on the position with the lossy scale as size, unlike Unity, which sizes bounds
        /// to the drawn mesh or sprite.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
        /// <summary>Visible while enabled on an active object inside the main camera's view.</summary>
        public bool isVisible
        {
            get
            {
                var cam = Camera.main;
                if (!enabled || !gameObject.activeInHierarchy || cam == null) return false;
                Vector3 v = cam.WorldToViewportPoint(transform.position);
                return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time = 5f; public void Clear() { } }
    public class ParticleSystemRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        bool playing;
        public Color startColor = Color.white;
        public bool isPlaying { get { return playing; } }
        /// <summary>
        /// False as soon as Stop is called, unlike Unity, where it stays true while emitted
        /// particles are still alive.
        /// </summary>
        public bool IsAlive() { return playing; }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Clear() { }
    }


    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public RenderTexture targetTexture;
        float? aspect_;
        public float aspect { get { return aspect_ ?? (float)pixelWidth / pixelHeight; } set { aspect_ = value; } }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (var c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 local = transform.InverseTransformPoint(p);
            float h = orthographicSize * 2, w = h * aspect;
            return new Vector3(local.x / w + 0.5f, local.y / h + 0.5f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = orthographicSize * 2, w = h * aspect;
            return transform.TransformPoint(new Vector3((v.x - 0.5f) * w, (v.y - 0.5f) * h, v.z));
        }
    }

}
