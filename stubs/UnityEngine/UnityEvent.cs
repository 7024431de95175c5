// Stand-in for UnityEngine.Events: UnityEvent/UnityAction with 0 to 3 arguments, a plain listener list.
// Written from the project's callers. Persistent listeners (a scene or prefab file's: a target object and a
// method name) are serialized, so Instantiate gives a copy's event the copy's own targets.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> listeners = new List<Delegate>();

        [SerializeField]
        List<PersistentCall> persistentCalls = new List<PersistentCall>();

        [Serializable]
        class PersistentCall
        {
            public Object target;
            public string methodName;
        }

        // What the editor's UnityEventTools.AddPersistentListener records: the target object and the method's name.
        public void AddPersistentListener(Object target, string methodName)
        {
            persistentCalls.Add(new PersistentCall { target = target, methodName = methodName });
        }

        internal void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
            {
                if (call.target != null)
                {
                    // Only a method with no parameters is looked up in this stub, unlike Unity,
                    // whose persistent calls can also pass one stored argument.
                    call.target.GetType().GetMethod(call.methodName, Type.EmptyTypes).Invoke(call.target, null);
                }
            }
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        internal void Add(Delegate d)
        {
            listeners.Add(d);
        }

        internal void Remove(Delegate d)
        {
            listeners.RemoveAll(l => l.Equals(d));
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void RemoveListener(UnityAction call) => Remove(call);

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction a in listeners.ToArray())
            {
                a();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void RemoveListener(UnityAction<T0> call) => Remove(call);

        public void Invoke(T0 arg0)
        {
            // Persistent listeners are not run here, unlike Unity, whose UnityEvent<T0>.Invoke
            // runs them along with the runtime ones; the two- and three-argument events skip them
            // in the same way.
            foreach (UnityAction<T0> a in listeners.ToArray())
            {
                a(arg0);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);

        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> a in listeners.ToArray())
            {
                a(arg0, arg1);
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);

        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);

        public void Invoke(T0 arg0, T1 arg1, T2 arg2)
        {
            foreach (UnityAction<T0, T1, T2> a in listeners.ToArray())
            {
                a(arg0, arg1, arg2);
            }
        }
    }
}
