// Stand-in for the Unity engine (not rebuilt): the frame loop, messages, coroutines, Invoke timers,
// scene loading and resources. EngineHost is the stand-in's own door for the host program and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives the engine one fixed step per Frame call. Each step delivers queued Java messages,
    /// then calls Start on live behaviours not yet started, then Update, ready coroutines, due
    /// Invoke timers, LateUpdate, due destroys and async scene loads, and last clears the one-frame
    /// input flags. EngineHost keeps the lists of objects, behaviours, coroutines and timers that
    /// the other classes add to. While holdBack is above zero, as while SceneBuilder or
    /// ResourceLoader runs, new behaviours wait in pending. Flush later wakes them, so a scene or a
    /// prefab is complete before its scripts get Awake.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;
    }

    public sealed class AsyncOperation
    {
        internal string scene;
        internal int frame;

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }

    public static class Time
    {
        /// <summary>
        /// Unlike Unity, which measures each frame's real duration, this stub advances every frame
        /// by this fixed 0.05 seconds times timeScale, and nothing shown here reads
        /// targetFrameRate.
        /// </summary>
        internal const float Step = 0.05f;
        internal static double gameTime;

        public static float time { get { return (float)gameTime; } }
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return Step * timeScale; } }
        public static float unscaledDeltaTime { get { return Step; } }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        // Set by the first Quit: the application ends once, and the start program stops.
        public static bool quitRequested { get; internal set; }

        public static void LoadLevel(int index)
        {
            EngineHost.LoadScene(EngineHost.SceneNames[index]);
        }

        public static void LoadLevel(string name)
        {
            EngineHost.LoadScene(name);
        }

        // The scene is built at the end of a later frame, once allowSceneActivation is true.
        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation { scene = name, frame = Time.frameCount };
            EngineHost.loads.Add(op);
            return op;
        }

        public static void Quit()
        {
            if (quitRequested)
            {
                return;
            }
            quitRequested = true;
            foreach (MonoBehaviour b in EngineHost.behaviours.ToArray())
            {
                if (b.live)
                {
                    EngineHost.Call(b, "OnApplicationQuit", null, false);
                }
            }
            PlayerPrefs.Save();
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // Asks the host once per name; a GameObject it gives becomes a prefab.
        public static Object Load(string path)
        {
            Object o;
            if (loaded.TryGetValue(path, out o) && o != null)
            {
                return o;
            }
            EngineHost.holdBack++;
            // A ResourceLoader the host has not set is a null delegate and throws
            // NullReferenceException here, whereas Unity's Resources.Load returns null for a path
            // that has no asset.
            o = EngineHost.ResourceLoader(path);
            EngineHost.holdBack--;
            if (o is GameObject)
            {
                EngineHost.MakePrefab((GameObject)o);
            }
            EngineHost.Flush();
            loaded[path] = o;
            return o;
        }

        internal static void Clear()
        {
            loaded.Clear();
        }
    }

    public static class EngineHost
    {
        // Builds the named scene (set by the host); Awake/OnEnable wait until it returns.
        public static Action<string> SceneBuilder;
        // Build order, for Application.LoadLevel(int).
        public static string[] SceneNames = new string[0];
        public static Func<string, Object> ResourceLoader;

        internal sealed class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float due, rate;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<string[]> messages = new List<string[]>();
        static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        static readonly HashSet<Object> dying = new HashSet<Object>();
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();
        internal static int holdBack;

        // The object at this full path from a root, active or not; NAME#N is the n-th of same-named siblings.
        public static GameObject FindPath(string path)
        {
            return Find("/" + path.TrimStart('/'), false);
        }

        // Takes a tree built for Resources.Load out of the scene before its scripts wake: no messages, not found,
        // kept across loads; Instantiate copies it.
        internal static void MakePrefab(GameObject go)
        {
            foreach (GameObject o in go.Tree(true))
            {
                o.prefab = true;
                pending.RemoveAll(b => b.gameObject == o);
            }
        }

        // What Java's UnitySendMessage does: delivered at the start of the next frame.
        public static void SendMessageLater(string objectName, string method, string arg)
        {
            messages.Add(new[] { objectName, method, arg });
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.gameTime += (double)Time.Step * Time.timeScale;
            string[][] sent = messages.ToArray();
            messages.Clear();
            foreach (string[] m in sent)
            {
                GameObject go = GameObject.Find(m[0]);
                if (go == null)
                {
                    Debug.LogWarning("SendMessage: object " + m[0] + " not found!");
                }
                else
                {
                    go.SendMessage(m[1], m[2]);
                }
            }
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start", null, false);
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.live && b.started)
                {
                    Call(b, "Update", null, false);
                }
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && Ready(c))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Timer t in timers.ToArray())
            {
                if (t.due > Time.time || !timers.Contains(t))
                {
                    continue;
                }
                if (t.rate < 0f)
                {
                    timers.Remove(t);
                }
                else
                {
                    t.due += t.rate;
                }
                if (!Call(t.owner, t.method, null, false))
                {
                    Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.live && b.started)
                {
                    Call(b, "LateUpdate", null, false);
                }
            }
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.Key);
                }
            }
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.frame < Time.frameCount)
                {
                    op.progress = 0.9f;
                    if (op.allowSceneActivation)
                    {
                        loads.Remove(op);
                        LoadScene(op.scene);
                        op.progress = 1f;
                        op.isDone = true;
                    }
                }
            }
            Input.keysDown.Clear();
            Array.Clear(Input.mouseButtonsDown, 0, Input.mouseButtonsDown.Length);
        }

        // Destroys every object, prefabs and kept ones too (OnDisable and OnDestroy, as at the end of a run), and
        // resets the engine's statics.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            timers.Clear();
            destroyQueue.Clear();
            loads.Clear();
            messages.Clear();
            pending.Clear();
            holdBack = 0;
            Resources.Clear();
            Time.gameTime = 0.0;
            Time.timeScale = 1f;
            Time.frameCount = 0;
            Application.quitRequested = false;
            Application.loadedLevelName = "";
            Input.Reset();
            Screen.width = 1280;
            Screen.height = 720;
            Handheld.vibrateCount = 0;
        }

        internal static GameObject Find(string path, bool activeOnly)
        {
            bool fromRoot = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in objects)
            {
                if (go.prefab || activeOnly && !go.activeInHierarchy || !Named(go.transform, parts[parts.Length - 1]))
                {
                    continue;
                }
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i > 0 && t.parent != null && Named(t.parent, parts[i - 1]))
                {
                    t = t.parent;
                    i--;
                }
                if (i == 0 && (!fromRoot || t.parent == null))
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike Unity, where '#' is an ordinary name character, this stub reads '#' in a path
        /// part as a sibling index. An object whose own name contains '#' is never matched by that
        /// name. NAME#N also never matches a root object, because it has no parent to count
        /// siblings under.
        /// </summary>
        static bool Named(Transform t, string part)
        {
            string[] name = part.Split('#');
            return t.name == name[0] && (name.Length == 1 || t.parent != null
                && t.parent.Cast<Transform>().Where(c => c.name == t.name).ElementAtOrDefault(int.TryParse(name[1], out int n) ? n - 1 : -1) == t);
        }

        internal static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.prefab && !go.keep).ToArray())
            {
                DestroyNow(go);
            }
            Application.loadedLevelName = name;
            holdBack++;
            SceneBuilder(name);
            holdBack--;
            Flush();
        }

        // A new behaviour: Awake and OnEnable now if its object is active, later while a scene is being built.
        internal static void Added(MonoBehaviour b)
        {
            b.held = holdBack > 0;
            if (b.held)
            {
                pending.Add(b);
                return;
            }
            Refresh(b);
        }

        internal static void Flush()
        {
            if (holdBack > 0)
            {
                return;
            }
            MonoBehaviour[] list = pending.ToArray();
            pending.Clear();
            foreach (MonoBehaviour b in list)
            {
                b.held = false;
                Refresh(b);
            }
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (GameObject o in go.Tree(true))
            {
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                {
                    Refresh(b);
                }
            }
        }

        // Brings a behaviour's messages in step with its state: Awake on first activation, OnEnable/OnDisable on change.
        internal static void Refresh(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            if (b.held || b.destroyed || go.prefab)
            {
                return;
            }
            if (!b.awoken && go.activeInHierarchy)
            {
                b.awoken = true;
                Call(b, "Awake", null, false);
                if (b.destroyed)
                {
                    return;
                }
            }
            bool want = go.activeInHierarchy && b.enabled;
            if (want && !b.live)
            {
                b.live = true;
                Call(b, "OnEnable", null, false);
            }
            else if (!want && b.live)
            {
                b.live = false;
                Call(b, "OnDisable", null, false);
            }
            if (!go.activeInHierarchy)
            {
                StopCoroutines(c => c.owner == b);
            }
        }

        // A GameObject with its children, or one component; dying keeps a message that destroys it again from running twice.
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed || !dying.Add(obj))
            {
                return;
            }
            var go = obj as GameObject;
            List<GameObject> tree = go != null ? go.Tree(true) : new List<GameObject>();
            List<Component> parts = go != null ? tree.SelectMany(o => o.components).ToList() : new List<Component> { (Component)obj };
            foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>())
            {
                if (b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable", null, false);
                }
            }
            foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>())
            {
                if (b.awoken && !b.destroyed)
                {
                    Call(b, "OnDestroy", null, false);
                }
            }
            foreach (Component part in parts)
            {
                part.destroyed = true;
                part.gameObject.components.Remove(part);
                var b = part as MonoBehaviour;
                if (b != null)
                {
                    behaviours.Remove(b);
                    pending.Remove(b);
                    StopCoroutines(x => x.owner == b);
                    timers.RemoveAll(t => t.owner == b);
                }
            }
            if (go != null)
            {
                go.transform.SetParent(null, false);
                foreach (GameObject o in tree)
                {
                    o.destroyed = true;
                    objects.Remove(o);
                }
            }
            dying.Remove(obj);
        }

        // Calls a message method found by name (private ones too); false when the behaviour has none.
        internal static bool Call(MonoBehaviour b, string name, object arg, bool hasArg)
        {
            MethodInfo m = Method(b.GetType(), name, arg, hasArg);
            if (m == null)
            {
                return false;
            }
            try
            {
                var routine = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null) as IEnumerator;
                if (routine != null)
                {
                    b.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
            return true;
        }

        // Like Unity, an exception in a message is logged and the frame goes on.
        static void Report(Exception e)
        {
            // Only the exception's type, its message and the first line of its stack are logged,
            // as an error line, rather than the full stack trace Unity prints.
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
        }

        static MethodInfo Method(Type type, string name, object arg, bool hasArg)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            MethodInfo[] list;
            if (!methods.TryGetValue(key, out list))
            {
                var found = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1));
                }
                methods[key] = list = found.ToArray();
            }
            return list.FirstOrDefault(m => hasArg && m.GetParameters().Length == 1 && (arg == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
                ?? list.FirstOrDefault(m => m.GetParameters().Length == 0);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.FindAll(match))
            {
                c.done = true;
            }
            coroutines.RemoveAll(match);
        }

        static bool Ready(Coroutine c)
        {
            if (c.frame == Time.frameCount)
            {
                return false;
            }
            if (c.wait is WaitForSeconds)
            {
                return Time.time >= c.resumeAt;
            }
            if (c.wait is AsyncOperation)
            {
                return ((AsyncOperation)c.wait).isDone;
            }
            return !(c.wait is Coroutine) || ((Coroutine)c.wait).done;
        }

        // Runs a coroutine to its next yield and notes what it waits for.
        static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more || c.done)
            {
                c.done = true;
                coroutines.Remove(c);
                foreach (Coroutine parent in coroutines.ToArray())
                {
                    if (parent.wait == c && !parent.done && Ready(parent))
                    {
                        Step(parent);
                    }
                }
                return;
            }
            c.wait = c.routine.Current;
            if (c.wait is WaitForSeconds)
            {
                c.resumeAt = Time.time + ((WaitForSeconds)c.wait).seconds;
            }
            else if (c.wait is IEnumerator)
            {
                c.wait = StartCoroutine(c.owner, (IEnumerator)c.wait);
            }
        }
    }
}
