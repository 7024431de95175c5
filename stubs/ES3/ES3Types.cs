// Stand-in for Easy Save 3 (ES3): the type layer the project's own serializer builds on (ES3Type,
// ES3ScriptableObjectType, ES3ArrayType, ES3Writer, ES3Reader, ES3TypeMgr). Written from the project's
// callers; writes and reads JSON tokens for real.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ES3Internal;
using ES3Types;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace ES3Types
{
    public class ES3PropertiesAttribute : Attribute
    {
        public ES3PropertiesAttribute(params string[] members)
        {
        }
    }

    public abstract class ES3Type
    {
        public Type type;
        public int priority;

        protected ES3Type(Type type)
        {
            this.type = type;
        }

        public abstract void Write(object obj, ES3Writer writer);

        public abstract object Read<T>(ES3Reader reader);
    }

    public abstract class ES3ScriptableObjectType : ES3Type
    {
        protected ES3ScriptableObjectType(Type type) : base(type)
        {
        }

        public override void Write(object obj, ES3Writer writer)
        {
            WriteScriptableObject(obj, writer);
        }

        // A subclass saved through its base class's type is rebuilt as the subclass named in the file.
        public override object Read<T>(ES3Reader reader)
        {
            ScriptableObject obj = ScriptableObject.CreateInstance(reader.instanceType ?? type);
            ReadScriptableObject<T>(reader, obj);
            return obj;
        }

        protected abstract void WriteScriptableObject(object obj, ES3Writer writer);

        protected abstract void ReadScriptableObject<T>(ES3Reader reader, object obj);
    }

    public class ES3ArrayType : ES3Type
    {
        readonly ES3Type elementType;

        public ES3ArrayType(Type type, ES3Type elementType) : base(type)
        {
            this.elementType = elementType;
        }

        public override void Write(object obj, ES3Writer writer)
        {
            writer.token = new JArray(((Array)obj).Cast<object>().Select(e => ES3TypeMgr.Write(e, elementType.type, elementType)));
        }

        public override object Read<T>(ES3Reader reader)
        {
            var array = Array.CreateInstance(type.GetElementType(), reader.token.Count());
            int i = 0;
            foreach (JToken e in reader.token)
            {
                array.SetValue(ES3TypeMgr.Read(e, elementType.type, elementType), i++);
            }
            return array;
        }
    }

    public class ES3Type_bool : ES3Type
    {
        public static ES3Type Instance = new ES3Type_bool();

        ES3Type_bool() : base(typeof(bool))
        {
        }

        public override void Write(object obj, ES3Writer writer)
        {
            writer.token = new JValue((bool)obj);
        }

        public override object Read<T>(ES3Reader reader)
        {
            return (bool)reader.token;
        }
    }
}

/// <summary>
/// Builds one value's JSON: properties by name, or a whole token set by a built-in type.
/// </summary>
public class ES3Writer
{
    internal JToken token;

    public void WriteProperty<T>(string name, T value)
    {
        Properties()[name] = ES3TypeMgr.Write(value, typeof(T), null);
    }

    public void WriteProperty(string name, object value, ES3Type type)
    {
        Properties()[name] = ES3TypeMgr.Write(value, type.type, type);
    }

    // Writes a field or property of the object, whatever its access, under its own name.
    public void WritePrivateProperty(string name, object objectContainingProperty)
    {
        MemberInfo member = ES3ReflectedType.FindMember(objectContainingProperty.GetType(), name);
        Properties()[name] = ES3TypeMgr.Write(ES3ReflectedType.GetValue(member, objectContainingProperty), ES3ReflectedType.MemberType(member), null);
    }

    JObject Properties()
    {
        return (JObject)(token ??= new JObject());
    }
}

/// <summary>
/// Reads one value's JSON. Properties walks an object's keys in written order; Read then reads the
/// current key's value (or the whole value outside that walk).
/// </summary>
public class ES3Reader
{
    internal readonly JToken token;
    internal readonly Type instanceType;
    JToken current;

    internal ES3Reader(JToken token, Type instanceType)
    {
        this.token = token;
        this.instanceType = instanceType;
    }

    public IEnumerable<string> Properties
    {
        get
        {
            foreach (JProperty p in ((JObject)token).Properties().ToList())
            {
                current = p.Value;
                yield return p.Name;
            }
            current = null;
        }
    }

    public T Read<T>()
    {
        return Cast<T>(ES3TypeMgr.Read(current ?? token, typeof(T), null));
    }

    public T Read<T>(ES3Type type)
    {
        return Cast<T>(ES3TypeMgr.Read(current ?? token, type.type, type));
    }

    // Values are read by key, so an unread one needs no skipping.
    public void Skip()
    {
    }

    static T Cast<T>(object value)
    {
        return value == null ? default : (T)value;
    }
}

namespace ES3Internal
{
    public static class ES3TypeMgr
    {
        static Dictionary<Type, ES3Type> types;
        static readonly Dictionary<string, Type> typeNames = new Dictionary<string, Type>();

        /// <summary>
        /// The project's own ES3Type for the type (or for a base class of it), else one that saves it by
        /// its serialized fields.
        /// </summary>
        public static ES3Type GetOrCreateES3Type(Type type)
        {
            types ??= FindUserTypes();
            for (Type t = type; t != null; t = t.BaseType)
            {
                if (types.TryGetValue(t, out ES3Type found) && (t == type || !(found is ES3ReflectedType)))
                {
                    return types[type] = found;
                }
            }
            return types[type] = new ES3ReflectedType(type);
        }

        // ES3Type classes in the assemblies built on this one, made once each. Array types come last:
        // their constructors take their element type's instance.
        static Dictionary<Type, ES3Type> FindUserTypes()
        {
            string self = typeof(ES3Type).Assembly.GetName().Name;
            var found = new Dictionary<Type, ES3Type>();
            IEnumerable<Type> candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(n => n.Name == self))
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .Where(t => typeof(ES3Type).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                .OrderBy(t => typeof(ES3ArrayType).IsAssignableFrom(t));
            foreach (Type t in candidates)
            {
                var es3Type = (ES3Type)Activator.CreateInstance(t);
                if (!found.TryGetValue(es3Type.type, out ES3Type old) || old.priority < es3Type.priority)
                {
                    found[es3Type.type] = es3Type;
                }
            }
            return found;
        }

        /// <summary>
        /// A value of another type than the declared one is wrapped as {"__type": name, "value": ...}.
        /// </summary>
        internal static JToken Write(object value, Type declared, ES3Type es3Type)
        {
            if (value == null || value is UnityEngine.Object o && o == null)
            {
                return JValue.CreateNull();
            }
            Type actual = value.GetType();
            declared = Nullable.GetUnderlyingType(declared) ?? declared;
            if (es3Type == null || actual != declared)
            {
                es3Type = GetOrCreateES3Type(actual);
            }
            var writer = new ES3Writer();
            es3Type.Write(value, writer);
            JToken token = writer.token ?? new JObject();
            if (actual == declared)
            {
                return token;
            }
            return new JObject { ["__type"] = actual.FullName + ", " + actual.Assembly.GetName().Name, ["value"] = token };
        }

        internal static object Read(JToken token, Type declared, ES3Type es3Type)
        {
            declared = Nullable.GetUnderlyingType(declared) ?? declared;
            Type actual = declared;
            if (token is JObject wrapped && wrapped.TryGetValue("__type", out JToken name))
            {
                actual = FindType((string)name) ?? actual;
                token = wrapped["value"];
                if (actual != declared)
                {
                    es3Type = null;
                }
            }
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }
            es3Type ??= GetOrCreateES3Type(actual);
            return es3Type.Read<object>(new ES3Reader(token, actual));
        }

        static Type FindType(string name)
        {
            if (!typeNames.TryGetValue(name, out Type type))
            {
                typeNames[name] = type = Type.GetType(name);
            }
            return type;
        }
    }
}
