// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// The host's part that Unity's player does: the frame step, the application messages,
// the device (screen, platform, input) and the contacts its physics would report, the assets
// of Resources, and the log the game writes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static float frameTime = 1f / 30f;
        public static bool echo = true;
        public static readonly List<string> log = new List<string>();
        public static readonly List<string> opened = new List<string>();
        public static bool quitAsked;

        internal static void Write(string type, object message)
        {
            string line = type + ": " + message;
            log.Add(line);
            if (echo) Console.WriteLine(line);
        }
        public static List<string> Errors() { return log.FindAll(l => l.StartsWith("Error: ") || l.StartsWith("Exception: ")); }

        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Scene.Step(); }

        public static void ApplicationPause(bool paused) { Scene.Broadcast("OnApplicationPause", paused); }
        public static void ApplicationFocus(bool focused) { Scene.Broadcast("OnApplicationFocus", focused); }
        public static void ApplicationQuit() { Scene.Broadcast("OnApplicationQuit"); }

        // the device
        public static void Device(RuntimePlatform platform, bool isEditor, int width, int height, float dpi)
        {
            Application.platform = platform;
            Application.isEditor = isEditor;
            Screen.width = width;
            Screen.height = height;
            Screen.dpi = dpi;
        }
        public static void Internet(NetworkReachability reachability) { Application.internetReachability = reachability; }
        public static void Touches(params Touch[] touches) { Input.touchesNow = touches; }
        public static void Mouse(Vector3 position, bool leftDown) { Input.mousePosition = position; Input.mouse[0] = leftDown; }
        public static void Key(KeyCode key, bool down) { if (down) Input.keys.Add(key); else Input.keys.Remove(key); }
        public static void Button(string name, bool down) { if (down) Input.buttons.Add(name); else Input.buttons.Remove(name); }
        public static void Acceleration(Vector3 acceleration) { Input.acceleration = acceleration; }

        // contacts as the physics would report them, to the scripts of both objects
        public static void Trigger(Collider a, Collider b, bool stay = false)
        {
            string message = stay ? "OnTriggerStay" : "OnTriggerEnter";
            SendTo(a.gameObject, message, b);
            SendTo(b.gameObject, message, a);
        }
        public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity, Vector3 point)
        {
            var points = new[] { new ContactPoint { point = point } };
            SendTo(a, "OnCollisionEnter", new Collision { relativeVelocity = relativeVelocity, transform = b.transform, contacts = points });
            SendTo(b, "OnCollisionEnter", new Collision { relativeVelocity = relativeVelocity, transform = a.transform, contacts = points });
        }
        static void SendTo(GameObject go, string message, object arg)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb && mb.enabled) Scene.Send(mb, message, arg);
        }

        // assets: a prefab is a GameObject outside the scene, found by Resources.Load
        public static void Asset(string path, Object asset) { Resources.assets[path] = asset; }
        public static GameObject Prefab(string path, string name = null)
        {
            var go = new GameObject(name ?? path) { asset = true };
            Asset(path, go);
            return go;
        }

        // a new, empty scene and a fresh device, as at the start of the player
        public static void Reset()
        {
            Scene.Clear();
            Resources.assets.Clear();
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.Reset();
            Device(RuntimePlatform.Android, false, 1024, 768, 132f);
            Internet(NetworkReachability.NotReachable);
            AudioListener.pause = false;
            log.Clear();
            opened.Clear();
            quitAsked = false;
        }
    }
}
