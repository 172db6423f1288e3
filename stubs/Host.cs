// Stand-in only: the host's side of the engine stand-in, with which example/ and the tests
// build scenes, run frames and feed the player's input, as Unity would. Not part of Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // The code that builds each scene, by name: scenes are not files here.
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static string activeScene, sceneToLoad;
        internal static bool loading;

        public static void Reset()
        {
            objects.Clear();
            doomed.Clear();
            Resources.assets.Clear();
            sceneToLoad = null;
            quit = false;
            Time.timeScale = 1;
            Input.horizontal = 0;
        }

        // Builds the scene, then sends Awake and OnEnable once its objects' fields are set, then Start.
        public static void Load(string scene)
        {
            activeScene = scene;
            loading = true;
            scenes[scene]();
            loading = false;
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component component in o.components.ToArray())
                {
                    Wake(component);
                }
            }
            StartPending();
        }

        // One frame: Start where not yet started, the player's input, every Update (also while
        // Time.timeScale is 0), then the frame's destroys, scene load or quit.
        public static void Frame(Action input)
        {
            StartPending();
            input();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            doomed.ForEach(Unload);
            doomed.Clear();
            if (quit || sceneToLoad != null)
            {
                objects.ToList().ForEach(Unload);
            }
            if (!quit && sceneToLoad != null)
            {
                Load(sceneToLoad);
            }
            sceneToLoad = null;
            Input.keysDown.Clear();
        }

        public static void Press(KeyCode key) => Input.keysDown.Add(key);
        public static void HoldAxis(float horizontal) => Input.horizontal = horizontal;
        public static void MouseAt(Vector3 position) => Input.mousePosition = position;

        public static GameObject Find(string name) => objects.First(o => o.name == name);

        // A GameObject kept out of the scene: its components get no messages until Instantiate copies it.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void AddAsset(string path, Object asset)
        {
            if (!Resources.assets.ContainsKey(path))
            {
                Resources.assets[path] = new List<Object>();
            }
            Resources.assets[path].Add(asset);
        }

        // Sets a serialized field by name, as Unity's scene loader does.
        public static void SetField(object target, string field, object value)
        {
            Type type = target.GetType();
            FieldInfo info = type.GetField(field, Fields) ?? type.GetField("<" + field + ">k__BackingField", Fields);
            (info ?? throw new MissingFieldException(type.Name, field)).SetValue(target, value);
        }

        internal static void Wake(Component component)
        {
            if (component.gameObject.activeInHierarchy)
            {
                Call(component, "Awake");
                Call(component, "OnEnable");
            }
        }

        internal static void Send(GameObject target, string method, object value = null)
        {
            foreach (Component component in target.components.ToArray())
            {
                Call(component, method, value);
            }
        }

        private static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());

        private static void Call(Component component, string method, object value = null)
        {
            MethodInfo info = component.GetType().GetMethod(method, Fields);
            if (info == null)
            {
                return;
            }
            object[] arguments = info.GetParameters().Select(p => value is string text ? Convert.ChangeType(text, p.ParameterType, CultureInfo.InvariantCulture) : value).ToArray();
            info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        private static void Unload(GameObject o)
        {
            foreach (Component component in o.components)
            {
                if (o.activeInHierarchy)
                {
                    Call(component, "OnDisable");
                }
                Call(component, "OnDestroy");
                component.destroyed = true;
            }
            o.destroyed = true;
            o.transform.parent = null;
            objects.Remove(o);
        }
    }
}
