// Stand-in for the Unity engine (not rebuilt): the base of every engine object, with Unity's
// "destroyed equals null", Destroy, Instantiate (a clone made as Unity's serializer makes it) and the finds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Gives engine objects Unity's null rules, in which a destroyed object compares equal to null,
    /// and queues destruction or runs it at once through EngineHost. Instantiate first builds a
    /// fresh GameObject tree and maps each original object to its copy. It then copies each
    /// component's fields through that map, so references inside the tree point at the copies. Only
    /// after the fields are copied does it hand the new behaviours to EngineHost for Awake and
    /// OnEnable.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (other as Object);
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        // Removed at the end of the frame (or t seconds of game time later).
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
            {
                EngineHost.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj != null)
            {
                EngineHost.DestroyNow(obj);
            }
        }

        /// <summary>
        /// Unlike Unity, which also accepts a component and keeps that component's GameObject, this
        /// stub casts the target to GameObject, so passing a component throws.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).transform.root.gameObject.keep = true;
        }

        // The scripts copy prefabs and scene objects (GameObjects).
        public static Object Instantiate(Object original)
        {
            // Unlike Unity, which accepts a component, clones its GameObject and returns the
            // matching component, these overloads cast to GameObject, so any other object throws
            // InvalidCastException. A null original fails here with NullReferenceException, where
            // Unity throws an ArgumentException.
            Transform t = ((GameObject)original).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone((GameObject)original, position, rotation)[original];
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }

        // Active scene objects only, as in Unity.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in EngineHost.objects.ToArray())
            {
                if (go.prefab || !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                }
                found.AddRange(go.components.Where(type.IsInstanceOfType));
            }
            return found.ToArray();
        }

        // Copies the tree: serialized fields are copied, references into the tree point at the copies.
        static Dictionary<Object, Object> Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var made = new List<MonoBehaviour>();
            GameObject root = CloneTree(original, null, map, made);
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                var from = pair.Key as Component;
                if (from == null || from is Transform)
                {
                    continue;
                }
                var b = from as MonoBehaviour;
                CopyFields(from, pair.Value, b != null ? typeof(MonoBehaviour) : typeof(Component), map, b == null, 0);
                if (b != null)
                {
                    ((Behaviour)pair.Value).isEnabled = b.isEnabled;
                }
            }
            foreach (MonoBehaviour b in made)
            {
                EngineHost.Added(b);
            }
            return map;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<MonoBehaviour> made)
        {
            var go = new GameObject(original.name);
            go.activeSelf = original.activeSelf;
            go.tag = original.tag;
            go.layer = original.layer;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components.ToArray())
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = go.Attach(c.GetType());
                map[c] = copy;
                if (copy is MonoBehaviour)
                {
                    made.Add((MonoBehaviour)copy);
                }
            }
            foreach (Transform child in original.transform)
            {
                CloneTree(child.gameObject, go.transform, map, made);
            }
            return go;
        }

        static void CopyFields(object from, object to, Type stop, Dictionary<Object, Object> map, bool all, int depth)
        {
            for (Type t = from.GetType(); t != stop && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (all || Serialized(f))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
                    }
                }
            }
        }

        static bool Serialized(FieldInfo f)
        {
            return !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType);
        }

        // What Unity's serializer keeps: plain values, engine objects, [Serializable] types of the game, arrays and lists of them.
        static bool Serializable(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && Serializable(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Serializable(t.GetGenericArguments()[0]);
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.Assembly == typeof(Object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            Object o = v as Object;
            if (!ReferenceEquals(o, null))
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            if (v == null || v is string || v.GetType().IsValueType)
            {
                return v;
            }
            Type t = v.GetType();
            if (depth > 7)
            {
                return null;
            }
            if (t.IsArray)
            {
                var a = (Array)v;
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                }
                return r;
            }
            if (v is IList)
            {
                var r = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v)
                {
                    r.Add(CopyValue(e, map, depth + 1));
                }
                return r;
            }
            object c = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, c, typeof(object), map, false, depth + 1);
            return c;
        }
    }
}
