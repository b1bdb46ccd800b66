// Stand-in for the Unity engine (UnityEngine): the player loop (Awake, Start, FixedUpdate, Update,
// Invoke, coroutines and their yields, scene loading) and, in namespace StandIn, the host's side,
// which is not Unity API: run frames, press keys, name the code that builds each scene, clear all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal object waiting;
        internal long resumeFrame;
        internal double resumeTime;
    }

    internal static class Runtime
    {
        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string pendingScene;
        internal static long frame;
        internal static double now;
        static bool endOfFrame;

        /// <summary>The instance methods of that name at any access level, the most derived first.</summary>
        static IEnumerable<MethodInfo> Methods(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name) yield return m;
                }
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                found = methods[(type, name)] = Methods(type, name).FirstOrDefault(m => m.GetParameters().Length == 0);
            }
            return found;
        }

        static void Call(Behaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return;
            object result = Invoke(m, b, null);
            if (result is IEnumerator routine && b is MonoBehaviour mono) StartCoroutine(mono, routine);
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Awake for every behaviour of the tree that is active in the hierarchy and not yet awake.</summary>
        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is Behaviour b && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
        }

        /// <summary>SendMessage: the method of that name on each behaviour, taking the value (or nothing).</summary>
        internal static bool Send(GameObject go, string name, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                MethodInfo best = null;
                object[] args = null;
                foreach (MethodInfo m in Methods(c.GetType(), name))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (value != null && ps.Length == 1 && TryArgument(ps[0].ParameterType, value, out object arg))
                    {
                        best = m;
                        args = new[] { arg };
                        break;
                    }
                    if (ps.Length == 0 && best == null) best = m;
                }
                if (best == null) continue;
                received = true;
                object result = Invoke(best, c, best.GetParameters().Length == 0 ? null : args);
                if (result is IEnumerator routine) StartCoroutine((MonoBehaviour)c, routine);
            }
            return received;
        }

        static bool TryArgument(Type type, object value, out object arg)
        {
            arg = value;
            if (type.IsInstanceOfType(value)) return true;
            if (value is IConvertible && type.IsPrimitive && type != typeof(bool) && !(value is bool) && !(value is string))
            {
                arg = Convert.ChangeType(value, type);
                return true;
            }
            return false;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, now + delay));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            object y = c.routine.Current;
            c.waiting = y;
            c.resumeFrame = frame + 1;
            if (y is WaitForSeconds w) c.resumeTime = now + w.seconds;
            if (y is WaitForEndOfFrame && !endOfFrame) c.resumeFrame = frame;
        }

        static bool Ready(Coroutine c, bool atEndOfFrame)
        {
            if (c.waiting is WaitForEndOfFrame) return atEndOfFrame && frame >= c.resumeFrame;
            if (atEndOfFrame) return false;
            if (c.waiting is WaitForSeconds) return now >= c.resumeTime - 1e-6;
            if (c.waiting is Coroutine other) return other.done;
            if (c.waiting is AsyncOperation op) return op.isDone;
            return frame >= c.resumeFrame;
        }

        static void StepCoroutines(bool atEndOfFrame)
        {
            endOfFrame = atEndOfFrame;
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c, atEndOfFrame)) Resume(c);
            }
            coroutines.RemoveAll(c => c.done);
            endOfFrame = false;
        }

        /// <summary>One frame: scene change, Start, FixedUpdate, Update, Invoke, coroutines, end of frame.</summary>
        internal static void Frame()
        {
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
            }
            frame++;
            // Time advances exactly 0.02 s per frame whatever the real clock does, so 50 frames
            // are one second; Unity's Time.time follows the time that really passed.
            now = frame * (double)Step;
            var behaviours = new List<Behaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is Behaviour b) behaviours.Add(b);
                }
            }
            foreach (Behaviour b in behaviours)
            {
                if (!b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            // Every frame runs FixedUpdate exactly once and then Update; Unity runs FixedUpdate
            // zero, one or several times per frame depending on the time elapsed.
            foreach (string phase in new[] { "FixedUpdate", "Update" })
            {
                foreach (Behaviour b in behaviours)
                {
                    if (b.started && b.isActiveAndEnabled) Call(b, phase);
                }
            }
            foreach (var call in invokes.ToArray())
            {
                if (call.at > now + 1e-6) continue;
                invokes.Remove(call);
                if (call.owner == null) continue;
                MethodInfo m = Method(call.owner.GetType(), call.method);
                if (m == null) Debug.Log("Trying to Invoke method: " + call.owner.GetType().Name + "." + call.method + " couldn't be called.");
                else Invoke(m, call.owner, null);
            }
            StepCoroutines(false);
            StepCoroutines(true);
            Input.keys.Clear();
        }

        internal static void LoadNow(string scene)
        {
            DestroyAll();
            Application.loadedLevelName = scene;
            if (scenes.TryGetValue(scene, out Action build)) build();
            else Debug.Log("Scene '" + scene + "' couldn't be loaded: no code builds it.");
        }

        internal static void DestroyAll()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
        }

        internal static void Clear()
        {
            DestroyAll();
            scenes.Clear();
            pendingScene = null;
            frame = 0;
            now = 0;
            Input.keys.Clear();
            PlayerPrefs.Forget();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the next frame the old scene is destroyed and the named one built.</summary>
        public static void LoadScene(string sceneName) { Runtime.pendingScene = sceneName; }
    }
}

namespace StandIn
{
    /// <summary>The host's side of the engine stand-in (not Unity API).</summary>
    public static class Host
    {
        /// <summary>Names the code that builds a scene.</summary>
        public static void Scene(string name, Action build) { Runtime.scenes[name] = build; }

        /// <summary>Destroys the current scene and builds the named one now.</summary>
        public static void Load(string name) { Runtime.pendingScene = null; Runtime.LoadNow(name); }

        public static void Frame() { Runtime.Frame(); }

        public static void Run(float seconds)
        {
            long frames = (long)Math.Round(seconds / Runtime.Step);
            for (long i = 0; i < frames; i++) Runtime.Frame();
        }

        /// <summary>The key is down and up during one frame.</summary>
        public static void Press(KeyCode key)
        {
            Input.keys.Add(key);
            Runtime.Frame();
        }

        /// <summary>Saves PlayerPrefs, as Unity does on quit.</summary>
        public static void Quit() { PlayerPrefs.Save(); }

        /// <summary>Destroys every object and forgets scenes, time, keys and unsaved preferences.</summary>
        public static void Clear() { Runtime.Clear(); }
    }
}
