// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// Object model: lifetime with "fake null", GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool destroyed;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static implicit operator bool(Object o) { return !Dead(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (Dead(a) && Dead(b)) return true;
            return false;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && Dead(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        internal Object MemberwiseCloneOf() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, Quaternion.identity); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, position, rotation); }

        public static void DestroyImmediate(Object obj)
        {
            if (Dead(obj)) return;
            if (obj is GameObject go) go.Destroy();
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        /// <summary>
        /// Asking for GameObject finds nothing here, since only components are searched, whereas
        /// Unity returns the active GameObjects themselves.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in Scene.Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c)) found.Add(c);
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner == null ? null : owner.transform; } }
        public override string name { get { return owner == null ? "" : owner.name; } set { if (owner != null) owner.name = value; } }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }

        // the fields that Instantiate must not copy from the original
        internal virtual void AfterClone(Component original, Func<object, object> remap) { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag in this stub, while Unity sends OnEnable and OnDisable when it changes on
        /// an active object.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal object waitingFor;
        internal float waitUntil;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int doneAtFrame;
        public bool isDone { get { return Time.frameCount >= doneAtFrame; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Scene.StartCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Scene.StopCoroutine(this, routine); }
    }

    public class TooltipAttribute : Attribute
    {
        public readonly string tooltip;
        public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
    }
}

namespace UnityEngine.SceneManagement { internal class SceneNamespace { } }
namespace UnityEngine.SocialPlatforms { internal class SocialNamespace { } }
