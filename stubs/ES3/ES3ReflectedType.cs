// Stand-in for Easy Save 3 (ES3): the built-in serialization of types with no ES3Type of their own, by
// Easy Save's rules. Written from the project's callers; real reflection over fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using ES3Types;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace ES3Internal
{
    /// <summary>
    /// Primitives and strings as JSON values, enums by name, DateTime as its binary form, arrays and
    /// collections as arrays, dictionaries as [key, value] pairs, and other objects by their saved members:
    /// public and [SerializeField] fields, [ES3Serializable] fields and properties, never [ES3NonSerializable],
    /// [NonSerialized] or readonly ones. A UnityEngine.Object is saved by name and found again through
    /// ES3References.Resolve.
    /// </summary>
    internal class ES3ReflectedType : ES3Type
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly Type keyType;
        readonly Type elementType;
        readonly MethodInfo add;
        Dictionary<string, MemberInfo> members;

        public ES3ReflectedType(Type type) : base(type)
        {
            Type dictionary = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDictionary<,>));
            Type enumerable = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (type.IsArray)
            {
                elementType = type.GetElementType();
            }
            else if (typeof(IDictionary).IsAssignableFrom(type))
            {
                keyType = dictionary?.GetGenericArguments()[0] ?? typeof(object);
                elementType = dictionary?.GetGenericArguments()[1] ?? typeof(object);
            }
            else if (enumerable != null && type != typeof(string))
            {
                Type item = enumerable.GetGenericArguments()[0];
                add = type.GetMethod("Add", new[] { item }) ?? type.GetMethod("Enqueue", new[] { item });
                elementType = add != null ? item : null;
            }
        }

        public override void Write(object obj, ES3Writer writer)
        {
            if (type.IsEnum || obj is DateTime || type.IsPrimitive || obj is string || obj is decimal)
            {
                writer.token = type.IsEnum ? obj.ToString() : obj is DateTime date ? date.ToBinary() : (JToken)new JValue(obj);
            }
            else if (obj is UnityEngine.Object reference)
            {
                // Only the name is written, so two objects that share a name cannot be told apart
                // on load; Easy Save itself writes a reference ID kept by its reference manager
                // instead.
                writer.token = reference.name;
            }
            else if (obj is IDictionary dictionary)
            {
                var pairs = new JArray();
                for (IDictionaryEnumerator e = dictionary.GetEnumerator(); e.MoveNext();)
                {
                    pairs.Add(new JArray(ES3TypeMgr.Write(e.Key, keyType, null), ES3TypeMgr.Write(e.Value, elementType, null)));
                }
                writer.token = pairs;
            }
            else if (elementType != null)
            {
                writer.token = new JArray(((IEnumerable)obj).Cast<object>().Select(e => ES3TypeMgr.Write(e, elementType, null)));
            }
            else
            {
                var properties = new JObject();
                foreach (MemberInfo m in Members().Values)
                {
                    properties[m.Name] = ES3TypeMgr.Write(GetValue(m, obj), MemberType(m), null);
                }
                writer.token = properties;
            }
        }

        public override object Read<T>(ES3Reader reader)
        {
            JToken token = reader.token;
            if (type.IsEnum)
            {
                return token.Type == JTokenType.String ? Enum.Parse(type, (string)token) : Enum.ToObject(type, (long)token);
            }
            if (type == typeof(DateTime))
            {
                return DateTime.FromBinary((long)token);
            }
            if (type.IsPrimitive || type == typeof(string) || type == typeof(decimal))
            {
                return token.ToObject(type);
            }
            if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                UnityEngine.Object found = ES3References.Resolve?.Invoke(type, (string)token);
                if (found == null)
                {
                    Debug.LogWarning("ES3: no " + type.Name + " named \"" + token + "\" to load a reference to.");
                }
                return found;
            }
            if (type.IsArray)
            {
                var array = Array.CreateInstance(elementType, token.Count());
                int i = 0;
                foreach (JToken e in token)
                {
                    array.SetValue(ES3TypeMgr.Read(e, elementType, null), i++);
                }
                return array;
            }
            object obj = type.IsValueType || type.GetConstructor(Declared & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);
            if (obj is IDictionary dictionary)
            {
                foreach (JToken pair in token)
                {
                    dictionary[ES3TypeMgr.Read(pair[0], keyType, null)] = ES3TypeMgr.Read(pair[1], elementType, null);
                }
            }
            else if (elementType != null)
            {
                foreach (JToken e in token)
                {
                    add.Invoke(obj, new[] { ES3TypeMgr.Read(e, elementType, null) });
                }
            }
            else
            {
                // Keys the type no longer has are skipped; members missing from the file keep their initial values.
                foreach (JProperty p in ((JObject)token).Properties())
                {
                    if (Members().TryGetValue(p.Name, out MemberInfo m))
                    {
                        object value = ES3TypeMgr.Read(p.Value, MemberType(m), null);
                        if (m is FieldInfo f)
                        {
                            f.SetValue(obj, value);
                        }
                        else
                        {
                            ((PropertyInfo)m).SetValue(obj, value);
                        }
                    }
                }
            }
            return obj;
        }

        Dictionary<string, MemberInfo> Members()
        {
            if (members != null)
            {
                return members;
            }
            members = new Dictionary<string, MemberInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)
                        && Saved(f, (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsNotSerialized))
                    {
                        members.TryAdd(f.Name, f);
                    }
                }
                foreach (PropertyInfo p in t.GetProperties(Declared))
                {
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && Saved(p, false))
                    {
                        members.TryAdd(p.Name, p);
                    }
                }
            }
            return members;
        }

        static bool Saved(MemberInfo m, bool byDefault)
        {
            return !m.IsDefined(typeof(ES3NonSerializableAttribute), true) && !m.IsDefined(typeof(ObsoleteAttribute), true)
                && (byDefault || m.IsDefined(typeof(ES3SerializableAttribute), true));
        }

        internal static MemberInfo FindMember(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, Declared) ?? t.GetProperty(name, Declared);
                if (m != null)
                {
                    return m;
                }
            }
            throw new MissingMemberException(type.Name, name);
        }

        internal static object GetValue(MemberInfo m, object obj)
        {
            return m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj);
        }

        internal static Type MemberType(MemberInfo m)
        {
            return m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;
        }
    }
}
