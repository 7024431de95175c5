// Stand-in for Cysharp UniTask (Cysharp.Threading.Tasks): awaitable UniTask/UniTask<T>/UniTaskVoid with their
// async method builders, completion source, Forget, WhenAll, ToCoroutine. Written from the project's callers.
// Real async scheduling: a task is a small promise; waits live in UniTask.Waits.cs on the engine frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using UnityEngine;

namespace Cysharp.Threading.Tasks
{
    /// <summary>Completion state shared by every copy of one task; awaiting it more than once is allowed.</summary>
    internal class Promise
    {
        private bool done;
        private Exception error;
        private Action continuation;

        /// <summary>MoveNext of the boxed async state machine this promise belongs to, if any.</summary>
        internal Action MoveNext;

        public bool IsCompleted => done;

        public bool TrySetResult() => Complete(null);

        public bool TrySetException(Exception e) => Complete(e);

        private bool Complete(Exception e)
        {
            if (done)
            {
                return false;
            }
            done = true;
            error = e;
            Action run = continuation;
            continuation = null;
            run?.Invoke();
            return true;
        }

        public void OnCompleted(Action k)
        {
            if (done)
            {
                k();
            }
            else
            {
                continuation += k;
            }
        }

        public void ThrowIfFaulted()
        {
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        internal static void Report(Exception e)
        {
            if (!(e is OperationCanceledException))
            {
                Debug.LogException(e);
            }
        }

        /// <summary>Runs the state machine's MoveNext when the awaiter completes.</summary>
        /// <remarks>The builder sets its promise before this boxes the state machine, so the box shares it.</remarks>
        internal static void Await<TAwaiter, TStateMachine>(Promise p, ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
        {
            if (p.MoveNext == null)
            {
                IAsyncStateMachine box = stateMachine;
                p.MoveNext = box.MoveNext;
            }
            awaiter.OnCompleted(p.MoveNext);
        }
    }

    internal class Promise<T> : Promise
    {
        public T Result;

        public bool TrySetResult(T value)
        {
            if (IsCompleted)
            {
                return false;
            }
            Result = value;
            return TrySetResult();
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder))]
    public readonly partial struct UniTask
    {
        private readonly Promise promise;

        internal UniTask(Promise promise)
        {
            this.promise = promise;
        }

        public static UniTask CompletedTask => default;

        /// <summary>
        /// Awaiting the same task more than once works here, whereas UniTask supports only one
        /// await per task.
        /// </summary>
        public Awaiter GetAwaiter() => new Awaiter(promise);

        public static UniTask Create(Func<UniTask> factory) => factory();

        /// <summary>
        /// Awaits the tasks one at a time in list order, so an exception surfaces only after every
        /// earlier task in the list has finished. UniTask's WhenAll watches all the tasks at once
        /// and faults as soon as any of them throws.
        /// </summary>
        public static async UniTask WhenAll(IEnumerable<UniTask> tasks)
        {
            foreach (UniTask task in new List<UniTask>(tasks))
            {
                await task;
            }
        }

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly Promise promise;

            internal Awaiter(Promise promise)
            {
                this.promise = promise;
            }

            public bool IsCompleted => promise == null || promise.IsCompleted;

            public void GetResult() => promise?.ThrowIfFaulted();

            public void OnCompleted(Action continuation)
            {
                if (promise == null)
                {
                    continuation();
                }
                else
                {
                    promise.OnCompleted(continuation);
                }
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskMethodBuilder<>))]
    public readonly struct UniTask<T>
    {
        private readonly Promise<T> promise;
        private readonly T result;

        internal UniTask(Promise<T> promise, T result)
        {
            this.promise = promise;
            this.result = result;
        }

        public Awaiter GetAwaiter() => new Awaiter(this);

        public readonly struct Awaiter : ICriticalNotifyCompletion
        {
            private readonly UniTask<T> task;

            internal Awaiter(UniTask<T> task)
            {
                this.task = task;
            }

            public bool IsCompleted => task.promise == null || task.promise.IsCompleted;

            public T GetResult()
            {
                if (task.promise == null)
                {
                    return task.result;
                }
                task.promise.ThrowIfFaulted();
                return task.promise.Result;
            }

            public void OnCompleted(Action continuation)
            {
                if (task.promise == null)
                {
                    continuation();
                }
                else
                {
                    task.promise.OnCompleted(continuation);
                }
            }

            public void UnsafeOnCompleted(Action continuation) => OnCompleted(continuation);
        }
    }

    [AsyncMethodBuilder(typeof(AsyncUniTaskVoidMethodBuilder))]
    public readonly struct UniTaskVoid
    {
        public void Forget()
        {
        }
    }

    public class UniTaskCompletionSource
    {
        private readonly Promise promise = new Promise();

        public UniTask Task => new UniTask(promise);

        public bool TrySetResult() => promise.TrySetResult();
    }

    public static class UniTaskExtensions
    {
        /// <summary>Runs the task unobserved; an exception it ends with is logged and the loop goes on.</summary>
        public static void Forget(this UniTask task)
        {
            UniTask.Awaiter awaiter = task.GetAwaiter();
            awaiter.OnCompleted(() => Observe(awaiter.GetResult));
        }

        public static void Forget<T>(this UniTask<T> task)
        {
            UniTask<T>.Awaiter awaiter = task.GetAwaiter();
            awaiter.OnCompleted(() => Observe(() => awaiter.GetResult()));
        }

        private static void Observe(Action getResult)
        {
            try
            {
                getResult();
            }
            catch (Exception e)
            {
                Promise.Report(e);
            }
        }

        /// <summary>A coroutine that waits (one check per frame) until the task ends, then rethrows its exception.</summary>
        public static IEnumerator ToCoroutine(this UniTask task)
        {
            UniTask.Awaiter awaiter = task.GetAwaiter();
            while (!awaiter.IsCompleted)
            {
                yield return null;
            }
            awaiter.GetResult();
        }
    }

    public struct AsyncUniTaskMethodBuilder
    {
        private Promise promise;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task => new UniTask(promise);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
            => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        public void SetResult() => promise?.TrySetResult();

        public void SetException(Exception e) => (promise ??= new Promise()).TrySetException(e);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
            => Promise.Await(promise ??= new Promise(), ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
            => Promise.Await(promise ??= new Promise(), ref awaiter, ref stateMachine);
    }

    public struct AsyncUniTaskMethodBuilder<T>
    {
        private Promise<T> promise;
        private T result;

        public static AsyncUniTaskMethodBuilder<T> Create() => default;

        public UniTask<T> Task => new UniTask<T>(promise, result);

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
            => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        public void SetResult(T value)
        {
            if (promise == null)
            {
                result = value;
            }
            else
            {
                promise.TrySetResult(value);
            }
        }

        public void SetException(Exception e) => (promise ??= new Promise<T>()).TrySetException(e);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
            => Promise.Await(promise ??= new Promise<T>(), ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
            => Promise.Await(promise ??= new Promise<T>(), ref awaiter, ref stateMachine);
    }

    /// <summary>An exception that ends a UniTaskVoid method is logged, as UniTask's scheduler does.</summary>
    public struct AsyncUniTaskVoidMethodBuilder
    {
        private Promise promise;

        public static AsyncUniTaskVoidMethodBuilder Create() => default;

        public UniTaskVoid Task => default;

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine
            => stateMachine.MoveNext();

        public void SetStateMachine(IAsyncStateMachine stateMachine)
        {
        }

        public void SetResult()
        {
        }

        public void SetException(Exception e) => Promise.Report(e);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion
            where TStateMachine : IAsyncStateMachine
            => Promise.Await(promise ??= new Promise(), ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion
            where TStateMachine : IAsyncStateMachine
            => Promise.Await(promise ??= new Promise(), ref awaiter, ref stateMachine);
    }
}
