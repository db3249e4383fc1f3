// Stand-in for the Unity engine's scripting API: the objects, components and services the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool Dead { get { return destroyed; } }

        public static implicit operator bool(Object obj) { return obj is not null && !obj.Dead; }

        public static void Destroy(Object obj)
        {
            if (obj is not null) Engine.doomed.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool live;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unity runs Awake and OnEnable at once on an active object. Here a script added to a live
        /// object gets neither, though it still gets Start next frame.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            // A component without a matching method is skipped silently, where Unity reports a
            // missing receiver as an error by default.
            foreach (var component in components.ToArray())
                Engine.Call(component, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        /// <summary>
        /// Only the getter is overridden, so setting a component's name does not rename its
        /// GameObject as it does in Unity.
        /// </summary>
        public override string name { get { return gameObject.name; } }
        internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            if (Engine.Has(this, methodName)) Engine.invokes.Add(new Engine.Routine(this, null, methodName, time));
        }

        public void StartCoroutine(string methodName)
        {
            if (Engine.Has(this, methodName)) StartCoroutine((System.Collections.IEnumerator)Engine.Call(this, methodName, null));
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Step(new Engine.Routine(this, routine, null, 0));
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            // Local values are kept, whereas assigning parent in Unity keeps the world position.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) { return children[index]; }
    }

    public class RectTransform : Transform { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are lost when the process ends, unlike Unity, which keeps
        /// them between runs.
        /// </summary>
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out var v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum KeyCode { Escape, LeftShift }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static bool mouseDown, mouseUp;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void LoadLevel(int index) { Engine.pendingLevel = Engine.levels[index]; }
        /// <summary>
        /// Loads at the end of the frame and returns nothing, unlike Unity's AsyncOperation.
        /// </summary>
        public static void LoadLevelAsync(string name) { LoadLevel(name); }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Engine.quit = true; }
    }

    public enum AndroidActivityIndicatorStyle { Small }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { }
    }

    public class Camera : Behaviour
    {
        public float depth;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { PlayOneShot(new AudioClip { name = "its clip" }); }

        public void PlayOneShot(AudioClip clip)
        {
            // isPlaying never returns to false, unlike Unity, where it does once the clip ends.
            isPlaying = true;
            Debug.Log(name + " plays sound " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
    }

    public class AnimationState
    {
        public float speed = 1, length = 1;
        internal string clip;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal AnimationState current;
        float startTime;

        public AnimationState this[string name]
        {
            get
            {
                // Any name gets a one-second state, so Play never fails, whereas Unity's Play
                // returns false for a missing clip.
                if (!states.TryGetValue(name, out var state)) states[name] = state = new AnimationState { clip = name };
                return state;
            }
        }

        public bool Play(string name)
        {
            if (IsPlaying(name)) return true;
            if (current?.clip != name) Debug.Log(gameObject.name + " plays " + name);
            current = this[name];
            startTime = Time.time;
            return true;
        }

        public bool IsPlaying(string name)
        {
            return current != null && current.clip == name && Time.time - startTime < current.length / current.speed;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class NavMeshAgent : Behaviour { }
}
