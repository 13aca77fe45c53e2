// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// GameObject and Transform: components, active state, parent/child hierarchy and TRS maths.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;   // the root of a prefab held by Resources: not in the scene
        bool active = true;
        readonly Transform tr;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            tr = new Transform { owner = this };
            components.Add(tr);
            Scene.Add(this);
        }

        public Transform transform { get { return tr; } }
        /// <summary>
        /// Any int is kept here, while Unity rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); } }
        internal bool InScene { get { return !destroyed && !Root().asset; } }
        internal GameObject Root() { Transform t = tr; while (t.parent != null) t = t.parent; return t.gameObject; }

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is sent on activation in this stub, whereas Unity also sends OnEnable to
            // enabled scripts when the object becomes active and OnDisable when it becomes
            // inactive.
            if (value) Scene.Wake(this);
            else Scene.StopCoroutinesOfInactive(this);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type) { return components.FindAll(c => type.IsInstanceOfType(c)).ToArray(); }

        public Component GetComponentInChildren(Type type)
        {
            Component[] all = GetComponentsInChildren(type, false);
            return all.Length > 0 ? all[0] : null;
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            Collect(this, type, includeInactive, found);
            return found.ToArray();
        }
        static void Collect(GameObject go, Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            foreach (Transform child in go.tr.children) Collect(child.gameObject, type, includeInactive, found);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = this;
            components.Add(c);
            // Only Awake follows here, unlike Unity, which also sends OnEnable to a new enabled
            // script on an active object.
            if (c is MonoBehaviour mb) Scene.Awake(mb);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public static GameObject Find(string name)
        {
            // The name is matched whole, so a path such as "Parent/Child" finds nothing here,
            // while Unity follows such a path down the hierarchy.
            foreach (GameObject go in Scene.Live()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            c.destroyed = true;
            // No OnDestroy is sent in this stub, unlike Unity, which calls it on each awoken
            // script of a destroyed object.
            if (c is MonoBehaviour mb) Scene.StopAll(mb);
        }

        internal void Destroy()
        {
            foreach (Transform child in tr.children.ToArray()) child.gameObject.Destroy();
            if (tr.parent != null) tr.parent.children.Remove(tr);
            foreach (Component c in components.ToArray()) RemoveComponent(c);
            destroyed = true;
            Scene.Remove(this);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTr;
        Vector3 localPos;
        Vector3 localEuler;   // kept in [0, 360), as Unity reports it
        Vector3 localScl = new Vector3(1, 1, 1);

        internal Transform() { }

        Quaternion localRotation { get { return Quaternion.Euler(localEuler); } }
        internal Quaternion rotation { get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; } }

        public Transform parent
        {
            get { return parentTr; }
            set
            {
                Vector3 pos = position, scl = lossyScale;
                Quaternion rot = rotation;
                if (parentTr != null) parentTr.children.Remove(this);
                parentTr = value;
                if (value != null) value.children.Add(this);
                position = pos;
                localEuler = Euler(parentTr == null ? rot : Quaternion.Inverse(parentTr.rotation) * rot);
                Vector3 ps = parentTr == null ? Vector3.one : parentTr.lossyScale;
                localScale = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
                if (gameObject.activeInHierarchy) Scene.Wake(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        /// <summary>
        /// Only direct children with that exact name match here, while Unity also accepts a
        /// slash-separated path to deeper descendants.
        /// </summary>
        public Transform Find(string name) { return children.Find(c => c.name == name); }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localEuler; } set { localEuler = Normalized(value); } }
        public Vector3 eulerAngles
        {
            get { return parentTr == null ? localEuler : Euler(rotation); }
            set { localEuler = parentTr == null ? Normalized(value) : Euler(Quaternion.Inverse(parentTr.rotation) * Quaternion.Euler(value)); }
        }
        public Vector3 position
        {
            get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
            set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
        }
        public Vector3 lossyScale { get { return parentTr == null ? localScl : Vector3.Scale(parentTr.lossyScale, localScl); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPos + localRotation * Vector3.Scale(localScl, p);
            return parentTr == null ? inParent : parentTr.TransformPoint(inParent);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTr == null ? p : parentTr.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
        static Vector3 Euler(Quaternion q) { return Normalized(q.eulerAngles); }
        static Vector3 Normalized(Vector3 e) { return new Vector3(Deg(e.x), Deg(e.y), Deg(e.z)); }
        static float Deg(float a) { a %= 360f; if (a < 0) a += 360f; return Mathf.Abs(a - 360f) < 1e-4f || Mathf.Abs(a) < 1e-4f ? 0f : a; }
    }
}
