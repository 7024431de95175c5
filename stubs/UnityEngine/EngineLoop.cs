// Stand-in for UnityEngine (engine core): the frame loop (host API EngineLoop, not an engine type), Time,
// coroutines and yield instructions, and the main-thread SynchronizationContext. No real waiting: each
// frame advances the clock by a fixed step.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public enum LoopPhase
    {
        Update,
        LateUpdate,
        EndOfFrame
    }

    public static class EngineLoop
    {
        public static float FrameStep = 1f / 60f;
        static readonly List<Action>[] posted = { new List<Action>(), new List<Action>(), new List<Action>() };
        static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        static readonly LoopContext context = new LoopContext();
        static bool booted;
        static bool inFrame;
        static bool quitRequested;

        public static bool IsQuitting { get; private set; }

        // Installs the loop's SynchronizationContext and calls the [RuntimeInitializeOnLoadMethod] statics.
        public static void Boot()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            if (booted)
            {
                return;
            }
            booted = true;
            string stubs = typeof(EngineLoop).Assembly.GetName().Name;
            var inits = new List<(RuntimeInitializeLoadType, MethodInfo)>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || !a.GetReferencedAssemblies().Any(r => r.Name == stubs))
                {
                    continue;
                }
                foreach (Type t in a.GetTypes())
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() is RuntimeInitializeOnLoadMethodAttribute r)
                        {
                            inits.Add((r.loadType, m));
                        }
                    }
                }
            }
            foreach (var (_, m) in inits.OrderBy(i => i.Item1))
            {
                try
                {
                    m.Invoke(null, BindingFlags.DoNotWrapExceptions, null, null, null);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        // Runs once at that phase of the current frame if it has not passed yet, else in the next frame.
        public static void Post(Action action, LoopPhase phase)
        {
            lock (posted)
            {
                posted[(int)phase].Add(action);
            }
        }

        public static void RunFrames(int n)
        {
            for (int i = 0; i < n && !IsQuitting; i++)
            {
                RunFrame();
            }
        }

        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !IsQuitting; i++)
            {
                if (condition())
                {
                    return true;
                }
                RunFrame();
            }
            return condition();
        }

        public static void RunFrame()
        {
            Boot();
            if (IsQuitting)
            {
                return;
            }
            inFrame = true;
            Time.Advance(FrameStep);
            SceneManagement.SceneManager.ProcessPending();
            foreach (MonoBehaviour mb in MonoBehaviour.live.ToArray())
            {
                if (!mb.started && mb.onState && !mb.destroyed)
                {
                    mb.started = true;
                    Messages.Send(mb, "Start");
                }
            }
            // Each started, enabled behaviour gets exactly one FixedUpdate per frame, and during
            // it Time reports the frame step; Unity runs FixedUpdate zero or more times per frame
            // on its own fixed timestep and reports that timestep there.
            Message("FixedUpdate");
            Message("Update");
            Coroutine.Resume(false);
            Drain(LoopPhase.Update);
            Message("LateUpdate");
            Drain(LoopPhase.LateUpdate);
            context.Drain();
            Coroutine.Resume(true);
            Drain(LoopPhase.EndOfFrame);
            ProcessDestroys();
            inFrame = false;
            if (quitRequested)
            {
                Quit();
            }
        }

        static void Message(string message)
        {
            foreach (MonoBehaviour mb in MonoBehaviour.live.ToArray())
            {
                if (mb.started && mb.onState && !mb.destroyed)
                {
                    Messages.Send(mb, message);
                }
            }
        }

        static void Drain(LoopPhase phase)
        {
            List<Action> actions;
            lock (posted)
            {
                actions = posted[(int)phase];
                posted[(int)phase] = new List<Action>();
            }
            foreach (Action a in actions)
            {
                try
                {
                    a();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroyQueue.Add((obj, Time.timeAsDouble + delay));
        }

        static void ProcessDestroys()
        {
            foreach (var item in destroyQueue.ToArray())
            {
                if (item.due <= Time.timeAsDouble + 1e-6)
                {
                    destroyQueue.Remove(item);
                    Object.DestroyImmediate(item.obj);
                }
            }
        }

        // Application.Quit: OnApplicationQuit to every behaviour, then everything is torn down and the loop stops.
        internal static void Quit()
        {
            if (inFrame)
            {
                quitRequested = true;
                return;
            }
            if (IsQuitting)
            {
                return;
            }
            IsQuitting = true;
            foreach (MonoBehaviour mb in MonoBehaviour.live.ToArray())
            {
                Messages.Send(mb, "OnApplicationQuit");
            }
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (go.transform.parent is null)
                {
                    Object.DestroyImmediate(go);
                }
            }
        }

        internal static void SendToAll(string message, object arg)
        {
            foreach (MonoBehaviour mb in MonoBehaviour.live.ToArray())
            {
                if (mb.onState)
                {
                    Messages.Send(mb, message, arg, 1);
                }
            }
        }

        // Task continuations captured on the loop thread run here, once per frame.
        sealed class LoopContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback callback, object state)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Enqueue((d, state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                // Runs the callback at once on whichever thread calls Send; Unity's main-thread
                // context runs it directly only when called on the main thread, and from other
                // threads it queues the callback and blocks until the loop has run it.
                d(state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }

            internal void Drain()
            {
                for (int n = queue.Count; n > 0 && queue.TryDequeue(out var item); n--)
                {
                    try
                    {
                        item.callback(item.state);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static double timeAsDouble { get; private set; }

        public static double unscaledTimeAsDouble { get; private set; }

        public static float time => (float)timeAsDouble;

        public static float unscaledTime => (float)unscaledTimeAsDouble;

        /// <summary>
        /// Follows the simulated unscaled clock, so it moves only when a frame runs; Unity's value
        /// reads the real elapsed time since startup.
        /// </summary>
        public static float realtimeSinceStartup => (float)unscaledTimeAsDouble;

        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            timeAsDouble += deltaTime;
            unscaledTimeAsDouble += step;
            frameCount++;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current => null;

        public bool MoveNext() => keepWaiting;

        public void Reset()
        {
        }
    }

    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float seconds;
        double until = -1;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }

        public override bool keepWaiting
        {
            get
            {
                if (until < 0)
                {
                    until = Time.unscaledTimeAsDouble + seconds;
                }
                return Time.unscaledTimeAsDouble < until - 1e-6;
            }
        }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => !predicate();
    }

    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => predicate();
    }

    // A running coroutine: a stack of nested enumerators resumed by the frame loop.
    public sealed class Coroutine : YieldInstruction
    {
        static readonly List<Coroutine> running = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly IEnumerator root;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitFor;
        int waitFrame;
        double waitUntil;
        internal bool done;

        Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            root = routine;
            stack.Push(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            running.Add(c);
            c.Advance();
            return c;
        }

        internal void Stop()
        {
            done = true;
            running.Remove(this);
        }

        internal static void StopAll(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (ReferenceEquals(c.owner, owner) && (routine == null || ReferenceEquals(c.root, routine)))
                {
                    c.Stop();
                }
            }
        }

        void Advance()
        {
            while (!done && stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Stop();
                    return;
                }
                if (done)
                {
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitFor = y;
                waitFrame = Time.frameCount;
                if (y is WaitForSeconds w)
                {
                    waitUntil = Time.timeAsDouble + w.seconds - 1e-6;
                }
                return;
            }
            Stop();
        }

        bool Ready()
        {
            if (Time.frameCount <= waitFrame)
            {
                return false;
            }
            switch (waitFor)
            {
                case WaitForSeconds _:
                    return Time.timeAsDouble >= waitUntil;
                case Coroutine c:
                    return c.done;
                case AsyncOperation op:
                    return op.isDone;
                default:
                    return true;
            }
        }

        internal static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (!c.done && (c.waitFor is WaitForEndOfFrame) == endOfFrame && (endOfFrame || c.Ready()))
                {
                    c.Advance();
                }
            }
        }
    }
}
