// Stand-in for the Unity engine (UnityEngine), written for this project; not Unity's code.
// Instantiate: a deep clone of a GameObject tree with its components' serialized fields,
// references into the cloned tree pointed at their clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
        {
            // A null original is logged here and gives null, whereas Unity throws an
            // ArgumentException with this message.
            if (!original) { Debug.LogError("The Object you want to instantiate is null."); return null; }
            GameObject source = original is Component oc ? oc.gameObject : original as GameObject;
            if (source == null) return original.MemberwiseCloneOf();

            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position ?? source.transform.position;
            clone.transform.eulerAngles = position.HasValue ? rotation.eulerAngles : source.transform.eulerAngles;
            clone.transform.localScale = source.transform.localScale;
            Func<object, object> remap = v => v is Object o && map.TryGetValue(o, out Object m) ? m : v;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, remap);
            Scene.Wake(clone);
            return original is Component ? map[original] : clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { layer = source.layer };
            go.SetActive(source.activeSelf);
            go.asset = true;   // no Awake until the whole tree is built
            if (parent != null)
            {
                go.transform.parent = parent;
                go.transform.localPosition = source.transform.localPosition;
                go.transform.localEulerAngles = source.transform.localEulerAngles;
                go.transform.localScale = source.transform.localScale;
            }
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
            go.asset = false;
            return go;
        }

        static void CopyFields(Component from, Component to, Func<object, object> remap)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour)) continue;
                    // Private fields marked [SerializeField] are skipped here, since only public
                    // fields pass this check; Unity copies those fields too when it instantiates.
                    if (!engine && (!f.IsPublic || f.IsInitOnly || f.IsNotSerialized)) continue;
                    if (!engine && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, engine ? remap(f.GetValue(from)) : Copy(f.GetValue(from), remap));
                }
            }
            to.AfterClone(from, remap);
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == typeof(Object).Assembly) return t.IsValueType;
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t);
        }

        // Unity serializes a field by value: lists, arrays and [Serializable] classes are copied
        static object Copy(object value, Func<object, object> remap)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            if (value is Object) return remap(value);
            if (value is Array arr)
            {
                Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Copy(arr.GetValue(i), remap), i);
                return copy;
            }
            if (value is IList list)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Copy(item, remap));
                return copy;
            }
            Type t = value.GetType();
            if (t.Assembly == typeof(Object).Assembly) return value;
            object made = t.IsValueType ? value : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            // Nested serializable classes also copy only their public fields, leaving out the
            // [SerializeField] private fields that Unity would copy.
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (!f.IsInitOnly && !f.IsNotSerialized && Serializable(f.FieldType)) f.SetValue(made, Copy(f.GetValue(value), remap));
            return made;
        }
    }
}
