// Stand-in for Cysharp UniTask (Cysharp.Threading.Tasks): the frame and time waits. Written from the project's
// callers. Each wait checks once per frame on the engine stand-in's frame loop (EngineLoop.Post) and counts its
// game time (Time.timeAsDouble, or unscaled with ignoreTimeScale), so nothing waits in real time.
using System;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming
    {
        Update
    }

    public readonly partial struct UniTask
    {
        public static UniTask NextFrame()
        {
            int start = Time.frameCount;
            return Poll(() => Time.frameCount != start, LoopPhase.Update);
        }

        public static UniTask DelayFrame(int delayFrameCount)
        {
            int start = Time.frameCount;
            return Poll(() => Time.frameCount - start >= delayFrameCount, LoopPhase.Update);
        }

        public static UniTask WaitForSeconds(float duration, bool ignoreTimeScale = false, PlayerLoopTiming delayTiming = PlayerLoopTiming.Update)
            => Delay(TimeSpan.FromSeconds(duration), ignoreTimeScale);

        public static UniTask Delay(int millisecondsDelay, bool ignoreTimeScale = false)
            => Delay(TimeSpan.FromMilliseconds(millisecondsDelay), ignoreTimeScale);

        public static UniTask Delay(TimeSpan delayTimeSpan, bool ignoreTimeScale = false)
        {
            double start = Now(ignoreTimeScale);
            double seconds = delayTimeSpan.TotalSeconds;
            return Poll(() => Now(ignoreTimeScale) - start >= seconds - 1e-6, LoopPhase.Update);
        }

        public static UniTask WaitForEndOfFrame(MonoBehaviour coroutineRunner = null) => Poll(() => true, LoopPhase.EndOfFrame);

        public static UniTask WaitUntil(Func<bool> predicate) => Poll(predicate, LoopPhase.Update);

        public static UniTask WaitWhile(Func<bool> predicate) => Poll(() => !predicate(), LoopPhase.Update);

        private static double Now(bool unscaled) => unscaled ? Time.unscaledTimeAsDouble : Time.timeAsDouble;

        /// <summary>A task that checks done at each coming pass of the phase and completes (or faults) with it.</summary>
        private static UniTask Poll(Func<bool> done, LoopPhase phase)
        {
            Promise promise = new Promise();
            void Step()
            {
                bool ok;
                try
                {
                    ok = done();
                }
                catch (Exception e)
                {
                    promise.TrySetException(e);
                    return;
                }
                if (ok)
                {
                    promise.TrySetResult();
                }
                else
                {
                    EngineLoop.Post(Step, phase);
                }
            }
            EngineLoop.Post(Step, phase);
            return new UniTask(promise);
        }
    }
}
