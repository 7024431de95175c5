// The engine's asset loading: the data files in data/ (JSON, one file per dataset) are read into the
// project's own ScriptableObject types and prefabs, field by field under the engine's serialization rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Sirenix.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example
{
    public static class Assets
    {
        // Every loaded asset and prefab, by name.
        static readonly Dictionary<string, Object> byName = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = typeof(RenreDor.SceneManagement.SceneLoader).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .GroupBy(t => t.FullName.Substring(t.FullName.LastIndexOfAny(new[] { '.', '+' }) + 1))
            .ToDictionary(g => g.Key, g => g.First());
        static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new FieldRules(),
            TypeNameHandling = TypeNameHandling.Auto,
            MetadataPropertyHandling = MetadataPropertyHandling.ReadAhead,
            SerializationBinder = new ShortNames(),
            Converters = { new ObjectByName(), new PairDictionary() }
        });

        // The data folder: data/ found upward from the program folder or the working folder.
        public static string DataFolder
        {
            get
            {
                foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                {
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                    {
                        if (File.Exists(Path.Combine(d.FullName, "data", "Cards.json")))
                        {
                            return Path.Combine(d.FullName, "data");
                        }
                    }
                }
                throw new DirectoryNotFoundException("data/ not found");
            }
        }

        // Reads data files: each holds { "AssetName": { "$type": "TypeName", fields... }, ... }; a prefab (a
        // component type) may list more components in "$components" (a type name, the project's or the engine's, or
        // { "$type": "TypeName", settings... }), and in "$materials" how many materials its renderer fields hold
        // ({ field: count }). All assets are created first, then filled, so references between them resolve in any
        // order.
        public static void Load(params string[] files)
        {
            var bodies = new List<(Object asset, JObject body)>();
            var parts = new List<(Object part, JObject settings)>();
            foreach (string file in files)
            {
                JObject all = JObject.Parse(File.ReadAllText(Path.Combine(DataFolder, file + ".json")));
                foreach (var (name, token) in all)
                {
                    var body = (JObject)token;
                    Type type = types[(string)body["$type"]];
                    body.Remove("$type");
                    Object asset = typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : SceneBuilder.Prefab(name, type);
                    foreach (JToken extra in (JArray)body["$components"] ?? new JArray())
                    {
                        var settings = extra as JObject ?? new JObject { ["$type"] = extra };
                        string part = (string)settings["$type"];
                        settings.Remove("$type");
                        parts.Add((((Component)asset).gameObject.AddComponent(ComponentType(part)), settings));
                    }
                    body.Remove("$components");
                    asset.name = name;
                    byName[name] = asset;
                    bodies.Add((asset, body));
                }
            }
            foreach (var (part, settings) in parts)
            {
                using JsonReader reader = settings.CreateReader();
                serializer.Populate(reader, part);
            }
            foreach (var (asset, body) in bodies)
            {
                var materials = (JObject)body["$materials"] ?? new JObject();
                body.Remove("$materials");
                using JsonReader reader = body.CreateReader();
                serializer.Populate(reader, asset);
                if (asset is Component c)
                {
                    SceneBuilder.Fill(c.gameObject);
                    foreach (var (field, count) in materials)
                    {
                        var renderer = (Renderer)c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
                        renderer.materials = Enumerable.Range(0, (int)count).Select(i => new Material()).ToArray();
                    }
                }
                else
                {
                    SceneBuilder.FillObject(asset, null, null, 0);
                }
            }
        }

        static JObject settings;

        // Loads the datasets once, the scene settings first (prefab parts loaded with the datasets use them).
        public static void LoadAll()
        {
            if (settings == null)
            {
                settings = JObject.Parse(File.ReadAllText(Path.Combine(DataFolder, "Scenes.json")));
                ES3References.Resolve = (type, name) => byName.TryGetValue(name, out Object o) && type.IsInstanceOfType(o) ? o : null;
                Load("Prefabs", "Cards", "Enemies", "Encounters", "Dialog", "Map", "Items", "Ascension", "Mastery", "Visuals", "Popups");
            }
        }

        // A loaded asset by name, for the references a scene file holds.
        public static T Named<T>(string name) where T : Object
        {
            LoadAll();
            return (T)byName[name];
        }

        // A scene component's settings (values and dataset references) from data/Scenes.json, by its type name.
        // "$animators" gives animator fields an animator on the component's own object, with the events its
        // clips send to it: { field: { parameter: [method, ...] } }. "$empty" names reference fields the scene
        // leaves unset (state the game sets in play); "$components" more components its object holds (a
        // RectTransform makes it a UI object).
        public static T Configure<T>(T component) where T : Component
        {
            LoadAll();
            if (settings[component.GetType().Name]?.DeepClone() is JObject values)
            {
                if (values["$animators"] is JObject animators)
                {
                    foreach (var (field, events) in animators)
                    {
                        var animator = component.gameObject.AddComponent<Animator>();
                        foreach (var (parameter, methods) in (JObject)events)
                        {
                            foreach (JToken method in methods)
                            {
                                animator.AddAnimationEvent(parameter, (string)method);
                            }
                        }
                        SceneBuilder.Set(component, field, animator);
                    }
                    values.Remove("$animators");
                }
                foreach (JToken extra in (JArray)values["$components"] ?? new JArray())
                {
                    component.gameObject.AddComponent(ComponentType((string)extra));
                }
                values.Remove("$components");
                foreach (JToken field in (JArray)values["$empty"] ?? new JArray())
                {
                    SceneBuilder.LeftEmpty.Add((component, (string)field));
                }
                values.Remove("$empty");
                using JsonReader reader = values.CreateReader();
                serializer.Populate(reader, component);
            }
            return component;
        }

        // A component type named in "$components": the project's, else the engine's.
        static Type ComponentType(string name)
        {
            return types.TryGetValue(name, out Type type) ? type : typeof(GameObject).Assembly.GetType("UnityEngine." + name);
        }

        public static object NewInstance(Type type)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
        }

        // The engine's rules: public and [SerializeField]/[SerializeReference]/[OdinSerialize] fields (read-only ones when
        // marked), and serialized auto-properties; objects are made as the engine makes them (no constructor arguments).
        sealed class FieldRules : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
            {
                if (type.Namespace == "System" || type.Namespace?.StartsWith("System.") == true)
                {
                    return base.GetSerializableMembers(type);
                }
                var list = new List<MemberInfo>();
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(flags))
                    {
                        bool odin = f.IsDefined(typeof(OdinSerializeAttribute), true);
                        if (f.IsInitOnly && !odin && !f.IsDefined(typeof(SerializeField), true) || f.IsDefined(typeof(NonSerializedAttribute), false) && !odin || f.Name.Contains('<'))
                        {
                            continue;
                        }
                        if (odin || f.IsPublic || f.IsDefined(typeof(SerializeField), true) || f.IsDefined(typeof(SerializeReference), true))
                        {
                            list.Add(f);
                        }
                    }
                    foreach (PropertyInfo p in t.GetProperties(flags))
                    {
                        if (p.CanWrite && p.GetIndexParameters().Length == 0
                            && (p.IsDefined(typeof(OdinSerializeAttribute), true) || p.IsDefined(typeof(SerializeField), true)
                                || t.GetField("<" + p.Name + ">k__BackingField", flags)?.IsDefined(typeof(SerializeField), false) == true))
                        {
                            list.Add(p);
                        }
                    }
                }
                return list;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Writable = true;
                p.Ignored = false;
                return p;
            }

            protected override JsonObjectContract CreateObjectContract(Type type)
            {
                JsonObjectContract c = base.CreateObjectContract(type);
                if (!type.IsValueType && !type.IsAbstract && !typeof(Object).IsAssignableFrom(type) && type.Namespace?.StartsWith("System") != true)
                {
                    c.DefaultCreator = () => NewInstance(type);
                    c.DefaultCreatorNonPublic = false;
                }
                return c;
            }
        }

        // "$type" holds the project's short type name.
        sealed class ShortNames : ISerializationBinder
        {
            public Type BindToType(string assemblyName, string typeName)
            {
                return types[typeName];
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                assemblyName = null;
                typeName = serializedType.Name;
            }
        }

        // A reference to an asset or prefab is its name (a prefab is kept as its main component; a reference to
        // another of its components is the prefab's name too).
        sealed class ObjectByName : JsonConverter
        {
            public override bool CanWrite => false;

            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer s)
            {
                if (reader.TokenType == JsonToken.Null)
                {
                    return null;
                }
                string name = (string)reader.Value;
                if (!byName.TryGetValue(name, out Object o))
                {
                    throw new JsonSerializationException("No asset named " + name);
                }
                return objectType == typeof(GameObject) && o is Component c ? c.gameObject
                    : o is Component main && !objectType.IsInstanceOfType(o) ? main.GetComponent(objectType) : o;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer s)
            {
                throw new NotSupportedException();
            }
        }

        // Dictionaries keyed by anything but text, numbers or enums are written as [[key, value], ...].
        sealed class PairDictionary : JsonConverter
        {
            public override bool CanWrite => false;

            static Type[] KeyValue(Type t)
            {
                Type d = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>) ? t : t.BaseType?.IsGenericType == true && t.BaseType.GetGenericTypeDefinition() == typeof(Dictionary<,>) ? t.BaseType : null;
                return d?.GetGenericArguments();
            }

            public override bool CanConvert(Type objectType)
            {
                Type key = KeyValue(objectType)?[0];
                return key != null && key != typeof(string) && !key.IsPrimitive && !key.IsEnum;
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer s)
            {
                Type[] kv = KeyValue(objectType);
                var dict = (IDictionary)(existingValue ?? Activator.CreateInstance(objectType));
                dict.Clear();
                foreach (JArray pair in JArray.Load(reader))
                {
                    dict[pair[0].ToObject(kv[0], s)] = pair[1].ToObject(kv[1], s);
                }
                return dict;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer s)
            {
                throw new NotSupportedException();
            }
        }
    }
}
