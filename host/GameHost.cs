using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using UnityEngine;

/// <summary>
/// Unity's part of the program: builds each scene from the data file (src/SceneData.json) with the scripts it lists
/// and their inspector values, and turns typed lines into the touches NGUI would deliver.
/// </summary>
public static class GameHost
{
    static JObject data;

    static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
    static readonly List<Component> scripts = new List<Component>();
    static Dictionary<string, GameObject> building;
    static JsonSerializer serializer;

    /// <summary>
    /// Reads the data file, hands the engine its scene and resource builders and the channel SDK, and loads the first
    /// scene.
    /// </summary>
    public static void Start()
    {
        Assembly game = typeof(GameData).Assembly;
        using (Stream stream = game.GetManifestResourceStream(game.GetManifestResourceNames().First(n => n.EndsWith("SceneData.json"))))
        {
            data = JObject.Parse(new StreamReader(stream).ReadToEnd());
        }
        foreach (Type type in game.GetTypes())
        {
            types[type.FullName] = type;
            types[type.Name] = type;
        }
        serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            Converters = { new ReferenceConverter() }
        });
        scripts.Clear();
        AndroidJavaClass.Register("com.mogoomobile.billing.BillingManager", ChannelSdk.CallStatic);
        EngineHost.SceneNames = data["scenes"].ToObject<string[]>();
        EngineHost.SceneBuilder = name => Build((JObject)(data[name] ?? data["RaceScene"]), null);
        EngineHost.ResourceLoader = LoadPrefab;
        Application.LoadLevel(0);
        EngineHost.Frames(3);
    }

    /// <summary>
    /// A prefab is built like a scene object; the engine takes it out of the scene. A listed texture is a blank image.
    /// </summary>
    static UnityEngine.Object LoadPrefab(string name)
    {
        JObject section = (JObject)data["Prefabs"][name];
        if (section == null)
        {
            return data["Textures"].Values<string>().Contains(name) ? NewAsset(typeof(Texture), name) : null;
        }
        GameObject root = new GameObject(name);
        Build(section, root);
        return root;
    }

    /// <summary>
    /// Creates every listed object and script, then sets the listed fields and fills the rest as Unity does.
    /// </summary>
    static void Build(JObject section, GameObject root)
    {
        building = new Dictionary<string, GameObject>();
        List<KeyValuePair<Component, JToken>> made = new List<KeyValuePair<Component, JToken>>();
        foreach (JProperty entry in section.Properties())
        {
            GameObject go = MakePath(entry.Name, root);
            JObject spec = (JObject)entry.Value;
            if (spec["$active"] != null)
            {
                go.SetActive((bool)spec["$active"]);
            }
            if (spec["$tag"] != null)
            {
                go.tag = (string)spec["$tag"];
            }
            JToken script = spec["$script"] ?? (types.ContainsKey(go.name) ? new JValue(go.name) : null);
            if (script is JArray)
            {
                foreach (JToken name in script)
                {
                    made.Add(new KeyValuePair<Component, JToken>(go.AddComponent(types[(string)name]), spec[(string)name]));
                }
            }
            else if (script != null)
            {
                made.Add(new KeyValuePair<Component, JToken>(go.AddComponent(types[(string)script]), spec));
            }
        }
        if (root == null)
        {
            scripts.AddRange(made.Select(pair => pair.Key));
        }
        foreach (KeyValuePair<Component, JToken> pair in made)
        {
            if (pair.Value != null)
            {
                JObject values = new JObject(((JObject)pair.Value).Properties().Where(p => !p.Name.StartsWith("$")));
                using (JsonReader reader = values.CreateReader())
                {
                    serializer.Populate(reader, pair.Key);
                }
            }
            Fill(pair.Key, pair.Key.gameObject, 0, IsWidget(pair.Key.GetType()), pair.Value == null ? null : ((JObject)pair.Value).Properties().Select(p => p.Name));
        }
        foreach (JProperty entry in section.Properties().Where(p => p.Value["$layer"] != null))
        {
            NGUITools.SetLayer(MakePath(entry.Name, root), LayerMask.NameToLayer((string)entry.Value["$layer"]));
        }
    }

    static GameObject MakePath(string path, GameObject root)
    {
        string whole = string.Empty;
        GameObject parent = root;
        foreach (string name in path.Length == 0 ? new string[0] : path.Split('/'))
        {
            whole += (whole.Length > 0 ? "/" : string.Empty) + name;
            GameObject go;
            if (!building.TryGetValue(whole, out go))
            {
                go = new GameObject(name);
                if (parent != null)
                {
                    go.transform.parent = parent.transform;
                }
                building[whole] = go;
            }
            parent = go;
        }
        return parent;
    }

    static GameObject Find(string path)
    {
        GameObject go;
        if (building.TryGetValue(path, out go))
        {
            return go;
        }
        return EngineHost.FindPath(path);
    }

    /// <summary>
    /// Unity leaves no serialized field empty: strings become "", arrays and [Serializable] classes are created, a
    /// field typed as a script of the scene points at that script, and widgets and objects get a child of the
    /// field's name.
    /// </summary>
    static void Fill(object target, GameObject owner, int depth, bool widget, IEnumerable<string> given = null)
    {
        foreach (FieldInfo field in SerializedFields(target.GetType()).Where(f => given == null || !given.Contains(f.Name)))
        {
            Type type = field.FieldType;
            object value = field.GetValue(target);
            if (type == typeof(string) && value == null)
            {
                field.SetValue(target, string.Empty);
            }
            else if (type.IsArray && value == null)
            {
                field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
            }
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && value == null)
            {
                field.SetValue(target, Activator.CreateInstance(type));
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                if ((value as UnityEngine.Object) == null && (!widget || IsWidget(type)))
                {
                    field.SetValue(target, DefaultReference(type, field.Name, owner));
                }
            }
            else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && depth < 5)
            {
                if (value == null)
                {
                    value = Activator.CreateInstance(type);
                    field.SetValue(target, value);
                }
                Fill(value, owner, depth + 1, widget);
            }
            if (value is IList && depth < 5)
            {
                foreach (object item in (IList)value)
                {
                    if (item != null && item.GetType().IsClass && item.GetType().IsDefined(typeof(SerializableAttribute), false))
                    {
                        Fill(item, owner, depth + 1, widget);
                    }
                }
            }
        }
    }

    static object DefaultReference(Type type, string name, GameObject owner)
    {
        if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            return NewAsset(type, name);
        }
        if (typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(MonoBehaviour) && !IsWidget(type))
        {
            List<Component> found = scripts.Where(s => s != null && type.IsInstanceOfType(s)).ToList();
            return found.Count == 1 ? found[0] : null;
        }
        if (type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour))
        {
            return null;
        }
        Transform child = owner.transform.Find(name);
        GameObject go = child != null ? child.gameObject : new GameObject(name);
        go.transform.parent = owner.transform;
        if (type == typeof(GameObject))
        {
            return go;
        }
        if (type == typeof(Transform))
        {
            return go.transform;
        }
        Component component = go.GetComponent(type) ?? go.AddComponent(type);
        Fill(component, go, 0, IsWidget(type));
        return component;
    }

    static bool IsWidget(Type type)
    {
        return type.Name.StartsWith("UI") || type.Name.StartsWith("Tween") || type == typeof(SpringPanel)
            || type == typeof(CC_RadialBlur) || type == typeof(SimpleLuminance) || type == typeof(GlassBroken);
    }

    static UnityEngine.Object NewAsset(Type type, string name)
    {
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }

    static IEnumerable<FieldInfo> SerializedFields(Type type)
    {
        for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
        {
            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if ((field.IsPublic || field.IsDefined(typeof(SerializeField), false)) && !field.IsNotSerialized
                    && !field.IsDefined(typeof(HideInInspector), false) && !field.IsInitOnly && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                {
                    yield return field;
                }
            }
        }
    }

    /// <summary>
    /// Newtonsoft sets the fields Unity serializes, not properties.
    /// </summary>
    class FieldResolver : DefaultContractResolver
    {
        protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization)
        {
            return SerializedFields(type).Select(f =>
            {
                JsonProperty property = CreateProperty(f, memberSerialization);
                property.Writable = true;
                return property;
            }).ToList();
        }
    }

    /// <summary>
    /// A string where a Unity object is expected is the path of that object (a component: the one on it); an asset
    /// (audio clip, texture) is made with that name, or from an object of its fields.
    /// </summary>
    class ReferenceConverter : JsonConverter
    {
        public override bool CanConvert(Type type)
        {
            return typeof(UnityEngine.Object).IsAssignableFrom(type);
        }

        public override object ReadJson(JsonReader reader, Type type, object existing, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Null)
            {
                return null;
            }
            if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
            {
                UnityEngine.Object asset = NewAsset(type, token.Type == JTokenType.String ? (string)token : (string)token["name"]);
                if (token.Type == JTokenType.Object)
                {
                    JsonConvert.PopulateObject(token.ToString(), asset);
                }
                return asset;
            }
            GameObject go = Find((string)token);
            if (go == null)
            {
                throw new Exception("SceneData.json: no object " + token);
            }
            if (type == typeof(GameObject))
            {
                return go;
            }
            return go.GetComponent(type);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// NGUI reaches only shown objects, none whose collider is turned off, and only those on a layer of the event
    /// camera's mask.
    /// </summary>
    static bool Touchable(GameObject go)
    {
        UICamera camera = (UICamera)UnityEngine.Object.FindObjectOfType(typeof(UICamera));
        return go != null && go.activeInHierarchy && (go.GetComponent<Collider>() == null || go.GetComponent<Collider>().enabled)
            && (camera == null || (camera.eventReceiverMask.value & 1 << go.layer) != 0);
    }

    /// <summary>
    /// A touch on a shown object that does not move: the engine's Input holds the finger for a frame, NGUI sends
    /// OnPress down and up, then OnClick, to every script on it.
    /// </summary>
    public static string Click(string path)
    {
        GameObject go = EngineHost.FindPath(path);
        if (!Touchable(go) || (go.GetComponent<UIButton>() != null && !go.GetComponent<UIButton>().isEnabled))
        {
            return "not shown: " + path;
        }
        Input.mouseButtonsDown[0] = Input.mouseButtons[0] = true;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        EngineHost.Frame();
        Input.mouseButtons[0] = false;
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return null;
    }

    /// <summary>
    /// A finger put down on a shown object, moved sideways by distance pixels over frames and lifted: the engine's
    /// Input follows it, and NGUI sends OnPress down and up but no click after a drag.
    /// </summary>
    public static string Drag(string path, float distance)
    {
        GameObject go = EngineHost.FindPath(path);
        if (!Touchable(go))
        {
            return "not shown: " + path;
        }
        Input.mouseButtonsDown[0] = Input.mouseButtons[0] = true;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        for (int i = 0; i <= 5; i++)
        {
            Input.mousePosition = new Vector3(Screen.width / 2 + distance * i / 5, Screen.height / 2, 0f);
            EngineHost.Frame();
        }
        Input.mouseButtons[0] = false;
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        return null;
    }

    public static string Type(string path, string text)
    {
        GameObject go = EngineHost.FindPath(path);
        if (!Touchable(go) || go.GetComponent<UIInput>() == null)
        {
            return "no input shown: " + path;
        }
        go.GetComponent<UIInput>().value = text;
        return null;
    }

    /// <summary>
    /// The active objects under a path, one line each (NAME#N for the n-th of same-named siblings), with their label
    /// texts, toggle states, images and music.
    /// </summary>
    public static string Show(string path)
    {
        GameObject go = EngineHost.FindPath(path);
        if (go == null)
        {
            return "no object: " + path;
        }
        StringBuilder text = new StringBuilder();
        Show(go, path, text);
        return text.ToString().TrimEnd();
    }

    static void Show(GameObject go, string path, StringBuilder text)
    {
        if (!go.activeSelf)
        {
            return;
        }
        UILabel label = go.GetComponent<UILabel>();
        UIToggle toggle = go.GetComponent<UIToggle>();
        AudioSource music = go.GetComponent<AudioSource>();
        UITexture image = go.GetComponent<UITexture>();
        text.AppendLine(path + (label != null ? " = " + label.text : toggle != null ? (toggle.value ? " = on" : " = off")
            : image != null && image.mainTexture != null ? " = " + image.mainTexture.name
            : music != null ? " = " + (music.clip != null ? music.clip.name + " " : string.Empty) + (music.isPlaying ? "playing" : "stopped") : string.Empty));
        foreach (Transform child in go.transform)
        {
            int n = go.transform.Cast<Transform>().TakeWhile(c => c != child).Count(c => c.name == child.name);
            Show(child.gameObject, path + "/" + child.name + (n > 0 ? "#" + (n + 1) : string.Empty), text);
        }
    }

    /// <summary>
    /// Runs one typed line ("back": the device's back key, down for a frame); returns what to print, or null once the
    /// game has quit.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string answer = string.Empty;
        if (words.Length == 0)
        {
            return answer;
        }
        switch (words[0])
        {
            case "quit":
                return null;
            case "click":
                answer = Click(words[1]);
                break;
            case "drag":
                float distance;
                answer = words.Length > 2 && float.TryParse(words[2], out distance) ? Drag(words[1], distance) : "drag PATH DISTANCE";
                break;
            case "type":
                answer = Type(words[1], words.Length > 2 ? words[2] : string.Empty);
                break;
            case "back":
                Input.keysDown.Add(KeyCode.Escape);
                break;
            case "frames":
                EngineHost.Frames(int.Parse(words[1]));
                return answer;
            case "show":
                EngineHost.Frames(3);
                return Show(words[1]);
            default:
                return "lines: click PATH | drag PATH DISTANCE | type PATH TEXT | back | frames N | show PATH | quit";
        }
        EngineHost.Frames(3);
        return Application.quitRequested ? null : answer ?? string.Empty;
    }
}
