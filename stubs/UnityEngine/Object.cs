// Stand-in for UnityEngine (engine core): Object lifetime (destroyed == null), Destroy, Instantiate
// (copies serialized state the way the engine does), ScriptableObject. Written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public string name
        {
            get { return this is Component c && c.gameObject is GameObject go ? go.name : objectName ?? ""; }
            set { if (this is Component c && c.gameObject is GameObject go) go.name = value; else objectName = value; }
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        static bool Alive(Object o)
        {
            return o is not null && !o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool la = Alive(a), lb = Alive(b);
            if (!la || !lb)
            {
                // A destroyed object equals null, as in Unity, but two distinct destroyed objects
                // also equal each other here, whereas Unity compares two non-null objects by
                // instance ID, so distinct ones stay unequal.
                return la == lb;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (!Alive(obj))
            {
                return;
            }
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (Alive(obj))
            {
                obj.DestroyNow();
            }
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.sceneId = SceneManagement.SceneManager.DontDestroyId;
            }
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Clone(original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, false, t => t.SetPositionAndRotation(position, rotation));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, t => t.SetPositionAndRotation(position, rotation));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in GameObject.all)
            {
                if (!go.destroyed && go.activeInHierarchy)
                {
                    foreach (Component c in go.components)
                    {
                        // Only components are searched, so asking for GameObject, or any type that
                        // is not a component, finds nothing here, whereas Unity's
                        // FindObjectsOfType<GameObject> returns the active GameObjects.
                        if (c is T t && !c.destroyed && (c is not Behaviour b || b.enabled))
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Action<Transform> place = null)
        {
            if (original is null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            if (original is GameObject || original is Component)
            {
                GameObject source = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                GameObject copy = GameObject.CloneTree(source, map);
                copy.name = source.name + "(Clone)";
                if (parent != null)
                {
                    copy.transform.SetParent(parent, worldPositionStays);
                }
                place?.Invoke(copy.transform);
                foreach (var pair in new List<KeyValuePair<object, object>>(map))
                {
                    if (pair.Key is Component c)
                    {
                        CopySerialized(c, pair.Value, map);
                    }
                }
                copy.ActivateTree(source.activeSelf);
                return (Object)map[original];
            }
            var objects = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            Object clone = (Object)NewInstance(original.GetType());
            objects[original] = clone;
            CopySerialized(original, clone, objects);
            clone.name = original.name + "(Clone)";
            (clone as ScriptableObject)?.Created();
            return clone;
        }

        internal static object NewInstance(Type type)
        {
            if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return Activator.CreateInstance(type, true);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        // The fields the engine (and Odin) serialize: public or marked fields, and Odin-marked properties.
        static readonly Dictionary<Type, List<MemberInfo>> serializedMembers = new Dictionary<Type, List<MemberInfo>>();

        static bool Marked(MemberInfo m, string attributeName)
        {
            foreach (object a in m.GetCustomAttributes(true))
            {
                if (a.GetType().Name == attributeName)
                {
                    return true;
                }
            }
            return false;
        }

        internal static List<MemberInfo> SerializedMembers(Type type)
        {
            if (serializedMembers.TryGetValue(type, out var list))
            {
                return list;
            }
            list = new List<MemberInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    bool odin = Marked(f, "OdinSerializeAttribute");
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) || f.IsDefined(typeof(NonSerializedAttribute), false) && !odin)
                    {
                        continue;
                    }
                    // A field is taken whatever its type, so dictionaries and other types Unity
                    // cannot serialize are copied here too, whereas Unity's Instantiate leaves
                    // such fields as the clone's constructor and initializers set them.
                    if (odin || f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.IsDefined(typeof(SerializeReference), true))
                    {
                        list.Add(f);
                    }
                }
                foreach (PropertyInfo p in t.GetProperties(flags))
                {
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && (Marked(p, "OdinSerializeAttribute") || p.IsDefined(typeof(SerializeField), true)))
                    {
                        list.Add(p);
                    }
                }
            }
            serializedMembers[type] = list;
            return list;
        }

        internal static void CopySerialized(object from, object to, Dictionary<object, object> map)
        {
            foreach (MemberInfo m in SerializedMembers(from.GetType()))
            {
                if (m is FieldInfo f)
                {
                    f.SetValue(to, DeepCopy(f.GetValue(from), map));
                }
                else
                {
                    var p = (PropertyInfo)m;
                    p.SetValue(to, DeepCopy(p.GetValue(from), map));
                }
            }
        }

        // Plain data is copied; references to engine objects stay references (remapped when inside the copy).
        internal static object DeepCopy(object value, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return null;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is decimal || value is Type || value is Delegate)
            {
                return value;
            }
            if (value is Object o)
            {
                return map.TryGetValue(o, out object mapped) ? mapped : o;
            }
            // A plain object reached twice is copied once and stays shared in the copy, and null
            // stays null; Unity's default serializer, without SerializeReference, gives each field
            // its own copy and turns a null serializable class field into a new instance.
            if (!type.IsValueType && map.TryGetValue(value, out object done))
            {
                return done;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                map[value] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(DeepCopy(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (type.IsValueType)
            {
                object boxed = RuntimeHelpers.GetUninitializedObject(type);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    f.SetValue(boxed, DeepCopy(f.GetValue(value), map));
                }
                return boxed;
            }
            object result = NewInstance(type);
            map[value] = result;
            if (value is IDictionary dict)
            {
                var target = (IDictionary)result;
                target.Clear();
                foreach (DictionaryEntry e in dict)
                {
                    target[DeepCopy(e.Key, map)] = DeepCopy(e.Value, map);
                }
                return result;
            }
            if (value is IList list)
            {
                var target = (IList)result;
                target.Clear();
                foreach (object item in list)
                {
                    target.Add(DeepCopy(item, map));
                }
                return result;
            }
            if (value is IEnumerable items && type.GetMethod("Add") is MethodInfo add && add.GetParameters().Length == 1)
            {
                type.GetMethod("Clear")?.Invoke(result, null);
                foreach (object item in items)
                {
                    add.Invoke(result, new[] { DeepCopy(item, map) });
                }
                return result;
            }
            CopySerialized(value, result, map);
            return result;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)NewInstance(type);
            so.Created();
            return so;
        }

        internal void Created()
        {
            Messages.Send(this, "Awake");
            Messages.Send(this, "OnEnable");
        }

        internal override void DestroyNow()
        {
            Messages.Send(this, "OnDisable");
            Messages.Send(this, "OnDestroy");
            destroyed = true;
        }
    }
}
