// A plain stand-in for the Unity engine: only the members the game's scripts call, and the engine's
// frame loop (Engine.Frame) with the scenes that its host registers. It is not Unity and renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }   // seconds since the last frame
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random(1);   // the same seed each run, so a run repeats
        public static int Range(int min, int max) => random.Next(min, max);   // max excluded
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Input
    {
        internal static KeyCode[] pressed = new KeyCode[0];   // keys pressed in this frame
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        /// <summary>
        /// Same as GetKeyDown here: a key counts only in the frame it is sent, whereas in Unity
        /// GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => pressed.Contains(key);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values are lost when the process ends, unlike Unity, which
        /// stores them across runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, which the tests capture; Unity writes to its own console and
        /// log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting; unlike Unity's player, the process keeps running.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public class Object
    {
        public string name;
        /// <summary>
        /// Removes a GameObject at once and ignores any other object, whereas Unity destroys after
        /// the current Update loop and can also destroy components.
        /// </summary>
        public static void Destroy(Object obj) => Engine.objects.Remove(obj as GameObject);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name, params Type[] components)   // made in the scene being loaded, with a Transform first
        {
            this.name = name;
            foreach (Type type in components.Prepend(typeof(Transform)))
            {
                var component = (Component)Activator.CreateInstance(type);
                component.gameObject = this;
                this.components.Add(component);
            }
            transform = GetComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        internal IEnumerable<MonoBehaviour> scripts => components.OfType<MonoBehaviour>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position += translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    public class Rigidbody2D : Component { }

    public class Animator : Component
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out int value) ? value : 0;
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Sprite : Object { }

    public static class Engine   // the engine's part: its frame loop, and the scenes of the build
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();   // each makes its scene's objects
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string scene, sceneToLoad;

        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Time.deltaTime = deltaTime;
            Input.pressed = keys;
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.awoken) Call(script, "Awake");
                script.awoken = true;
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started) Call(script, "Start");
                script.started = true;
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (objects.Contains(script.gameObject) && script.gameObject.activeSelf) Call(script, "Update");
            }
            Input.pressed = new KeyCode[0];
            if (sceneToLoad == null) return;
            scene = sceneToLoad;   // the load takes effect after the frame
            sceneToLoad = null;
            objects.Clear();
            scenes[scene]();
        }

        static IEnumerable<MonoBehaviour> Scripts() => objects.Where(o => o.activeSelf).SelectMany(o => o.scripts).ToArray();

        static void Call(MonoBehaviour script, string message)   // called by name, whatever its access
        {
            script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Tilemaps
{
    public class TilemapRenderer : Renderer { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public GameObject[] GetRootGameObjects() => Engine.objects.ToArray();
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
