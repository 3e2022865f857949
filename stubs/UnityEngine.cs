// Stand-in for the Unity engine (namespace UnityEngine): only the members that src/ calls, written from
// those callers. It is not Unity: there is no renderer, physics or audio device. Objects, components, the
// life cycle, coroutines, PlayerPrefs and scene loading work as the scripts expect; the frame loop,
// input and scene building are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Unity's Object overloads == so that a destroyed object compares equal to null. This stub
    /// keeps plain reference equality, so a destroyed object never equals null here.
    /// </summary>
    public class Object
    {
        string ownName;
        public virtual string name { get { return ownName; } set { ownName = value; } }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (activeInHierarchy) Engine.AwakeTree(this);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() where T : class
        {
            var found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found) where T : class
        {
            if (!go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour) Engine.Awake(behaviour);
            return component;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// The position is stored per object, not relative to the parent, so moving a parent leaves
        /// its children where they are. In Unity, children move with their parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // As in Unity, == is approximate: equal when the squared distance is below 1e-10.
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f;
        }

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
    }

    /// <summary>A named placeholder: no art is drawn here.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds the clip plays; 0 keeps it playing until Stop (music).</summary>
        public float length = 1;
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>The speaker: Play writes a line naming its clip when it starts a clip that is not already playing.</summary>
    public class AudioSource : Behaviour
    {
        AudioClip current;
        double endsAt;
        public AudioClip clip { get; set; }
        public bool isPlaying => current != null && (current.length == 0 || Engine.unscaledTime < endsAt);

        public void Play()
        {
            // Unity's Play restarts a clip that is already playing. Here the call is ignored while
            // the same clip is still playing.
            if (clip == null || (isPlaying && current == clip)) return;
            current = clip;
            endsAt = Engine.unscaledTime + clip.length;
            Engine.Write("sound: " + clip.name);
        }

        public void Stop() { current = null; }
    }

    public class Material : Object
    {
        public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material[] materials { get; set; } = new Material[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public int sortingOrder { get; set; }
    }

    /// <summary>Keeps the parameters the scripts set; there is no state machine.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class Rigidbody2D : Component { }

    public class BoxCollider2D : Behaviour { }

    public class Camera : Behaviour
    {
        public float aspect { get; set; }
        /// <summary>
        /// Unity picks the first enabled camera tagged MainCamera. This stub instead looks up an
        /// active object named "Main Camera".
        /// </summary>
        public static Camera main => GameObject.Find("Main Camera")?.GetComponent<Camera>();
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>Integer settings kept in a file, key=value a line, read back by the next run.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string path = "PlayerPrefs.txt";

        /// <summary>Points the settings at another file and reads it (for tests).</summary>
        public static void UseFile(string file)
        {
            path = file;
            values = null;
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path))
                        {
                            int eq = line.LastIndexOf('=');
                            if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int value)) values[line.Substring(0, eq)] = value;
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
    }

    /// <summary>
    /// Unity's Resources.Load gives null for a path with no asset. This stub returns a new
    /// placeholder for any path.
    /// </summary>
    public static class Resources
    {
        /// <summary>A placeholder asset named after its path: an AudioClip for the Sound/ paths.</summary>
        public static Object Load(string path) => path.StartsWith("Sound/") ? new AudioClip(path.Substring(6)) : new Sprite(path);
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        /// <summary>
        /// No browser opens and the URL is only written out, whereas Unity hands it to the system.
        /// </summary>
        public static void OpenURL(string url) => Engine.Write("open url: " + url);

        public static void Quit()
        {
            PlayerPrefs.Save();
            Engine.quitting = true;
            Engine.Write("quit");
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Write("log: " + message);

        /// <summary>Draws in the editor only: nothing here.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }
}
