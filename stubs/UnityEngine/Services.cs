// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// Static services: Debug, Time, Input, Screen, Application, PlayerPrefs, Resources, Physics, Gizmos.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's static engine services with static state: Time.Advance and Input.EndFrame
    /// roll the per-frame values forward, and Application, PlayerPrefs and Resources write to
    /// in-memory collections or Host fields rather than a device, disk or browser.
    /// </summary>
    public sealed class Debug
    {
        public static void Log(object message) { Host.Write("Log", message); }
        public static void LogWarning(object message) { Host.Write("Warning", message); }
        public static void LogError(object message) { Host.Write("Error", message); }
        public static void LogException(Exception exception) { Host.Write("Exception", exception); }
    }

    public class Time
    {
        static float unscaled, scaled;
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime { get; private set; }
        public static float time { get { return scaled; } }
        public static float realtimeSinceStartup { get { return unscaled; } }
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            frameCount++;
            unscaled += Host.frameTime;
            deltaTime = Host.frameTime * timeScale;
            scaled += deltaTime;
        }
        internal static void Reset() { unscaled = scaled = deltaTime = 0; frameCount = 0; timeScale = 1f; fixedDeltaTime = 0.02f; }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    // the device input: the host feeds it before a frame step
    public class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
        internal static readonly bool[] mouse = new bool[3], mouseBefore = new bool[3];
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static Touch[] touchesNow = new Touch[0];

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        public static Touch[] touches { get { return (Touch[])touchesNow.Clone(); } }
        public static int touchCount { get { return touchesNow.Length; } }
        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
        public static bool GetMouseButton(int button) { return mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return mouse[button] && !mouseBefore[button]; }
        public static bool GetMouseButtonUp(int button) { return !mouse[button] && mouseBefore[button]; }
        public static void ResetInputAxes() { keys.Clear(); buttons.Clear(); }

        internal static void EndFrame()
        {
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            Array.Copy(mouse, mouseBefore, 3);
            touchesNow = new Touch[0];
        }
        internal static void Reset()
        {
            keys.Clear(); keysBefore.Clear(); buttons.Clear();
            Array.Clear(mouse, 0, 3); Array.Clear(mouseBefore, 0, 3);
            touchesNow = new Touch[0];
            mousePosition = acceleration = Vector3.zero;
        }
    }

    public sealed class Screen
    {
        public static int width { get; internal set; } = 1024;
        public static int height { get; internal set; } = 768;
        public static float dpi { get; internal set; } = 132f;
        public static int sleepTimeout { get; set; }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static bool isEditor { get; internal set; }
        /// <summary>
        /// Fixed at true here, whereas Unity reports false in the editor outside play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static string version { get; internal set; } = "1.0";
        public static NetworkReachability internetReachability { get; internal set; } = NetworkReachability.NotReachable;
        /// <summary>
        /// Only records the URL on Host, where Unity opens it in a browser; ExternalEval below
        /// likewise only records the script instead of running it in the web page.
        /// </summary>
        public static void OpenURL(string url) { Host.opened.Add(url); }
        public static void ExternalEval(string script) { Host.opened.Add(script); }
        /// <summary>
        /// Only sets a Host flag; Unity shuts the player down.
        /// </summary>
        public static void Quit() { Host.quitAsked = true; }
    }

    public sealed class SystemInfo
    {
        public static int systemMemorySize { get; internal set; } = 2048;
    }

    public class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this in-process dictionary and are gone when the process ends,
        /// whereas Unity saves PlayerPrefs to storage.
        /// </summary>
        internal static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        static T Get<T>(string key, T defaultValue) { return store.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { store[key] = value; }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void SetFloat(string key, float value) { store[key] = value; }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { store[key] = value; }
        public static void DeleteKey(string key) { store.Remove(key); }
        public static void DeleteAll() { store.Clear(); }
    }

    // a registry of asset paths that the host fills; a missing path answers null
    public sealed class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        public static Object Load(string path) { return assets.TryGetValue(path, out Object o) && o ? o : null; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = Load(path);
            return o != null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
        }
        /// <summary>
        /// Frees nothing and only returns an operation tied to the next frame, whereas Unity
        /// unloads assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { doneAtFrame = Time.frameCount + 1 }; }
    }

    public struct RaycastHit
    {
        public float distance { get; set; }
        public Transform transform { get; set; }
    }

    public struct ContactPoint
    {
        public Vector3 point { get; set; }
    }

    public class Collision
    {
        public Vector3 relativeVelocity { get; internal set; }
        public Transform transform { get; internal set; }
        public ContactPoint[] contacts { get; internal set; }
    }

    public class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        // no physics simulation: nothing is hit
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// These draw methods have empty bodies, so nothing appears, whereas Unity draws the gizmos
        /// in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None = 0, Return = 13, Space = 32, RightShift = 303, LeftShift = 304 }
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        WP8Player = 20, TizenPlayer = 23
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum TextureFormat { ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, RGBA4444 = 13, BGRA32 = 14 }
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
    }
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
}
