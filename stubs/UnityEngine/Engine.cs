// Stand-in for the Unity player loop: Awake, Start, Update and coroutines (yield null,
// WaitForSeconds, nested coroutines) on a simulated clock that moves only when the host steps frames.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float resumeTime;
        internal int resumeFrame;
        internal Coroutine waitFor;
        internal bool done;
    }

    /// <summary>What the Unity player does each frame; the host calls Step.</summary>
    public static class Engine
    {
        static readonly List<Component> components = new List<Component>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static int frame;

        /// <summary>Forgets the scene and the clock, as a new start of the program.</summary>
        public static void Reset()
        {
            components.Clear();
            routines.Clear();
            GameObject.scene.Clear();
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
        }

        internal static void Added(Component c)
        {
            components.Add(c);
            Call(c, "Awake");
        }

        static void Call(Component c, string method)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
            m?.Invoke(c, null);
        }

        static bool Runs(Component c)
        {
            return c is MonoBehaviour mb && mb.enabled && c.gameObject.activeInHierarchy && GameObject.scene.Contains(c.gameObject);
        }

        /// <summary>One frame of the given length: Start, Update, then the coroutines that are due.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (Component c in components.ToArray())
            {
                if (!Runs(c)) continue;
                MonoBehaviour mb = (MonoBehaviour)c;
                if (!mb.started)
                {
                    mb.started = true;
                    Call(c, "Start");
                }
                Call(c, "Update");
            }
            foreach (Coroutine r in routines.ToArray())
            {
                if (r.done || frame < r.resumeFrame || Time.time + 0.0001f < r.resumeTime) continue;
                if (r.waitFor != null && !r.waitFor.done) continue;
                Advance(r);
            }
            routines.RemoveAll(r => r.done);
        }

        /// <summary>Steps frames of a tenth of a second until the given game time has passed.</summary>
        public static void Wait(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time + 0.0001f < end) Step(0.1f);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine r = new Coroutine();
            r.stack.Push(routine);
            Advance(r);
            if (!r.done) routines.Add(r);
            return r;
        }

        // Runs the coroutine up to its next yield, as Unity does when it starts or resumes one.
        static void Advance(Coroutine r)
        {
            r.waitFor = null;
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                if (current is Coroutine other)
                {
                    if (other.done) continue;
                    r.waitFor = other;
                }
                else if (current is WaitForSeconds wait)
                {
                    r.resumeTime = Time.time + wait.seconds;
                }
                r.resumeFrame = frame + 1;
                return;
            }
            r.done = true;
        }
    }
}
