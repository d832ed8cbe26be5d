// Stand-in for the Unity engine's core types (UnityEngine). No Unity is on these machines; these are
// only the members the game's scripts call, each doing its plain job on a simulated scene that
// Host (Host.cs) runs frame by frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public struct Rect { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

        /// <summary>Copies a prefab (or any object) with its children and components under parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // Unlike Unity, original must be a GameObject (a component fails the cast with
            // InvalidCastException), and parent must not be null, where Unity would put the copy
            // at the scene root.
            var map = new Dictionary<Object, Object>();
            var copy = ((GameObject)(Object)original).CloneTree(map);
            copy.name = original.name + "(Clone)";
            foreach (var component in map.Values.OfType<Component>())
                foreach (var field in Host.Fields(component.GetType()))
                    if (field.GetValue(component) is Object value && map.TryGetValue(value, out var mapped))
                        field.SetValue(component, mapped);
            copy.SetParent(parent.gameObject);
            Host.AwakeTree(copy);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj) => Destroy(obj, 0);

        public static void Destroy(Object obj, float t)
        {
            if (obj) Host.ScheduleDestroy(obj, t);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activeSelf_ = true;
        internal GameObject parent;
        internal bool inScene;
        internal readonly List<GameObject> children = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal static readonly List<GameObject> roots = new List<GameObject>();

        /// <summary>An object in the loaded scene, or, with inScene false, a prefab or a part of one.</summary>
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<RectTransform>();
            if (inScene) { this.inScene = true; roots.Add(this); }
        }

        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && (parent == null || parent.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value)
        {
            activeSelf_ = value;
            if (value && inScene) Host.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // The name is copied once here; in Unity, Component.name reads and writes its
            // GameObject's name, so after the Instantiate rename, components here keep the
            // prefab's name.
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (inScene && activeInHierarchy && !Host.loading) Host.Awake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// Unity's Find treats '/' as a path through parents; here the whole string is compared
        /// with each name.
        /// </summary>
        public static GameObject Find(string name) =>
            SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        /// <summary>
        /// An undefined tag gives an empty array here; Unity throws a UnityException.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            SceneObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

        internal static IEnumerable<GameObject> SceneObjects() => roots.ToList().SelectMany(go => go.Tree());

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Tree()));

        internal void SetParent(GameObject newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
            foreach (var go in Tree()) go.inScene = newParent.inScene;
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, false) { tag = tag, activeSelf_ = activeSelf_ };
            copy.transform.localScale = transform.localScale;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (var component in components.Skip(1))
            {
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in children)
            {
                var childCopy = child.CloneTree(map);
                childCopy.parent = copy;
                copy.children.Add(childCopy);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal Component Clone()
        {
            var clone = (Component)MemberwiseClone();
            if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
            return clone;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the method of this name (private ones too) after time seconds.</summary>
        public void Invoke(string methodName, float time) => Host.ScheduleInvoke(this, methodName, time);
    }

    public class Transform : Component
    {
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Angles are summed without wrapping, so two 270° turns read 540 here, where Unity's
            // localEulerAngles reads 180.
            localEulerAngles = new Vector3(localEulerAngles.x + xAngle, localEulerAngles.y + yAngle, localEulerAngles.z + zAngle);
        }
    }

    public class RectTransform : Transform { }

    public class Sprite : Object { }

    public class Texture2D : Object { }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Loads Resources/&lt;path&gt;.png beside the library; null where no such file is.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!loaded.TryGetValue(path, out var asset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
                asset = File.Exists(file) ? new T { name = Path.GetFileNameWithoutExtension(file) } : null;
                loaded[path] = asset;
            }
            return asset as T;
        }
    }

    public enum SystemLanguage { English, Russian, Unknown }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static string identifier =>
            typeof(Application).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "ApplicationIdentifier").Value;

        /// <summary>
        /// Unity's SystemLanguage has a value for each language; this enum has three, so any other
        /// culture reads Unknown.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
            {
                "ru" => SystemLanguage.Russian,
                "en" => SystemLanguage.English,
                _ => SystemLanguage.Unknown
            };

        /// <summary>The host would open a browser: here it is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("URL opened: " + url);

        /// <summary>The host would close the app: here it is printed and the host stops.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application quit");
            Host.quit = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout = -2;
        /// <summary>
        /// Fixed at 1920, where Unity reports the device's real screen height.
        /// </summary>
        public static int height = 1920;
    }

    public static class Caching
    {
        public static bool ClearCache() => true;
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() => vibrations++;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>Kept in one file, so the values survive a restart as on a phone.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.identifier, "PlayerPrefs.json");
        static string loadedFrom;
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values()
        {
            if (loadedFrom != path)
            {
                values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                loadedFrom = path;
            }
            return values;
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(Values()));
        }

        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static string GetString(string key) => Values().TryGetValue(key, out var value) ? value : "";
        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;
        /// <summary>
        /// Each set writes the file at once, where Unity holds changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetString(string key, string value) { Values()[key] = value; Save(); }
        public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set, since no clip ends here; in Unity it turns false when
        /// playback stops.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}
