// Stand-in for the Unity engine's player loop: frames of 0.02 s of simulated time, Start/Update calls,
// coroutines (null, WaitForSeconds, WWW), and the lines that tell what a player would see change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unity's player loop runs here in fixed 0.02 s steps of simulated time, driven by the caller
    /// rather than by a clock.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool stopped;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class PlayerLoop
    {
        public const float frameTime = 0.02f;
        /// <summary>Where the visible changes are printed; null prints nothing.</summary>
        public static TextWriter output = Console.Out;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        /// <summary>Exceptions thrown by the scripts, which the engine logs and goes on.</summary>
        public static List<Exception> errors = new List<Exception>();
        internal static long frames;
        internal static List<Component> components = new List<Component>();
        static List<MonoBehaviour> notStarted = new List<MonoBehaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();

        internal static double time { get { return frames / 50.0; } }

        internal static void Show(string line) { output?.WriteLine(line.Replace("\n", "\\n")); }

        internal static void Register(Component c)
        {
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                notStarted.Add(mb);
                // Awake runs at once, even on an inactive object; Unity waits until the object is
                // activated.
                Call(mb, "Awake");
            }
        }

        static void Call(MonoBehaviour mb, string method)
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null)
                Guard(() => m.Invoke(mb, null));
        }

        /// <summary>Runs a script call as the engine does: an exception is logged, and the game goes on.</summary>
        public static void Guard(Action call)
        {
            try { call(); }
            catch (Exception e)
            {
                e = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                errors.Add(e);
                Debug.LogException(e);
            }
        }

        public static void RunFrame()
        {
            frames++;
            Input.BeginFrame();
            foreach (MonoBehaviour mb in notStarted.ToArray())
            {
                notStarted.Remove(mb);
                Call(mb, "Start");
            }
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && mb.gameObject.activeSelf)
                    Call(mb, "Update");
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.stopped)
                    continue;
                // A pending WWW holds up the whole frame until its reply arrives; Unity resumes
                // such a coroutine later without blocking.
                if (co.routine.Current is WWW www)
                    www.Wait();
                else if (time < co.resumeAt - 1e-6)
                    continue;
                Step(co);
            }
        }

        /// <summary>Runs frames for that much simulated time.</summary>
        public static void Run(float seconds)
        {
            for (long end = frames + (long)Math.Round(seconds / frameTime); frames < end && !quit;)
                RunFrame();
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            bool more = false;
            Guard(() => more = co.routine.MoveNext());
            if (!more || co.stopped)
            {
                co.stopped = true;
                coroutines.Remove(co);
                return;
            }
            co.resumeAt = co.routine.Current is WaitForSeconds w ? time + w.seconds : time + frameTime;
        }

        internal static void Stop(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner == owner && (routine == null || co.routine == routine))
                {
                    co.stopped = true;
                    coroutines.Remove(co);
                }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return PlayerLoop.frameTime; } }
    }

    public static class Input
    {
        static HashSet<string> pressed = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();

        /// <summary>The key counts as pressed down on the next frame.</summary>
        public static void PressKey(string name) { pressed.Add(name); }

        internal static void BeginFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }

        public static bool GetKeyDown(string name) { return down.Contains(name); }
    }

    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        /// <summary>
        /// This is always Android here, whatever machine runs the code.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void Quit() { PlayerLoop.quit = true; }
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
