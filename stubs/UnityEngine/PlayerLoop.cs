// Part of the engine stand-in: the player loop (frames, script messages, coroutines, Invoke), Time, Input and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    // Runs frames: Start, FixedUpdate, Update, Invoke, coroutines, LateUpdate, then pending destroys and level loads.
    public static class PlayerLoop
    {
        /// <summary>Seconds of game time per frame (before Time.timeScale).</summary>
        public static float Step = 1f / 30f;
        /// <summary>When true, each frame waits until Step seconds of real time have passed.</summary>
        public static bool RealTime;

        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static float fixedTime;
        internal static string pendingLevel;
        internal static int pendingFrame;
        internal static AsyncOperation pendingLoad;

        public static void RunFrames(int n) { for (int i = 0; i < n; i++) RunFrame(); }
        public static void RunSeconds(float seconds) => RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / Step - 1e-4)));
        /// <summary>Runs frames until done() is true or maxSeconds of game time passed; returns done().</summary>
        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            for (float t = 0; t < maxSeconds && !done(); t += Step) RunFrame();
            return done();
        }

        public static void RunFrame()
        {
            if (RealTime)
            {
                double wait = Time.realtime + Step - clock.Elapsed.TotalSeconds;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
            }
            Time.frameCount++;
            // Real time since startup moves on by exactly Step each frame, whatever the wall clock
            // did, so Time.realtimeSinceStartup is simulated here. In Unity it follows the real
            // clock.
            Time.realtime += Step;
            Time.deltaTime = Step * Time.timeScale;
            Time.gameTime += Time.deltaTime;

            foreach (MonoBehaviour mb in Scripts())
                if (!mb.started && Live(mb)) { mb.started = true; Messages.Call(mb, "Start", null); }

            fixedTime += Time.deltaTime;
            float dt = Time.deltaTime;
            for (int n = 0; fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0; n++)
            {
                // After five fixed steps in one frame, this stub throws the leftover fixed time
                // away. Unity bounds the catch-up through Time.maximumDeltaTime instead.
                if (n == 5) { fixedTime = 0; break; }
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Scripts()) if (mb.started) CallLive(mb, "FixedUpdate");
            }
            Time.deltaTime = dt;

            foreach (MonoBehaviour mb in Scripts()) if (mb.started) CallLive(mb, "Update");

            foreach (Invocation i in invokes.ToArray())
                if (Time.time >= i.at && invokes.Remove(i) && !i.owner.destroyed) Messages.Call(i.owner, i.method, null);

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.lastFrame < Time.frameCount && c.owner.go != null && c.owner.go.activeInHierarchy && c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);

            foreach (MonoBehaviour mb in Scripts()) if (mb.started) CallLive(mb, "LateUpdate");

            DestroyPending();
            if (pendingLevel != null && Time.frameCount >= pendingFrame)
            {
                string level = pendingLevel; pendingLevel = null;
                Application.Load(level);
                if (pendingLoad != null) { pendingLoad.isDone = true; pendingLoad = null; }
                DestroyPending();
            }
            Input.keysDown.Clear();
        }

        static void DestroyPending()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                Scene.DestroyNow(o);
            }
        }

        // enabled scripts on active objects
        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject g in Scene.AllObjects(false))
                foreach (Component c in g.comps) if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag && !mb.destroyed) list.Add(mb);
            return list;
        }
        static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabledFlag && mb.go.activeInHierarchy;
        static void CallLive(MonoBehaviour mb, string message)
        {
            if (Live(mb)) Messages.Call(mb, message, null);
        }

        /// <summary>Destroys every object (kept ones too), coroutines and invocations; for tests.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Scene.roots.ToArray()) Scene.DestroyNow(g);
            destroyQueue.Clear(); invokes.Clear(); coroutines.Clear();
            pendingLevel = null; pendingLoad = null;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            c.Step();
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == (object)owner && (method == null || c.method == method)) c.done = true;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal object wait;
        internal float until;
        internal int lastFrame;
        internal bool done;

        internal bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= until;
                case Coroutine c: return c.done;
                case WWW w: return w.isDone;
                case AsyncOperation a: return a.isDone;
                default: return true;
            }
        }
        internal void Step()
        {
            lastFrame = Time.frameCount;
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                done = true;
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds ws) until = Time.time + ws.seconds;
            else if (wait is IEnumerator nested) wait = PlayerLoop.Start(owner, nested, null);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress is only ever 0 or 1 here, while Unity reports values in between as a load goes
        /// on.
        /// </summary>
        public float progress => isDone ? 1 : 0;
    }

    // script messages found by name through reflection (private ones too), cached per type
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo Find(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            if (cache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t.Assembly != typeof(Object).Assembly && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != name || n > 1 || m.IsGenericMethodDefinition) continue;
                    if (found == null || (n == 1) == withArg) found = m;
                }
            return cache[key] = found;
        }
        internal static object Arg(MethodInfo m, object value)
        {
            Type p = m.GetParameters()[0].ParameterType;
            return value == null && p.IsValueType ? Activator.CreateInstance(p) : value;
        }

        internal static bool Call(MonoBehaviour mb, string name, object value = null)
        {
            MethodInfo m = Find(mb.GetType(), name, value != null);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { Arg(m, value) } : null);
                if (r is IEnumerator routine) PlayerLoop.Start(mb, routine, null);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
            catch (Exception e) { Debug.LogError("Failed to call " + name + " on " + mb.GetType().Name + ": " + e.Message); }
            return true;
        }
    }

    public sealed class Time
    {
        internal static double realtime, gameTime;
        public static float time => (float)gameTime;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup => (float)realtime;
        public static int frameCount { get; internal set; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Home = 278, Menu = 319 }

    public sealed class Input
    {
        /// <summary>Keys pressed this frame (cleared after each frame) and keys held; the start sets them.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        /// <summary>
        /// Settable here, as are Screen.width and height below. In Unity these are read-only.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKey(KeyCode key) => keysHeld.Contains(key) || keysDown.Contains(key);
    }

    public sealed class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;
    }
}
