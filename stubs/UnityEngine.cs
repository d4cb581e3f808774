// A plain stand-in for the Unity engine that lets the scripts run; it is not the engine.
// It holds only the members that src/ calls, and the host-side Engine calls that a scene and the
// frame loop need: the example and the tests play the editor and the player with them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal virtual bool Dead => false;

        public static implicit operator bool(Object o) => o != null && !o.Dead;

        public static GameObject Instantiate(GameObject original) =>
            Instantiate(original, original.transform.position, original.transform.rotation);

        // Copies the object and its components' field values into the scene; children are not copied.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            foreach (var component in original.components.Skip(1))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                for (var type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy;
        }

        /// <summary>
        /// Only GameObjects fit this cast, so a component passed in throws instead of being removed
        /// alone as in Unity; the object goes at the end of the first frame whose time reaches
        /// Time.time + t.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public bool active { get => activeSelf; set => SetActive(value); }
        public Transform transform { get; }
        internal readonly List<Component> components = new();
        internal bool destroyed;
        internal override bool Dead => destroyed;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            components.Add(transform = new Transform { gameObject = this });
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (destroyed) throw new InvalidOperationException(name + " has been destroyed but is still being accessed.");
            if (activeSelf == value) return;
            activeSelf = value;
            if (value) Engine.Wake(this);
            else Engine.Disable(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponentAttribute required in type.GetCustomAttributes(typeof(RequireComponentAttribute), true))
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // A name with '/' is a path down from a root object.
        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return Engine.objects.FirstOrDefault(g => g.activeSelf && OnPath(g.transform, path, path.Length - 1));
        }

        static bool OnPath(Transform t, string[] path, int i) =>
            t != null && t.gameObject.name == path[i] && (i > 0 ? OnPath(t.parent, path, i - 1) : path.Length == 1 || t.parent == null);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Dead => !gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awoke, started;

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);

        public bool IsInvoking() => Engine.invokes.Any(c => c.target == this);

        public static void print(object message) => Debug.Log(message);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponentAttribute : Attribute
    {
        public readonly Type type;
        public RequireComponentAttribute(Type type) => this.type = type;
    }

    // Host side: the scene's objects and the frame loop.
    public static class Engine
    {
        internal class Call { public MonoBehaviour target; public string method; public float due, repeat; }

        public static readonly List<GameObject> objects = new();
        internal static readonly List<Call> invokes = new();
        internal static readonly List<(GameObject target, float due)> destroys = new();

        // A spawn template: out of the loop and of Find until Instantiate copies it into the scene.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // Loads a new, empty scene: the objects are destroyed and pending invokes dropped.
        public static void NewScene()
        {
            foreach (var g in objects.ToList()) DestroyNow(g);
            invokes.Clear();
            destroys.Clear();
        }

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Behaviours())
                if (!b.started && b.gameObject.activeSelf && b) { b.started = true; Send(b, "Start"); }
            Run("FixedUpdate");
            // Bodies move by their velocity alone, once per frame scaled by deltaTime, with no
            // gravity or collisions, unlike Unity's physics, which also applies gravity and runs
            // on a fixed timestep.
            foreach (var body in Active<Rigidbody2D>())
            {
                var p = body.transform.position;
                body.transform.position = new Vector3(p.x + body.velocity.x * deltaTime, p.y + body.velocity.y * deltaTime, p.z);
            }
            Run("Update");
            // OnGUI runs once per frame here, while Unity calls it several times per frame, once
            // for each GUI event.
            Run("OnGUI");
            for (Call c; (c = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault()) != null;)
            {
                if (c.repeat > 0) c.due += c.repeat;
                else invokes.Remove(c);
                Send(c.target, c.method);
            }
            foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
        }

        // What the physics does when other's collider overlaps target's trigger.
        public static void Trigger(GameObject target, GameObject other)
        {
            // Only target's scripts get the message, whereas Unity sends OnTriggerEnter2D to
            // scripts on both objects.
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }

        internal static void Broadcast(string message)
        {
            foreach (var b in Behaviours()) Send(b, message);
        }

        // The components of type T on the scene's active objects.
        internal static IEnumerable<T> Active<T>() => objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>());

        static List<MonoBehaviour> Behaviours() => Active<MonoBehaviour>().ToList();

        static void Run(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && b.gameObject.activeSelf && b) Send(b, message);
        }

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            try { b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Wake(GameObject g)
        {
            if (!g.activeSelf || !objects.Contains(g)) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoke).ToList()) { b.awoke = true; Send(b, "Awake"); }
        }

        internal static void Disable(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.awoke).ToList()) Send(b, "OnDisable");
        }

        static void DestroyNow(GameObject g)
        {
            if (!objects.Remove(g)) return;
            g.destroyed = true;
            // Scripts of a destroyed object get OnDisable only if it was active and never get
            // OnDestroy, which Unity also sends.
            if (g.activeSelf) Disable(g);
            invokes.RemoveAll(c => c.target.gameObject == g);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static float Distance(Vector3 a, Vector3 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));

        /// <summary>
        /// Prints plain float values, e.g. (-5, 30, 0), while Unity's Vector3 prints fixed
        /// decimals.
        /// </summary>
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public record struct Vector2(float x, float y);

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1f, 0f, 0f, 1f);
        public static Color yellow => new(1f, 0.92f, 0.016f, 1f);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    // The console: what was logged is kept here.
    public static class Debug
    {
        public static readonly List<string> logs = new();
        public static void Log(object message) => logs.Add("" + message);

        public static void LogException(Exception exception)
        {
            logs.Add(exception.ToString());
            Console.Error.WriteLine(exception);
        }
    }

    // In memory; a missing key, or one saved as the other type, reads the default (0 unless given).
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new();
        public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int i ? i : 0;
        public static float GetFloat(string key, float defaultValue = 0f) => prefs.GetValueOrDefault(key) is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
    }

    public class GUIText : Component
    {
        public string text;
    }

    public static class GUILayout
    {
        public static string label;
        public static void Label(string text) => label = text;
    }

    // Keeps what it played, clip by clip.
    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>
        /// Nothing reads this flag, so no clip plays when an object wakes; Unity plays the set clip
        /// on Awake.
        /// </summary>
        public bool playOnAwake = true;
        public readonly List<AudioClip> played = new();
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Button : Component { }
}

namespace UnityEngine.SceneManagement
{
    // There are no scene files: the scene asked for is logged.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Debug.Log("Scene asked for: " + sceneName);
    }
}
