// Stand-in for the Unity engine (not Unity's code): the frame loop, scene loading and messages.
// The host (player/) registers scenes, then drives frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        static List<Timer> timers = new List<Timer>();
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string loading;
        static bool building;

        // The stand-in's clock, in seconds: it moves on by each frame's time.
        internal static float time;

        class Timer
        {
            public MonoBehaviour owner;
            public float due;
            public bool endOfFrame;
            public Action run;
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(o => o.transform.parent == null).ToList();
        }

        // One frame, in Unity's order.
        public static void Frame(float seconds)
        {
            time += seconds;
            var scripts = Scripts();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started)) {
                if (Live(m)) {
                    m.started = true;
                    Send(m, "Start");
                }
            }
            foreach (MonoBehaviour m in Scripts().Where(m => m.started))
                if (Live(m))
                    Send(m, "Update");
            RunTimers(false);
            foreach (Animation a in objects.ToList().SelectMany(o => o.GetComponents<Animation>()))
                if (Live(a))
                    a.Advance(seconds);
            RunTimers(true);
            foreach (Object o in destroying.ToList())
                Remove(o);
            destroying.Clear();
            Input.touched = false;
            if (loading != null)
                Load();
        }

        // OnApplicationPause, OnApplicationQuit and the like, to every script in the scene.
        public static void SendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour m in Scripts())
                Send(m, message, args);
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.ToList().SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Live(Component c)
        {
            return c != null && !c.gameObject.asset;
        }

        static void Load()
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            timers.Clear();
            string name = loading;
            loading = null;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject o in objects.ToList())
                Awake(o);
        }

        internal static void Awake(GameObject go)
        {
            // While a scene is built, Awake waits until the whole scene exists, so it sees every
            // field the builder set after AddComponent; in Unity, AddComponent calls Awake at
            // once.
            if (building || go.asset)
                return;
            foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) {
                if (!m.awoken) {
                    m.awoken = true;
                    Send(m, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Awake(child.gameObject);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component) {
                ((Component)o).gameObject.components.Remove((Component)o);
                return;
            }
            GameObject go = (GameObject)o;
            objects.Remove(go);
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToList()) {
                child.parent = null;
                Remove(child.gameObject);
            }
        }

        // Calls a method by name, private ones too, as Unity's messages do.
        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null)
                return;
            try {
                method.Invoke(target, args);
            } catch (TargetInvocationException e) {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Schedule(MonoBehaviour owner, float delay, bool endOfFrame, Action run)
        {
            timers.Add(new Timer { owner = owner, due = time + delay, endOfFrame = endOfFrame, run = run });
        }

        static void RunTimers(bool endOfFrame)
        {
            // A coroutine that yields null, or anything but a wait, during Start or Update is due
            // at once and resumes later in the same frame, where Unity resumes it in the next
            // frame.
            foreach (Timer t in timers.Where(t => t.endOfFrame == endOfFrame && t.due <= time + 0.0001f).ToList()) {
                timers.Remove(t);
                if (Live(t.owner))
                    t.run();
            }
        }

        // Runs a coroutine to its next yield, and schedules the rest.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            Schedule(owner, wait != null ? wait.seconds : 0f, routine.Current is WaitForEndOfFrame, () => Step(owner, routine));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
