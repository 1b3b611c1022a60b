// Stand-in for the Unity engine (UnityEngine), which cannot run here. Nothing is drawn or heard; it
// keeps what the scripts rely on: the object lifecycle and its messages, frames, coroutines,
// Instantiate, PlayerPrefs, Resources and images' sizes. The host (player/) calls Engine.Step for
// each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable 660, 661
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;

        public string name { get; set; }

        public int GetInstanceID() => id;

        public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;

        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is queued; a component or any other object passed here stays
            // alive, whereas Unity destroys components and assets too.
            if (obj is GameObject gameObject)
                Engine.doomed.Add(gameObject);
        }

        /// <summary>
        /// Does nothing here; in Unity it keeps the root object alive when another scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>
        /// Only GameObjects can be cloned here, since a component fails the cast with
        /// InvalidCastException; Unity clones a component's whole object and returns the copy's
        /// component.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object =>
            (T)(Object)Engine.Clone((GameObject)(Object)original, parent);
    }
#pragma warning restore 660, 661

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        /// <summary>
        /// Every object gets a RectTransform here, where Unity gives a plain Transform unless a UI
        /// component needs a RectTransform.
        /// </summary>
        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = Add(new RectTransform());
            Engine.roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Refresh();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Awake and OnEnable run at once when the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            var component = Add((Component)Activator.CreateInstance(componentType, true));
            Refresh();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                Engine.behaviours.Add(behaviour);
            return component;
        }

        /// <summary>Brings each behaviour below in line with its object's active state.</summary>
        internal void Refresh()
        {
            foreach (var behaviour in GetComponents<MonoBehaviour>())
                behaviour.SetLive(activeInHierarchy);
            foreach (var child in transform.children.ToArray())
                child.gameObject.Refresh();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        public Quaternion localRotation;

        /// <summary>
        /// The world position here is only the sum of local positions up the chain and ignores the
        /// parents' rotation and scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get => (parentTransform is null ? Vector3.zero : parentTransform.position) + localPosition;
            set => localPosition = value - (parentTransform is null ? Vector3.zero : parentTransform.position);
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                Attach(value);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        internal void Attach(Transform newParent)
        {
            if (parentTransform is null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent is null) Engine.roots.Add(gameObject); else newParent.children.Add(this);
            gameObject.Refresh();
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, live, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the first step at once; on an inactive object nothing starts.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Engine.Advance(this, coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => coroutines.Remove(routine);

        /// <summary>Awake once, then OnEnable; OnDisable on leaving, which ends the coroutines.</summary>
        internal void SetLive(bool on)
        {
            if (on == live || destroyed)
                return;
            if (on && !awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
                if (live || !gameObject.activeInHierarchy)
                    return;
            }
            live = on;
            if (!on)
                coroutines.Clear();
            Engine.Send(this, on ? "OnEnable" : "OnDisable");
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        internal Func<bool> done;
        public bool isDone => done();
    }

    /// <summary>The frames: the host calls Step once a frame and reads the scene through Roots.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static double time;
        static int frame;

        public static IReadOnlyList<GameObject> Roots => roots;

        /// <summary>Start, Update, coroutines, LateUpdate, then the objects destroyed this frame.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (var behaviour in behaviours.ToArray())
                if (behaviour.live && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            foreach (var behaviour in behaviours.ToArray())
                if (behaviour.live && behaviour.started)
                    Send(behaviour, "Update");
            foreach (var behaviour in behaviours.ToArray())
                foreach (var coroutine in behaviour.coroutines.ToArray())
                    if (behaviour.live && behaviour.coroutines.Contains(coroutine) && coroutine.frame < frame && Ready(coroutine))
                        Advance(behaviour, coroutine);
            foreach (var behaviour in behaviours.ToArray())
                if (behaviour.live && behaviour.started)
                    Send(behaviour, "LateUpdate");
            while (doomed.Count > 0)
            {
                var gameObject = doomed[0];
                doomed.RemoveAt(0);
                Kill(gameObject);
            }
        }

        /// <summary>
        /// Any other yielded value, a nested IEnumerator or Coroutine included, resumes on the next
        /// frame, whereas Unity waits for a nested coroutine to finish.
        /// </summary>
        static bool Ready(Coroutine coroutine) =>
            coroutine.wait is WaitForSeconds ? time >= coroutine.resumeAt : !(coroutine.wait is AsyncOperation operation) || operation.isDone;

        internal static void Advance(MonoBehaviour behaviour, Coroutine coroutine)
        {
            coroutine.frame = frame;
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e) { Console.WriteLine(e); more = false; }
            if (!more)
            {
                behaviour.coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current;
            if (coroutine.wait is WaitForSeconds wait)
                coroutine.resumeAt = time + wait.seconds;
        }

        /// <summary>Calls a message by name, private ones too; an exception is logged, as Unity does.</summary>
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            // The return value is dropped, so a Start written as an IEnumerator only builds its
            // iterator and never runs its body, unlike Unity, which runs such a Start as a
            // coroutine.
            try { method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { Console.WriteLine(e); }
        }

        static void Kill(GameObject gameObject)
        {
            if (gameObject.destroyed)
                return;
            // Sends OnDisable through SetActive but never OnDestroy, which Unity sends to each
            // destroyed behaviour.
            gameObject.SetActive(false);
            var parent = gameObject.transform.parent;
            if (parent is null) roots.Remove(gameObject); else parent.children.Remove(gameObject.transform);
            MarkDestroyed(gameObject);
        }

        static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (var component in gameObject.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour)
                    behaviours.Remove(behaviour);
            }
            foreach (var child in gameObject.transform.children)
                MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Clones the hierarchy. Public and [SerializeField] fields of value types, strings, objects and
        /// lists or arrays of them are copied, pointing at the clones where they point inside.
        /// </summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            copy.transform.Attach(parent);
            // Fields of other reference types, such as a UnityEvent or a [Serializable] class,
            // keep what the fresh instance's initializers gave them, whereas Unity copies
            // serializable classes and an event's persistent listeners into the clone.
            foreach (var pair in map)
                if (pair.Key is Component component)
                    CopyFields(component, (Component)pair.Value, map);
            copy.SetActive(original.active);
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(parent is null ? original.name + "(Clone)" : original.name) { active = !(parent is null) && original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components.Skip(1))
                map[component] = copy.Add((Component)Activator.CreateInstance(component.GetType(), true));
            if (!(parent is null))
                copy.transform.Attach(parent);
            foreach (var child in original.transform.children)
                Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            object Map(object value) => value is Object obj && map.TryGetValue(obj, out var clone) ? clone : value;
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                        continue;
                    var fieldType = field.FieldType;
                    var element = fieldType.IsArray ? fieldType.GetElementType()
                        : fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>) ? fieldType.GetGenericArguments()[0] : null;
                    var value = field.GetValue(from);
                    if (Copied(fieldType))
                        field.SetValue(to, Map(value));
                    else if (element != null && Copied(element) && value is IList list)
                    {
                        var items = list.Cast<object>().Select(Map).ToArray();
                        var copy = fieldType.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(fieldType);
                        if (copy is Array array) Array.Copy(items, array, items.Length); else foreach (var item in items) copy.Add(item);
                        field.SetValue(to, copy);
                    }
                }
        }

        static bool Copied(Type type) => type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => default;

        public static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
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

        public static Vector3 zero => default;
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion { }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static Logger unityLogger { get; } = new Logger();
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Logger
    {
        public void Log(string tag, object message) => Console.WriteLine(tag + ": " + message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        /// <summary>GAME_DATA_PATH moves it, e.g. to a temporary folder for tests and tries.</summary>
        public static string persistentDataPath =>
            Directory.CreateDirectory(Environment.GetEnvironmentVariable("GAME_DATA_PATH")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "HairGame")).FullName;
    }

    /// <summary>Kept in prefs.txt under Application.persistentDataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static string FilePath => Path.Combine(Application.persistentDataPath, "prefs.txt");

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Prefs.TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(FilePath, Prefs.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Resources
    {
        /// <summary>A file under the output's Resources/ with this path and any extension, else null.</summary>
        public static T Load<T>(string path) where T : Object
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null)
                return null;
            // Any file with the name yields a new empty T whatever the file holds, and each call
            // makes another object, whereas Unity returns null when the asset is not a T and hands
            // back the same loaded asset on repeat calls.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileName(path);
            if (asset is TextAsset textAsset)
                textAsset.text = File.ReadAllText(file);
            return asset;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object { }

    /// <summary>No sound device: a source only records its clip and whether it plays.</summary>
    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;

        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false here because no time passes for the clip, while in Unity it
        /// drops to false once a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = clip;
        /// <summary>
        /// Does nothing here; Unity plays the clip once over whatever the source is already
        /// playing.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        /// <summary>
        /// Only a stored number here; in Unity it sets the master volume of all sound.
        /// </summary>
        public static float volume = 1;
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>Takes the image's real size; false when the bytes are no image.</summary>
        public bool LoadImage(byte[] data)
        {
            var info = StbImageSharp.ImageInfo.FromStream(new MemoryStream(data));
            if (info == null)
                return false;
            width = info.Value.Width;
            height = info.Value.Height;
            return true;
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }
        /// <summary>
        /// Only the rect is kept; the texture and pivot are dropped, where a Unity sprite keeps
        /// both.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect };
    }

    /// <summary>No Android here: calls are logged and hand back a stand-in object.</summary>
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className) => this.className = className;

        public void Call(string methodName, params object[] args) => Java<object>(methodName);
        public T CallStatic<T>(string methodName, params object[] args) => Java<T>(methodName);
        public T GetStatic<T>(string fieldName) => Java<T>(fieldName);

        T Java<T>(string member)
        {
            Debug.Log("Android: " + className + "." + member);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
