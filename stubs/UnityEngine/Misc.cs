// Stand-in for the Unity engine's static services (Time, Input, Screen, Application, Debug, Gizmos,
// Handheld), yield instructions and inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime = EngineHost.DeltaTime;
        public static float fixedDeltaTime = EngineHost.DeltaTime;
        public static float time;
        public static float timeScale = 1f;
        public static int frameCount;
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, RightShift, LeftControl, RightControl,
        Mouse0, Mouse1, Mouse2, Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3
    }


    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<int> mouse = new HashSet<int>();
        static readonly HashSet<KeyCode> prevKeys = new HashSet<KeyCode>();
        static readonly HashSet<int> prevMouse = new HashSet<int>();
        internal static Touch[] touchList = new Touch[0];

        internal static void Reset() { axes.Clear(); keys.Clear(); mouse.Clear(); prevKeys.Clear(); prevMouse.Clear(); touchList = new Touch[0]; }
        internal static void EndFrame()
        {
            prevKeys.Clear(); prevKeys.UnionWith(keys);
            prevMouse.Clear(); prevMouse.UnionWith(mouse);
        }

        /// <summary>
        /// An axis that was never set reads as 0 in this stub. Unity throws an ArgumentException
        /// for an axis that is not set up in the input settings.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0f; }
        /// <summary>
        /// GetAxis here returns exactly the value set, with no smoothing. GetAxisRaw gives only the
        /// sign of that value, -1, 0 or 1, so a stick at 0.3 reads 1. Unity reports an analogue
        /// stick's raw value as it is.
        /// </summary>
        public static float GetAxisRaw(string axisName) { float v = GetAxis(axisName); return v > 0 ? 1f : v < 0 ? -1f : 0f; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !prevKeys.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return mouse.Contains(button) && !prevMouse.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return !mouse.Contains(button) && prevMouse.Contains(button); }
        public static bool anyKeyDown { get { return keys.Any(k => !prevKeys.Contains(k)) || mouse.Any(m => !prevMouse.Contains(m)); } }
        public static Touch[] touches { get { return touchList; } }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Application
    {
        public static string persistentDataPath = System.IO.Path.GetTempPath();
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        public static AsyncOperation LoadLevelAsync(string name) { return SceneManagement.SceneManager.LoadSceneAsync(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return SceneManagement.SceneManager.LoadSceneAsync(index); }
        /// <summary>
        /// Quit does nothing in this stub. A Unity player build closes the application.
        /// </summary>
        public static void Quit() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }

    public static class Gizmos
    {
        public static Color color;
        /// <summary>The lines drawn since EngineHost.Reset, with their colour (stand-in only, read by tests).</summary>
        public static readonly List<(Vector3 from, Vector3 to, Color color)> lines = new List<(Vector3 from, Vector3 to, Color color)>();
        public static void DrawLine(Vector3 from, Vector3 to) { lines.Add((from, to, color)); }
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Engine.SceneEntry scene;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }

    public class PropertyAttribute : Attribute { }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class SerializeField : Attribute { }
    public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.SceneManagement
{

    public struct Scene
    {
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static event Action<Scene, Scene> activeSceneChanged;
        internal static void RaiseActiveSceneChanged(Scene from, Scene to) { activeSceneChanged?.Invoke(from, to); }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(Engine.FindScene(sceneName)); }
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(Engine.FindScene(sceneBuildIndex)); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadAsync(Engine.FindScene(sceneName)); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadAsync(Engine.FindScene(sceneBuildIndex)); }
        static AsyncOperation LoadAsync(Engine.SceneEntry scene)
        {
            var op = new AsyncOperation { scene = scene };
            if (scene == null) Debug.LogError("Scene couldn't be loaded: it is not registered.");
            else Engine.asyncLoads.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        internal AudioMixer mixer;
        /// <summary>
        /// The snapshot becomes current at once and timeToReach is ignored. Unity blends to the
        /// snapshot over that many seconds.
        /// </summary>
        public void TransitionTo(float timeToReach) { mixer.currentSnapshot = this; }
    }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        readonly Dictionary<string, AudioMixerSnapshot> snapshots = new Dictionary<string, AudioMixerSnapshot>();
        /// <summary>The snapshot last transitioned to.</summary>
        public AudioMixerSnapshot currentSnapshot;
        /// <summary>
        /// SetFloat here accepts any name and always returns true. Unity returns false for a
        /// parameter the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
        public AudioMixerSnapshot FindSnapshot(string name)
        {
            // Any name creates and keeps a new snapshot. Unity returns null for a name the mixer
            // does not contain.
            if (!snapshots.TryGetValue(name, out var s)) snapshots[name] = s = new AudioMixerSnapshot { name = name, mixer = this };
            return s;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
