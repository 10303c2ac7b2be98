// Stand-in for the Unity engine (namespaces UnityEngine, UnityEngine.UI and
// UnityEngine.SceneManagement): the members that the game's scripts call, working on plain objects.
// Engine.cs beside it runs the frames and takes the host's scenes and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###}, {z:0.###})");
    }

    /// <summary>Never clamped, as in Unity.</summary>
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public enum KeyCode { Escape }

    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.destroyQueue.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? ((Component)target).gameObject;
            Engine.Root(go).keep = true;
        }
    }

    /// <summary>A named placeholder: there is no art here.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds what RequireComponent names first; at run time Awake runs at once.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (!Engine.building && component is MonoBehaviour behaviour && activeInHierarchy) Engine.Awake(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the method on every MonoBehaviour here; one that returns IEnumerator starts as a coroutine.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!Engine.Send(this, methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Active objects only, else null.</summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }

        public void StartCoroutine(string methodName, object value)
        {
            if (!Engine.Call(this, methodName, value)) Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
        }

        /// <summary>Runs to the first yield at once.</summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.StartRoutine(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Translation only: a child's position is its parent's plus its local position.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        /// <summary>There are no animation clips here, so there is nothing to put back.</summary>
        public void Rebind() { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>Centred on its object, 2D: x and y of size, times the object's scale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>An orthographic camera at the origin over a 1280x720 screen, 72 pixels a world unit.</summary>
    public class Camera : Behaviour
    {
        public static readonly Camera main = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 640) / 72f, (p.y - 360) / 72f, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x * 72f + 640, p.y * 72f + 360, p.z);
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>The host holds a key for one frame, so both are true in that frame only.</summary>
        public static bool GetKey(KeyCode key) => Engine.keyDown == key;
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture)); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    /// <summary>In memory, or kept in the file that the host names with Open.</summary>
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static void Open(string path)
        {
            file = path;
            values = new Dictionary<string, int>();
            if (path != null && File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(p => p.Length == 2))
                    values[line[0]] = int.Parse(line[1], CultureInfo.InvariantCulture);
        }

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>The host stands in for an Android device.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;

        /// <summary>Set by Quit; the host ends then.</summary>
        public static bool hasQuit;

        /// <summary>There is no browser: prints the address.</summary>
        public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }

        public static void Quit()
        {
            Engine.Print("Application.Quit");
            hasQuit = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public int buildIndex { get; }
        public string name { get; }
        public Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
    }

    /// <summary>A load takes effect at the start of the next frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.Load(Array.FindIndex(Engine.Scenes, s => s.name == sceneName), sceneName); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Engine.Load(sceneBuildIndex, sceneBuildIndex.ToString(CultureInfo.InvariantCulture)); }
        public static Scene GetActiveScene() => Engine.scene;
    }
}
