// Stand-in for UnityEngine (engine core): GameObject, Component, Behaviour, MonoBehaviour and the
// lifecycle messages in the engine's order. Written from the project's callers; renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal int sceneId;
        bool active = true;
        Transform t;

        public GameObject() : this(null)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name ?? "New Game Object";
            sceneId = SceneManagement.SceneManager.ActiveId;
            all.Add(this);
            t = (Transform)NewInstance(typeof(Transform));
            Attach(t);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform => t;

        public GameObject gameObject => this;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (t.parent is null || t.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                ActivationChanged();
            }
        }

        internal void ActivateTree(bool value)
        {
            active = value;
            ActivationChanged();
        }

        // Awake/OnEnable or OnDisable down the hierarchy, parents first.
        internal void ActivationChanged()
        {
            bool live = activeInHierarchy;
            foreach (Component c in components.ToArray())
            {
                if (c is Behaviour b)
                {
                    b.Refresh();
                }
                if (!live && c is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                }
            }
            foreach (Transform child in t.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.ActivationChanged();
                }
            }
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                MonoBehaviour.live.Add(mb);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (r.type != null && GetComponent(r.type) == null)
                {
                    AddComponent(r.type);
                }
            }
            var c = (Component)NewInstance(type);
            if (c is Transform nt)
            {
                if (t.GetType() == type)
                {
                    return t;
                }
                ReplaceTransform(nt);
                return nt;
            }
            Attach(c);
            (c as Behaviour)?.Refresh();
            return c;
        }

        // A subclass of Transform (RectTransform) takes the place of the plain one.
        void ReplaceTransform(Transform nt)
        {
            nt.go = this;
            nt.CopyFrom(t);
            nt.parentT = t.parentT;
            if (t.parentT is not null)
            {
                t.parentT.children[t.parentT.children.IndexOf(t)] = nt;
            }
            foreach (Transform child in t.children)
            {
                child.parentT = nt;
                nt.children.Add(child);
            }
            components[components.IndexOf(t)] = nt;
            t.destroyed = true;
            t = nt;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    list.Add(found);
                }
            }
            return list.ToArray();
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            list.AddRange(GetComponents<T>());
            foreach (Transform child in t.children)
            {
                child.gameObject.CollectInChildren(list, includeInactive);
            }
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform p = t; p is not null; p = p.parent)
            {
                if (includeInactive || p.gameObject.activeInHierarchy)
                {
                    T found = p.gameObject.GetComponent<T>();
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return default;
        }

        // Calls the named method (no argument, or one) on every behaviour of this object.
        public void SendMessage(string methodName, object value = null)
        {
            // A behaviour that has both a no-argument and a one-argument method of that name gets
            // both called, and nothing is reported when no behaviour has one; Unity calls one
            // method per script and by default logs an error for a message with no receiver.
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    Messages.Send(mb, methodName);
                    Messages.Send(mb, methodName, value, 1);
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in all)
            {
                // Matches the whole name exactly; Unity's Find also takes a slash-separated path
                // through the hierarchy.
                if (!go.destroyed && go.activeInHierarchy && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is Behaviour b)
            {
                b.Shutdown();
            }
            c.destroyed = true;
            components.Remove(c);
        }

        internal override void DestroyNow()
        {
            var tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components)
                {
                    if (c is Behaviour b && b.onState)
                    {
                        b.onState = false;
                        Messages.Send(b, "OnDisable");
                    }
                }
            }
            foreach (GameObject go in tree)
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b)
                    {
                        b.Shutdown();
                    }
                    c.destroyed = true;
                }
                go.destroyed = true;
                all.Remove(go);
            }
            t.parent?.children.Remove(t);
        }

        void Collect(List<GameObject> tree)
        {
            tree.Add(this);
            foreach (Transform child in t.children)
            {
                child.gameObject.Collect(tree);
            }
        }

        // A copy of the hierarchy: same component types; serialized fields are copied afterwards.
        internal static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name);
            copy.active = false;
            map[source] = copy;
            map[source.t] = copy.t;
            if (copy.t.GetType() != source.t.GetType())
            {
                copy.ReplaceTransform((Transform)NewInstance(source.t.GetType()));
                map[source.t] = copy.t;
            }
            copy.t.CopyFrom(source.t);
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                var cc = (Component)NewInstance(c.GetType());
                if (c is Behaviour b)
                {
                    ((Behaviour)cc).enabledField = b.enabledField;
                }
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.t.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.active = child.gameObject.active;
                cg.t.parentT = copy.t;
                copy.t.children.Add(cg.t);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go?.transform;

        public T GetComponent<T>() => go.GetComponent<T>();

        public Component GetComponent(Type type) => go.GetComponent(type);

        public T[] GetComponents<T>() => go.GetComponents<T>();

        public bool TryGetComponent<T>(out T component) => go.TryGetComponent(out component);

        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>(bool includeInactive = false) => go.GetComponentInParent<T>(includeInactive);

        internal override void DestroyNow()
        {
            if (this is Transform)
            {
                return;
            }
            go.RemoveComponent(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        internal bool awoken;
        internal bool onState;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                enabledField = value;
                if (go != null)
                {
                    Refresh();
                }
            }
        }

        public bool isActiveAndEnabled => onState;

        internal void Refresh()
        {
            if (destroyed || !(this is MonoBehaviour))
            {
                onState = enabledField && go.activeInHierarchy;
                return;
            }
            bool live = go.activeInHierarchy;
            if (live && !awoken)
            {
                awoken = true;
                Messages.Send(this, "Awake");
                if (destroyed)
                {
                    return;
                }
            }
            bool on = enabledField && go.activeInHierarchy;
            if (on != onState)
            {
                onState = on;
                Messages.Send(this, on ? "OnEnable" : "OnDisable");
            }
        }

        internal void Shutdown()
        {
            if (onState)
            {
                onState = false;
                Messages.Send(this, "OnDisable");
            }
            if (this is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                if (awoken)
                {
                    Messages.Send(this, "OnDestroy");
                }
                MonoBehaviour.live.Remove(mb);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (destroyed || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return Coroutine.Start(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine?.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutine.StopAll(this, routine);
        }

        public void StopAllCoroutines()
        {
            Coroutine.StopAll(this, null);
        }
    }

    // Finds and calls the engine's messages (Awake, Start, Update...) on a behaviour by name.
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

        static MethodInfo Find(Type type, string message, int args)
        {
            if (cache.TryGetValue((type, message, args), out MethodInfo m))
            {
                return m;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
            {
                foreach (MethodInfo candidate in t.GetMethods(flags))
                {
                    if (candidate.Name == message && candidate.GetParameters().Length == args && !candidate.IsGenericMethod)
                    {
                        m = candidate;
                        break;
                    }
                }
            }
            cache[(type, message, args)] = m;
            return m;
        }

        internal static void Send(Object target, string message, object arg = null, int args = 0)
        {
            MethodInfo m = Find(target.GetType(), message, args);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args == 0 ? null : new[] { arg }, null);
                // Every message whose method returns an IEnumerator is started as a coroutine
                // here, Update and Awake included; Unity allows that only for Start and some event
                // messages and reports an error for a coroutine Update.
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
