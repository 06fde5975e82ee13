// Stand-in for the Unity engine (not rebuilt): console, input, device values, layers, attributes and
// the Java bridge. The device parts are plain static values the host and tests set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    // Backed by values a test sets; the "down" ones last one frame.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly bool[] mouseButtons = new bool[3];
        public static readonly bool[] mouseButtonsDown = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButton(int button) { return mouseButtons[button]; }
        public static bool GetMouseButtonDown(int button) { return mouseButtonsDown[button]; }

        internal static void Reset()
        {
            axes.Clear();
            keysDown.Clear();
            Array.Clear(mouseButtons, 0, 3);
            Array.Clear(mouseButtonsDown, 0, 3);
            mousePosition = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "standin-device-0001";
        public static int processorCount { get; set; } = Environment.ProcessorCount;
    }

    public static class Handheld
    {
        // Stand-in only: how many times the device was asked to vibrate.
        public static int vibrateCount;

        public static void Vibrate()
        {
            vibrateCount++;
        }
    }

    [Serializable]
    public struct LayerMask
    {
        // Unity's built-in layers, then the project's user layer 8 (its Tags and Layers settings).
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Guide" };

        [SerializeField]
        int m_Mask;

        public int value { get { return m_Mask; } }

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(names, layerName);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    // Calls into Java hand on to a stand-in registered for that class name; off-device an unknown class throws.
    public class AndroidJavaClass : IDisposable
    {
        static readonly Dictionary<string, Func<string, object[], object>> registered = new Dictionary<string, Func<string, object[], object>>();
        readonly Func<string, object[], object> handler;

        public AndroidJavaClass(string className)
        {
            if (!registered.TryGetValue(className, out handler))
            {
                throw new Exception("java.lang.ClassNotFoundException: " + className);
            }
        }

        // Stand-in only: the host registers the stand-in for a Java class.
        public static void Register(string javaClassName, Func<string, object[], object> handler)
        {
            registered[javaClassName] = handler;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            handler(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            object r = handler(methodName, args);
            return r == null ? default(T) : r is T ? (T)r : (T)Convert.ChangeType(r, typeof(T));
        }

        public void Dispose()
        {
        }
    }
}
