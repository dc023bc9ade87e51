// Stand-in for the Unity engine (UnityEngine), which is not here: only the members the scripts call, and Engine,
// the host side that the example uses to play Unity's part (player loop, Invoke and coroutine timers, pointer).
// Nothing is drawn or heard: textures and clips are named placeholders, and what the engine does is logged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject is removed here, at once and with its children, and any other object
        /// is ignored; Unity also destroys components and defers destruction to the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj) => (obj as GameObject)?.Remove();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        // Awake runs when a component is on an active object for the first time
        public void SetActive(bool value)
        {
            // Activation only runs Awake here; Unity also sends OnEnable, and OnDisable on
            // deactivation.
            activeSelf = value;
            Wake();
        }

        void Wake()
        {
            if (!activeInHierarchy) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Wake();
            foreach (var child in transform.children.ToList()) child.gameObject.Wake();
        }

        internal void Remove()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (var child in transform.children.ToList()) child.gameObject.Remove();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) (component as MonoBehaviour)?.Wake();
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        // itself and its active descendants
        public T[] GetComponentsInChildren<T>() where T : Component =>
            components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf)
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        /// <summary>
        /// A method that no component has is skipped silently here, whereas Unity by default logs
        /// an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool awoken;
        internal bool started;

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Call("Awake");
        }

        internal object Call(string methodName) => GetType().GetMethod(methodName, Any)?.Invoke(this, null);

        public void Invoke(string methodName, float time) => Engine.After(time, this, () => Call(methodName));

        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Call(methodName);
            Action step = null;
            step = () =>
            {
                if (routine.MoveNext()) Engine.After((routine.Current as WaitForSeconds)?.seconds ?? 0, this, step);
            };
            step();
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain position: in this stub, moving a parent leaves its children where they are,
        /// unlike Unity, where a child moves with its parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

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

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => default;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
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
    }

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

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public class HideInInspector : Attribute { }

    public class Texture : Object { }

    public class AudioClip : Object { }

    public class GUIElement : Component
    {
        public Color color;
    }

    public class GUITexture : GUIElement
    {
        public Rect pixelInset;
        public Texture texture;

        // placed as the legacy GUI places it: position and scale are fractions of the screen, the inset is in pixels
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position, s = transform.localScale;
            return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x,
                p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
                s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text;
        public int fontSize;
    }

    public static class Screen
    {
        /// <summary>
        /// These are settable fields here; Unity's Screen.width and height are read-only and give
        /// the display's size.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    // the host feeds the pointer as the mouse, as Unity does for a touch; no touches of their own
    public static class Input
    {
        public static Vector3 mousePosition;
        /// <summary>
        /// Touches are always empty here, and GetKeyDown below is always false, unlike Unity, which
        /// reports the device's touches and keys.
        /// </summary>
        public static Touch[] touches => Array.Empty<Touch>();
        internal static bool held, pressed;

        public static bool GetMouseButtonDown(int button) => pressed;

        public static bool GetMouseButton(int button) => held;

        public static bool GetKeyDown(KeyCode key) => false;
    }

    // ints and strings are kept apart, as Unity keeps them
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;

        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => values[key] = value;

        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake, loop;
        public float spatialBlend, volume = 1;
        /// <summary>
        /// Stays true after Play until Stop is called; in Unity it turns false on its own once a
        /// non-looping clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource plays " + clip?.name + (loop ? " (looping)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
            Debug.Log("AudioSource stops " + clip?.name);
        }

        /// <summary>
        /// The volumeScale argument is ignored here, unlike Unity, which scales the one-shot's
        /// volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Debug.Log("AudioSource plays " + clip?.name + " once");
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // the Menu, TrainSelection and Loading scenes are not in this commit: loading one only names it
    public static class Application
    {
        public static string loadedLevelName = "";

        /// <summary>
        /// Only records and logs the name here; Unity loads that scene and destroys the current
        /// scene's objects that are not marked to persist.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Debug.Log("LoadLevel " + name);
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class WWW
    {
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }

    // the host side: the example builds the scenes, then drives frames and the pointer through this
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(float at, MonoBehaviour owner, Action act)> timers = new List<(float, MonoBehaviour, Action)>();
        static GameObject pressedObject;
        static float time;

        internal static void After(float seconds, MonoBehaviour owner, Action act) => timers.Add((time + seconds, owner, act));

        // one frame: Start once before the first Update, Update on active objects, then due Invokes and coroutines
        public static void Frame(float seconds)
        {
            time += seconds;
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in live.Where(b => b.started && b.gameObject.activeInHierarchy)) b.Call("Update");
            foreach (var t in timers.Where(t => t.at <= time).OrderBy(t => t.at).ToList())
            {
                timers.Remove(t);
                if (!t.owner.gameObject.destroyed) t.act();
            }
            Input.pressed = false;
        }

        public static void Run(float seconds)
        {
            for (var end = time + seconds - 0.001f; time < end;) Frame(1 / 30f);
        }

        // a press sends OnMouseDown to the object whose GUITexture is under the pointer, the release OnMouseUp
        public static void Press(Vector2 at)
        {
            Input.mousePosition = at;
            Input.held = Input.pressed = true;
            pressedObject = objects.LastOrDefault(o => o.activeInHierarchy && o.GetComponent<GUITexture>()?.GetScreenRect().Contains(at) == true);
            pressedObject?.SendMessage("OnMouseDown");
        }

        public static void Move(Vector2 to) => Input.mousePosition = to;

        public static void Release()
        {
            Input.held = false;
            pressedObject?.SendMessage("OnMouseUp");
            pressedObject = null;
        }

        // a fresh start: no objects, no timers, no saved prefs
        public static void Clear()
        {
            objects.Clear();
            timers.Clear();
            time = 0;
            Input.held = Input.pressed = false;
            PlayerPrefs.DeleteAll();
            Application.loadedLevelName = "";
            AudioListener.volume = 1;
        }
    }
}
