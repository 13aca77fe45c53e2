// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// The scene registry, message dispatch by reflection, coroutines and the frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static void Add(GameObject go) { objects.Add(go); }
        internal static void Remove(GameObject go) { objects.Remove(go); }
        internal static List<GameObject> Live() { return objects.FindAll(go => go.InScene); }

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.transform.parent == null) go.Destroy();
            objects.Clear();
            routines.Clear();
        }

        // Unity's messages; Reset and OnDrawGizmos are editor-only and never sent
        static MethodInfo Message(Type type, string name, int args)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
            messages[(type, name)] = found;
            return found;
        }

        internal static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Message(mb.GetType(), name, args.Length);
            if (m == null) return;
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator e) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || !mb.gameObject.InScene || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            // Awake is not followed by OnEnable here, as it is in Unity.
            Send(mb, "Awake");
        }

        internal static void Wake(GameObject go)
        {
            if (!go.InScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Awake(mb);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        static List<MonoBehaviour> Running()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.enabled) list.Add(mb);
            return list;
        }

        internal static void Broadcast(string name, params object[] args)
        {
            foreach (MonoBehaviour mb in Running()) Send(mb, name, args);
        }

        internal static void Step()
        {
            Time.Advance();
            List<MonoBehaviour> running = Running();
            foreach (MonoBehaviour mb in running)
                if (!mb.started && !mb.destroyed) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in running)
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, "Update");
            foreach (Coroutine co in routines.ToArray()) if (!co.done && Ready(co)) MoveNext(co);
            routines.RemoveAll(co => co.done);
            foreach (GameObject go in Live())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
            Input.EndFrame();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (routine == null) { co.done = true; return co; }
            routines.Add(co);
            MoveNext(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in routines) if (co.owner == owner && ReferenceEquals(co.routine, routine)) co.done = true;
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            foreach (Coroutine co in routines) if (ReferenceEquals(co.owner, owner)) co.done = true;
        }

        internal static void StopCoroutinesOfInactive(GameObject go)
        {
            foreach (Coroutine co in routines)
                if (!co.owner.destroyed && !co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        static bool Ready(Coroutine co)
        {
            if (co.waitingFor is Coroutine inner) return inner.done;
            if (co.waitingFor is AsyncOperation op) return op.isDone;
            if (co.waitingFor is WaitForSeconds) return Time.time >= co.waitUntil;
            return true;
        }

        static void MoveNext(Coroutine co)
        {
            if (co.owner.destroyed) { co.done = true; return; }
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception ex) { co.done = true; Debug.LogException(ex); return; }
            object current = co.routine.Current;
            if (current is IEnumerator nested) current = StartCoroutine(co.owner, nested);
            co.waitingFor = current;
            if (current is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
        }
    }
}
