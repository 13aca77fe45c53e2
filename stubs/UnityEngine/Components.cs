// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// Engine components and assets. Rendering, audio and physics only store their values;
// legacy Animation keeps its states and plays them on time; GUI elements hit-test their screen rect.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material instance;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        public Material material
        {
            get
            {
                if (instance == null && sharedMaterial != null)
                    sharedMaterial = instance = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return instance;
            }
            set { sharedMaterial = instance = value; }
        }
    }
    public class MeshRenderer : Renderer { }

    public class Collider : Component { public bool isTrigger { get; set; } }
    public class SphereCollider : Collider { public Vector3 center { get; set; } public float radius { get; set; } = 0.5f; }
    public class BoxCollider : Collider { public Vector3 center { get; set; } public Vector3 size { get; set; } = Vector3.one; }
    public class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
    }
    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
    }
    public class MeshCollider : Collider { }
    public class WheelCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        // orthographic: the screen's centre is the camera's position, its height 2 * orthographicSize
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The camera is always treated as orthographic, and its rotation is ignored; Unity's
            // Camera also has a perspective mode and projects through the camera's actual
            // orientation.
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float time { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, whatever the clip's length and even when the
        /// clip is null; in Unity it turns false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; time = 0; }
        public void Pause() { isPlaying = false; }
        /// <summary>
        /// Empty: the clip is neither played nor recorded, whereas Unity plays it once alongside
        /// the source's own clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
    }

    public class GUIElement : Behaviour
    {
        internal virtual Rect ScreenRect() { return new Rect(); }
        // as in Unity: only the screen rect counts, not the active state (the game hit-tests a hidden 'usu')
        public bool HitTest(Vector3 screenPosition)
        {
            return ScreenRect().Contains(screenPosition);
        }
        // the transform's position is in viewport units (0..1 of the screen)
        internal Vector2 Anchor() { return new Vector2(transform.position.x * Screen.width, transform.position.y * Screen.height); }
    }

    public sealed class GUIText : GUIElement
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public Font font { get; set; }
        public int fontSize { get; set; }
        public Material material { get; set; } = new Material();   // the font's material: a GUIText always has one
        public Vector2 pixelOffset { get; set; }
        // upper-left anchored text; a character is about half the font size wide
        internal override Rect ScreenRect()
        {
            float size = fontSize > 0 ? fontSize : 16;
            string[] lines = (text ?? "").Split('\n');
            int longest = 0;
            foreach (string l in lines) longest = Math.Max(longest, l.Length);
            Vector2 a = Anchor() + pixelOffset;
            float h = size * lines.Length;
            return new Rect(a.x, a.y - h, size * 0.5f * longest, h);
        }
    }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture { get; set; }
        public Rect pixelInset { get; set; }
        public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        internal override Rect ScreenRect()
        {
            Vector2 a = Anchor();
            Vector3 s = transform.lossyScale;
            float w = s.x * Screen.width, h = s.y * Screen.height;
            return new Rect(a.x - w / 2 + pixelInset.x, a.y - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
        }
    }

    public class TrackedReference
    {
        public static implicit operator bool(TrackedReference r) { return !ReferenceEquals(r, null); }
    }

    public sealed class AnimationState : TrackedReference
    {
        internal bool playing;
        public AnimationClip clip { get; internal set; }
        public string name { get; internal set; }
        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get { return clip == null ? 0 : clip.length; } }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        List<AnimationState> states = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }
        public IEnumerator GetEnumerator() { return states.ToArray().GetEnumerator(); }
        public int GetClipCount() { return states.Count; }
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip.wrapMode });
            if (this.clip == null) this.clip = clip;
        }
        public void RemoveClip(AnimationClip clip)
        {
            states.RemoveAll(s => s.clip == clip);
            if (this.clip == clip) this.clip = null;
        }

        public bool isPlaying { get { return states.Exists(s => s.playing); } }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.playing; }
        public bool Play() { return clip != null && Play(states.Find(s => s.clip == clip)?.name ?? clip.name); }
        public bool Play(string name)
        {
            AnimationState s = this[name];
            if (s == null) return false;
            foreach (AnimationState o in states) if (o != s) o.playing = false;
            s.playing = true;
            return true;
        }
        /// <summary>
        /// Switches at once and ignores fadeLength; Unity blends the states over fadeLength
        /// seconds.
        /// </summary>
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void Stop() { foreach (AnimationState s in states) { s.playing = false; s.time = 0; } }
        public void Rewind() { foreach (AnimationState s in states) s.time = 0; }
        /// <summary>
        /// Does nothing here; Unity applies the animation's current state to the object.
        /// </summary>
        public void Sample() { }

        // a clip that does not loop ends when its time passes its length
        internal void Advance(float dt)
        {
            foreach (AnimationState s in states)
            {
                if (!s.playing) continue;
                s.time += dt * s.speed;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                // A WrapMode.Once clip stops here with its time left past the end, whereas Unity
                // resets the time of a Once clip to the start.
                if (mode != WrapMode.Loop && mode != WrapMode.PingPong && mode != WrapMode.ClampForever && (s.time >= s.length || s.time < 0))
                    s.playing = false;
            }
        }

        internal override void AfterClone(Component original, Func<object, object> remap)
        {
            states = new List<AnimationState>();
            foreach (AnimationState s in ((Animation)original).states)
                states.Add(new AnimationState { clip = s.clip, name = s.name, speed = s.speed, wrapMode = s.wrapMode });
        }
    }

    // Assets. The constructors are the host's means of making them (the project holds no asset files).
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public Texture() { }
        public Texture(int width, int height) { this.width = width; this.height = height; }
    }

    public class Texture2D : Texture
    {
        internal byte[] data;
        /// <summary>
        /// format and mipmap are ignored. Unlike in Unity, a later LoadImage leaves width and
        /// height at these values instead of resizing the texture to the loaded image.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : base(width, height) { }
        // no decoder: the bytes are kept
        public bool LoadImage(byte[] bytes) { data = bytes; return bytes != null && bytes.Length > 0; }
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes) { this.bytes = bytes; }
        public byte[] bytes { get; }
    }

    public class Font : Object
    {
        public bool dynamic { get; set; }
        public Material material { get; set; }
    }

    public class Material : Object
    {
        public Material() { }
        public Material(Material source)
        {
            name = source.name; mainTexture = source.mainTexture; color = source.color;
            mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale;
        }
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
    }

    public class AudioClip : Object
    {
        public AudioClip(float length) { this.length = length; }
        public float length { get; }
    }

    public class AnimationClip : Object
    {
        public AnimationClip(float length, WrapMode wrapMode) { this.length = length; this.wrapMode = wrapMode; }
        public float length { get; }
        public WrapMode wrapMode { get; set; }
    }
}
