// Stand-in for the Unity engine (UnityEngine): the frame loop (Engine, not Unity's), Time, Screen, Application,
// Resources, Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 1f / 30f;
        public static int frame;
        // set by the start: builds scene (name, -1) or (null, index) through Build and sets Application.loadedLevel(Name)
        public static Action<string, int> level_loader;
        // every error text printed from a callback since Reset
        public static readonly List<string> errors = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Doomed> destroy_queue = new List<Doomed>();
        internal static int deferring;
        internal static bool load_pending;
        internal static string load_name;
        internal static int load_index;
        static readonly HashSet<string> printed = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Timer { public MonoBehaviour target; public string method; public float due; }
        internal class Doomed { public Object obj; public float due; }

        public static void Frame()
        {
            frame++;
            // Each frame moves time forward by a fixed step times timeScale. Unity's deltaTime
            // instead follows the real time between frames.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.NextFrame();
            AwakePending();
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && !b.started && b.go.live) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.started && b.go.live) Call(b, "Update");
            Physics.Step(Time.deltaTime);
            RunTimers();
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.started && b.go.live) Call(b, "LateUpdate");
            GUI.Frame();
            for (int i = 0; i < destroy_queue.Count; i++)
                if (destroy_queue[i].due <= Time.time) { DestroyNow(destroy_queue[i].obj); destroy_queue.RemoveAt(i--); }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            if (load_pending) LoadPending();
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds / step)); i < n; i++) Frame();
        }

        public static void Reset()
        {
            foreach (GameObject o in objects) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
            objects.Clear(); components.Clear(); invokes.Clear(); routines.Clear(); destroy_queue.Clear(); errors.Clear(); printed.Clear();
            deferring = 0; frame = 0; load_pending = false;
            Time.time = 0; Time.timeScale = 1; Time.deltaTime = step * Time.timeScale;
            Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.quit_requested = false;
            Input.Reset(); GUI.Reset(); Physics.Reset(); Resources.Reset(); Random.Seed(1);
        }

        // Awake of everything made inside build waits until it returns, as a whole scene is loaded before any Awake
        public static void Build(Action build)
        {
            deferring++;
            try { build(); }
            finally { deferring--; }
            if (deferring == 0) AwakePending();
        }

        // an asset: not in the scene, gets no callbacks, is not found by GameObject.Find, survives LoadLevel
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.asset_root = true;
            return go;
        }

        internal static Component NewComponent(GameObject go, Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            components.Add(c);
            return c;
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in components) if (c is MonoBehaviour && !c.destroyed) list.Add((MonoBehaviour)c);
            return list;
        }

        internal static void Awake(MonoBehaviour b) { b.awoken = true; Call(b, "Awake"); }
        static void AwakePending()
        {
            for (int i = 0; i < components.Count; i++)
            {
                MonoBehaviour b = components[i] as MonoBehaviour;
                if (b != null && !b.awoken && b.go.live) Awake(b);
            }
        }
        // an object that becomes active: Awake for its behaviours not yet awake, then OnEnable for the enabled ones
        internal static void AwakeTree(GameObject go)
        {
            if (deferring > 0 || !go.live) return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || c.destroyed) continue;
                if (!b.awoken) Awake(b);
                if (b.enabled) Call(b, "OnEnable");
            }
            foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.self_active) AwakeTree(t.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length == 0)) m = mi;
            return methods[(type, name)] = m;
        }

        // calls a method by name, with arg if it takes one; an exception is printed and the frame goes on
        internal static bool Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                object result = m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, ps.Length == 0 ? null : new[] { arg ?? Default(ps[0].ParameterType) }, null);
                if (result is IEnumerator && name == "Start") StartCoroutine(b, (IEnumerator)result);
            }
            catch (Exception e) { Error(e); }
            return true;
        }
        static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        internal static bool HasMethod(MonoBehaviour b, string name) { return Method(b.GetType(), name) != null; }

        // like Unity's console: the message and the first line of the stack; the same text is printed once
        internal static void Error(Exception e)
        {
            string text = e.GetType().Name + ": " + e.Message;
            string stack = e.StackTrace;
            if (stack != null) text += "\n  " + stack.Split('\n')[0].Trim();
            Log(text);
        }
        internal static void Log(string text)
        {
            errors.Add(text);
            if (printed.Add(text)) Console.Error.WriteLine(text);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = b, routine = routine };
            routines.Add(c);
            Resume(c);
            return c;
        }
        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                c.wait = c.routine.Current;
            }
            catch (Exception e) { c.done = true; Error(e); }
        }
        static bool Ready(Coroutine c)
        {
            object w = c.wait;
            if (w is WWW) return ((WWW)w).Wait(step);
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            return true;
        }
        internal static void StopCoroutines(GameObject go)
        {
            foreach (Coroutine c in routines)
                if (IsUnder(c.owner.transform, go.transform)) c.done = true;
        }
        static bool IsUnder(Transform t, Transform ancestor) { for (; !(t is null); t = t.parent) if (ReferenceEquals(t, ancestor)) return true; return false; }

        static void RunTimers()
        {
            foreach (Timer t in invokes.ToArray())
            {
                if (t.due > Time.time) continue;
                invokes.Remove(t);
                if (t.target.destroyed) continue;
                if (!Call(t.target, t.method)) Log("Trying to Invoke method: " + t.target.GetType().Name + "." + t.method + " couldn't be called.");
            }
            invokes.RemoveAll(t => t.target.destroyed);
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) c.done = true;
                if (!c.done && Ready(c)) Resume(c);
            }
            routines.RemoveAll(c => c.done);
            foreach (Component c in components.ToArray())
                if (c is Animator && !c.destroyed && c.go.live && ((Animator)c).enabled) ((Animator)c).Tick(Time.deltaTime);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.Detach();
                Kill(go);
            }
            else if (obj is Component && !(obj is Transform))
            {
                obj.destroyed = true;
                ((Component)obj).go.components.Remove((Component)obj);
            }
            else if (!(obj is Transform)) obj.destroyed = true;
        }
        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform t in go.transform.children) Kill(t.gameObject);
        }

        static void LoadPending()
        {
            load_pending = false;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.is_asset && !go.transform.root.gameObject.keep) { go.transform.Detach(); Kill(go); }
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
            invokes.RemoveAll(t => t.target.destroyed);
            routines.RemoveAll(c => c.owner.destroyed);
            if (level_loader != null) level_loader(load_name, load_name != null ? -1 : load_index);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is always 1280 by 720 in this stub. In Unity, Screen.width and
        /// Screen.height give the current window size in pixels.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName = "";
        // set by Quit: the start ends the run
        public static bool quit_requested;
        public static void LoadLevel(string name) { Engine.load_pending = true; Engine.load_name = name; }
        public static void LoadLevel(int index) { Engine.load_pending = true; Engine.load_name = null; Engine.load_index = index; }
        /// <summary>
        /// Quit only sets a flag here, while Unity's Quit closes the running player.
        /// </summary>
        public static void Quit() { quit_requested = true; }
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone is always true here. In Unity it turns true only once the operation has finished.
        /// </summary>
        public bool isDone { get { return true; } }
    }

    public static class Resources
    {
        // the start's prefab table; null from it gives a blank placeholder prefab named after the path
        public static Func<string, Object> loader;
        static readonly Dictionary<string, GameObject> blanks = new Dictionary<string, GameObject>();
        internal static void Reset() { blanks.Clear(); }

        /// <summary>
        /// A path with no asset gives a placeholder here, while Unity's Resources.Load returns null
        /// for a missing asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object o = loader != null ? loader(path) : null;
            if (Object.Dead(o))
            {
                GameObject blank;
                if (!blanks.TryGetValue(path, out blank) || blank.destroyed) blanks[path] = blank = Engine.Prefab(path);
                o = blank;
            }
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (!(go is null) && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            if (!(go is null) && systemTypeInstance == typeof(GameObject)) return go;
            return o;
        }
        /// <summary>
        /// UnloadUnusedAssets frees nothing here and returns an operation that is already done.
        /// Unity's version frees assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
    }

    public static class Debug
    {
        /// <summary>
        /// Debug.Log writes the message to the standard error stream, not to Unity's console.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }
}
