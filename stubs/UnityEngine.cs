// Stand-in for the Unity engine, which cannot run here: only the members the game's scripts call.
#pragma warning disable CS0660, CS0661
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Dead(a) && Dead(b) || ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        private static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Only MonoBehaviour components and their fields are copied, not children, colliders
            // or position, unlike Unity, which clones the whole object and its hierarchy.
            GameObject copy = new GameObject(original.name + "(Clone)", false);
            foreach (MonoBehaviour behaviour in original.components.OfType<MonoBehaviour>())
            {
                Component clone = copy.Add(behaviour.GetType());
                for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(Host.Fields | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        field.SetValue(clone, field.GetValue(behaviour));
                    }
                }
            }
            copy.transform.parent = parent;
            copy.inScene = true;
            Host.objects.Add(copy);
            foreach (Component component in copy.components)
            {
                Host.Wake(component);
            }
            return copy;
        }

        // Acts at the end of the frame.
        public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            Host.objects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            if (inScene)
            {
                Host.objects.Add(this);
            }
        }

        /// <summary>
        /// Only this object's own components get OnEnable or OnDisable here; Unity also notifies
        /// its active children and awakes any never woken.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (inScene && !Host.loading)
            {
                Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        internal Component Add(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (inScene && !Host.loading)
            {
                Host.Wake(component);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return default;
            }
            return components.OfType<T>()
                .Concat(transform.children.Select(child => child.gameObject.GetComponentInChildren<T>(includeInactive)))
                .FirstOrDefault(component => component != null);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        /// <summary>
        /// A message no component handles is ignored here, while Unity logs an error; a string
        /// argument is also converted to the parameter's type, which Unity does not do.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => Host.Send(this, methodName, value);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position is a plain world value, so moving a parent leaves its children in place, unlike
        /// Unity.
        /// </summary>
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float length = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (length <= maxDistanceDelta)
            {
                return target;
            }
            float step = maxDistanceDelta / length;
            return new Vector3(current.x + d.x * step, current.y + d.y * step, current.z + d.z * step);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public enum KeyCode { Escape, R, Space }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static float horizontal;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// An unknown axis name gives 0 here, where Unity throws.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Time
    {
        public static float timeScale = 1;
        // Every frame lasts a tenth of a second.
        public static float deltaTime => 0.1f * timeScale;
    }

    public struct Resolution
    {
        public int width, height;
    }

    // A stand-in display with a few modes.
    public static class Screen
    {
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720 },
            new Resolution { width = 1920, height = 1080 },
            new Resolution { width = 2560, height = 1440 },
        };
        public static Resolution currentResolution { get; private set; } = resolutions[1];
        public static bool fullScreen = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program");

        // Tests point it elsewhere.
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        public static void Quit() => Host.quit = true;
    }

    public static class Resources
    {
        internal static Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

        public static T[] LoadAll<T>(string path) where T : Object =>
            assets.TryGetValue(path, out List<Object> found) ? found.OfType<T>().ToArray() : new T[0];
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable is sent to the new object, unlike Unity.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
    }

    public class TextAsset : Object { }
    public class SpriteRenderer : Component { }
    /// <summary>
    /// Nothing detects overlaps here, so OnTriggerEnter2D arrives only when code sends it.
    /// </summary>
    public class Collider2D : Component { }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        // The screen point is taken as an offset from the camera's position.
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// Public properties are written too and private [SerializeField] fields are not, unlike
        /// Unity's JsonUtility, which writes serialized fields only.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}
