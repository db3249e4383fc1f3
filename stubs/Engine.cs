// Stand-in for the Unity player loop: scene loading, frames, script messages, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public readonly MonoBehaviour owner;
            public readonly IEnumerator steps;
            public readonly string method;
            public float wait;
            public int frame = Engine.frame;
            public Routine(MonoBehaviour owner, IEnumerator steps, string method, float wait)
            {
                this.owner = owner; this.steps = steps; this.method = method; this.wait = wait;
            }
        }

        const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<string> levels = new List<string>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
        static readonly HashSet<string> reported = new HashSet<string>();
        internal static string pendingLevel;
        internal static int loadedLevel, frame;
        static bool building;
        public static bool quit;
        public const float FrameTime = 1f / 30;

        public static void Register(string level, Action build)
        {
            if (!levels.Contains(level)) levels.Add(level);
            builders[level] = build;
        }

        public static IEnumerable<GameObject> Objects { get { return objects; } }

        public static void Load(string level)
        {
            foreach (var root in objects.Where(o => o.transform.parent is null).ToArray()) Deactivate(root);
            // Old objects are only flagged destroyed; no OnDestroy message is sent, unlike Unity.
            foreach (var o in objects) o.destroyed = true;
            objects = new List<GameObject>();
            routines = new List<Routine>();
            invokes = new List<Routine>();
            doomed.Clear();
            building = true;
            builders[level]();
            building = false;
            loadedLevel = levels.IndexOf(level);
            foreach (var root in objects.Where(o => o.transform.parent is null).ToArray()) Refresh(root);
        }

        public static void Frame()
        {
            frame++;
            // Time advances by a fixed 1/30 s times timeScale, unlike Unity, which measures real
            // frame time.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started).ToArray())
            {
                if (!Running(script) || script.started) continue;
                script.started = true;
                var start = Call(script, "Start", null);
                if (start is IEnumerator steps) script.StartCoroutine(steps);
            }
            foreach (var script in Scripts().Where(s => s.started).ToArray())
                if (Running(script)) Call(script, "Update", null);
            foreach (var invoke in Due(invokes)) Call(invoke.owner, invoke.method, null);
            foreach (var routine in Due(routines)) Step(routine);
            Input.down.Clear();
            Input.up.Clear();
            Input.mouseDown = Input.mouseUp = false;
            foreach (var obj in doomed.ToArray()) Remove(obj);
            doomed.Clear();
            if (pendingLevel == null) return;
            var level = pendingLevel;
            pendingLevel = null;
            Load(level);
        }

        public static void PressKey(KeyCode key, bool pressed)
        {
            (pressed ? Input.down : Input.up).Add(key);
        }

        public static void Mouse(float x, float y, bool? pressed)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            if (pressed == true) Input.mouseDown = true;
            if (pressed == false) Input.mouseUp = true;
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>();
        }

        static bool Running(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        static List<Routine> Due(List<Routine> list)
        {
            var due = new List<Routine>();
            foreach (var r in list.ToArray())
            {
                if (r.frame == frame) continue;
                if (!r.owner) { list.Remove(r); continue; }
                r.wait -= Time.deltaTime;
                if (r.wait > 1e-4f) continue;
                list.Remove(r);
                due.Add(r);
            }
            return due;
        }

        internal static void Step(Routine routine)
        {
            if (!routine.owner.gameObject.activeInHierarchy || !routine.steps.MoveNext()) return;
            // Only WaitForSeconds delays the next step. Null, another IEnumerator or any other
            // yield resumes next frame, whereas Unity waits for a yielded IEnumerator to finish.
            var wait = routine.steps.Current as WaitForSeconds;
            var next = new Routine(routine.owner, routine.steps, null, wait == null ? 0 : wait.seconds);
            routines.Add(next);
        }

        internal static void Refresh(GameObject go)
        {
            if (building) return;
            bool now = go.activeInHierarchy;
            if (now && !go.live)
            {
                go.live = true;
                foreach (var c in go.components.ToArray())
                {
                    if (c is MonoBehaviour m && !m.awoken) { m.awoken = true; Call(c, "Awake", null); }
                    if (c is Behaviour b && b.enabled) Call(c, "OnEnable", null);
                }
            }
            else if (!now && go.live)
            {
                Deactivate(go);
                return;
            }
            foreach (var child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            if (go.live)
            {
                go.live = false;
                foreach (var c in go.components.OfType<Behaviour>().Where(b => b.enabled).ToArray()) Call(c, "OnDisable", null);
                routines.RemoveAll(r => r.owner.gameObject == go);
            }
            foreach (var child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                Deactivate(go);
                foreach (var child in go.transform.children.ToArray()) Remove(child.gameObject);
                go.transform.parent = null;
                objects.Remove(go);
            }
            obj.destroyed = true;
        }

        internal static bool Has(MonoBehaviour script, string method)
        {
            if (script.GetType().GetMethod(method, Methods, Type.EmptyTypes) != null) return true;
            if (reported.Add(script.GetType().Name + "." + method))
                Console.WriteLine("Error: " + script.GetType().Name + " has no method " + method);
            return false;
        }

        internal static object Call(Component target, string method, object value)
        {
            var args = value == null ? Type.EmptyTypes : new[] { value.GetType() };
            var info = target.GetType().GetMethod(method, Methods, null, args, null);
            return info?.Invoke(target, value == null ? null : new[] { value });
        }
    }
}
