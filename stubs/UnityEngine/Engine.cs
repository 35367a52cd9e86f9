// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run here, since
// Unity itself cannot. The frame loop, time, input, coroutines and scenes. A host (a test or the
// example) plays the engine's part: it creates the objects a scene would hold, sets their fields,
// presses keys, delivers contacts with SendMessage and runs frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static string activeScene = "", sceneToLoad;
        static readonly List<(AsyncOperation operation, string scene, int frame)> asyncLoads = new List<(AsyncOperation, string, int)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static double clock, fixedClock;
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }

        /// <summary>Empties the scene and restores time and input, as a fresh start of the game.</summary>
        public static void Reset(string sceneName = "")
        {
            OpenScene(sceneName);
            toDestroy.Clear();
            routines.Clear();
            invokes.Clear();
            asyncLoads.Clear();
            clock = fixedClock = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.time = 0;
            Input.Clear();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>
        /// One frame of the given length (0.02 s by default): new scripts' Awake then Start, a
        /// FixedUpdate step and physics step for each fixedDeltaTime of scaled time (none or several
        /// when the frame is shorter or longer), Update, coroutines and invokes, then destroys and
        /// scene loads.
        /// </summary>
        public static void Frame(float seconds = 0.02f)
        {
            StartNewScripts();
            float frameTime = seconds * Time.timeScale;
            fixedClock += frameTime;
            // Unity limits how much scaled time one frame can feed to fixed steps through
            // Time.maximumDeltaTime, but this loop has no limit, so a 1-second frame at the
            // default 0.02 step runs 50 FixedUpdate and physics steps.
            while (fixedClock >= Time.fixedDeltaTime - 1e-6)
            {
                fixedClock -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour m in Running()) Call(m, "FixedUpdate");
                foreach (GameObject g in objects.ToArray())
                    if (g.active && !g.destroyed && g.GetComponent<Rigidbody2D>() is Rigidbody2D body) body.Step(Time.fixedDeltaTime);
            }
            Time.deltaTime = frameTime;
            clock += frameTime;
            Time.time = (float)clock;
            // Unity calls LateUpdate on each script after every Update, but this frame loop never
            // calls LateUpdate, OnEnable, OnDisable or OnDestroy.
            foreach (MonoBehaviour m in Running()) Call(m, "Update");
            RunInvokes();
            RunRoutines();
            EndOfFrame();
            Input.NextFrame();
            frameCount++;
        }

        static void StartNewScripts()
        {
            List<MonoBehaviour> ready = pending.Where(m => !m.destroyed && !m.gameObject.destroyed && m.gameObject.active).ToList();
            foreach (MonoBehaviour m in ready.Where(m => !m.awoken))
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            foreach (MonoBehaviour m in ready.Where(m => m.enabled))
            {
                m.started = true;
                pending.Remove(m);
                Call(m, "Start");
            }
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
                if (g.active && !g.destroyed)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour m && m.started && m.enabled && !m.destroyed) list.Add(m);
            return list;
        }

        /// <summary>Calls a script's method by name as Unity does; an exception is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour m, string method, params object[] args)
        {
            if (m.destroyed || !m.gameObject.active || m.gameObject.destroyed) return;
            MethodInfo info = Method(m.GetType(), method, args);
            if (info == null) return;
            try
            {
                if (info.Invoke(m, args) is IEnumerator routine) StartCoroutine(m, routine);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{m.GetType().Name}.{method}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        static MethodInfo Method(Type type, string name, object[] args)
        {
            if (methods.TryGetValue((type, name, args.Length), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args.Length);
            return methods[(type, name, args.Length)] = found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        // Runs the routine to its next yield; false once it has ended.
        static bool Advance(Routine r)
        {
            r.frame = frameCount;
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{r.owner.GetType().Name} coroutine: {e.GetType().Name}: {e.Message}");
                return false;
            }
            if (r.body.Current is WaitForSeconds wait) r.resumeAt = clock + wait.seconds;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || r.owner.gameObject.destroyed)
                {
                    routines.Remove(r);
                    continue;
                }
                object waitingOn = r.body.Current;
                // A yielded Coroutine or IEnumerator is neither run nor waited on here, so the
                // routine resumes on the next frame as after yield return null, while Unity waits
                // for the nested coroutine to finish.
                bool ready = r.frame < frameCount && r.owner.gameObject.active
                    && (!(waitingOn is WaitForSeconds) || clock >= r.resumeAt - 1e-6)
                    && (!(waitingOn is AsyncOperation op) || op.isDone);
                if (ready && !Advance(r)) routines.Remove(r);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, clock + delay));

        static void RunInvokes()
        {
            foreach (var call in invokes.ToArray())
            {
                if (clock < call.due - 1e-6 && !call.owner.destroyed) continue;
                invokes.Remove(call);
                if (call.owner.destroyed) continue;
                if (Method(call.owner.GetType(), call.method, new object[0]) == null)
                    Console.Error.WriteLine($"Trying to Invoke method: {call.owner.GetType().Name}.{call.method} couldn't be called.");
                else
                    Call(call.owner, call.method);
            }
        }

        internal static AsyncOperation LoadAsync(string scene)
        {
            AsyncOperation operation = new AsyncOperation();
            asyncLoads.Add((operation, scene, frameCount));
            return operation;
        }

        static void EndOfFrame()
        {
            foreach (Object o in toDestroy.ToArray())
            {
                if (o is GameObject g)
                {
                    Remove(g);
                    objects.Remove(g);
                }
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            toDestroy.Clear();
            foreach (var load in asyncLoads.Where(l => l.frame < frameCount).ToList())
            {
                load.operation.isDone = true;
                sceneToLoad = load.scene;
                asyncLoads.Remove(load);
            }
            if (sceneToLoad != null) OpenScene(sceneToLoad);
        }

        // The old scene's objects go; the new scene starts empty.
        static void OpenScene(string sceneName)
        {
            foreach (GameObject g in objects) Remove(g);
            objects.Clear();
            pending.Clear();
            activeScene = sceneName;
            sceneToLoad = null;
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static float time;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist, and their numeric values are not Unity's, whose KeyCode values
        /// follow character codes (E is 101 there).
        /// </summary>
        None, E, W, X, Z, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, LeftControl
    }

    /// <summary>The host presses and releases keys; a press or release is seen during the next frame only.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        /// <summary>"Horizontal" is -1, 0 or 1 from the held arrow keys.</summary>
        public static float GetAxis(string axisName)
        {
            // Unity's default Horizontal axis also reads A and D and eases toward its target
            // through sensitivity and gravity, but this stub jumps straight to -1, 0 or 1. Any
            // other axis name gives 0 here, where Unity throws for an axis the Input Manager does
            // not define.
            if (axisName != "Horizontal") return 0;
            return (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0);
        }

        /// <summary>"Fire1" is on the left Control key.</summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && down.Contains(KeyCode.LeftControl);

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            NextFrame();
        }
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class Coroutine : YieldInstruction
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>A load takes effect at the end of the frame and removes the old scene's objects; the new scene starts empty.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}

// Namespaces the scripts name in using directives; the scripts use nothing from them.
namespace UnityEngine.UI { }
namespace UnityEngine.Scripting { }
namespace UnityEngine.Animations { }
