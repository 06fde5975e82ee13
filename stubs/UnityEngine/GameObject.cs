// Stand-in for the Unity engine (not rebuilt): GameObject, a node of the scene tree holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, prefab;
        readonly Transform trans;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            tag = "Untagged";
            trans = (Transform)Attach(typeof(Transform));
            EngineHost.objects.Add(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; }
        public int layer { get; set; }
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        public Camera camera { get { return GetComponent<Camera>(); } }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                EngineHost.RefreshTree(this);
            }
        }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour)
            {
                EngineHost.behaviours.Add((MonoBehaviour)c);
            }
            return c;
        }

        public Component AddComponent(Type componentType)
        {
            Component c = Attach(componentType);
            if (c is MonoBehaviour)
            {
                EngineHost.Added((MonoBehaviour)c);
            }
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        // Depth first, this object first; active objects only.
        public T[] GetComponentsInChildren<T>()
        {
            return Tree(false).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        internal List<GameObject> Tree(bool includeInactive)
        {
            var list = new List<GameObject>();
            if (includeInactive || activeInHierarchy)
            {
                list.Add(this);
                foreach (Transform child in trans)
                {
                    list.AddRange(child.gameObject.Tree(includeInactive));
                }
            }
            return list;
        }

        public void SendMessage(string methodName)
        {
            Send(new[] { this }, methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            Send(new[] { this }, methodName, value, true, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Send(new[] { this }, methodName, null, false, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Send(new[] { this }, methodName, value, true, options);
        }

        public void BroadcastMessage(string methodName)
        {
            Send(Tree(false), methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        // Calls the method of that name on every behaviour of active objects; Unity skips inactive ones.
        static void Send(IEnumerable<GameObject> targets, string methodName, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in targets.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    received |= EngineHost.Call(b, methodName, value, hasValue);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return EngineHost.Find(name, true);
        }

        /// <summary>
        /// A tag that no active object carries gives null here, and so does a tag that was never
        /// defined. Unity throws an exception for a tag that is not defined in the tag manager.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineHost.objects.FirstOrDefault(go => go.tag == tag && !go.prefab && go.activeInHierarchy);
        }
    }
}
