// What the engine does with a scene file: objects built with their components and serialized references,
// woken only once every reference is set. Unset presentation references (animators, images, texts,
// transforms...) get blank objects, as art is not part of the project.
using System;
using System.Linq;
using System.Reflection;
using Sirenix.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example
{
    public static class SceneBuilder
    {
        static readonly Assembly engine = typeof(GameObject).Assembly;
        static GameObject prefabs;

        // Reference fields the scene leaves unset, by component and field name.
        public static readonly System.Collections.Generic.HashSet<(object, string)> LeftEmpty = new System.Collections.Generic.HashSet<(object, string)>();

        // Components placed as a part of the object they sit on (a display's own tooltip), handed to no other reference.
        public static readonly System.Collections.Generic.HashSet<Component> Parts = new System.Collections.Generic.HashSet<Component>();

        // A scene root: stays asleep until Wake.
        public static GameObject Root(string name)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        public static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        // A child object holding one component.
        public static T Child<T>(GameObject parent, string name = null) where T : Component
        {
            return Child(parent, name ?? typeof(T).Name).AddComponent<T>();
        }

        // One child object per component type, named after it.
        public static void Children(GameObject parent, params Type[] types)
        {
            foreach (Type type in types)
            {
                Child(parent, type.Name).AddComponent(type);
            }
        }

        // A prefab: kept under an inactive holder that survives scene loads, so it never wakes; its copies do.
        public static GameObject Prefab(string name)
        {
            if (prefabs == null)
            {
                prefabs = new GameObject("Prefabs");
                prefabs.SetActive(false);
                Object.DontDestroyOnLoad(prefabs);
            }
            return Child(prefabs, name);
        }

        public static Component Prefab(string name, Type type)
        {
            return Prefab(name).AddComponent(type);
        }

        // Sets a serialized field (or property) by name, private ones included.
        public static void Set(object target, string member, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                if (t.GetField(member, flags) is FieldInfo f)
                {
                    f.SetValue(target, value);
                    return;
                }
                if (t.GetProperty(member, flags) is PropertyInfo p)
                {
                    p.SetValue(target, value);
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().Name, member);
        }

        // Sets what the scene file would hold, then wakes the roots in order: references to the scene's own
        // objects (the one object of the field's type among the roots), blank presentation objects, and the
        // plain serialized classes and lists the engine never leaves null.
        public static void Wake(params GameObject[] roots)
        {
            Fill(roots);
            foreach (GameObject root in roots)
            {
                root.SetActive(true);
            }
        }

        // References are looked for among the objects placed by hand; a widget (a project component the game does
        // not track) no placed object answers for gets an object of its own, with its settings from data/Scenes.json,
        // filled in turn, six levels deep.
        public static void Fill(params GameObject[] roots)
        {
            Component[] placed = roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToArray();
            var done = new System.Collections.Generic.HashSet<Component>();
            for (int level = 0; level < 7; level++)
            {
                foreach (Component c in roots.SelectMany(r => r.GetComponentsInChildren<Component>(true)).ToArray())
                {
                    if (c.GetType().Assembly != engine && done.Add(c))
                    {
                        FillObject(c, c.gameObject, placed, 0, level < 6);
                    }
                }
            }
        }

        public static void FillObject(object target, GameObject owner, Component[] scene, int depth, bool widgets = false)
        {
            for (Type t = target.GetType(); t != null && t.Assembly != engine && t != typeof(object); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    Type type = f.FieldType;
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false);
                    if (f.IsInitOnly || !serialized && !f.IsDefined(typeof(OdinSerializeAttribute), true))
                    {
                        continue;
                    }
                    object value = f.GetValue(target);
                    if (typeof(Object).IsAssignableFrom(type))
                    {
                        if (value as Object == null && !LeftEmpty.Contains((target, f.Name)) && (Scene(type, scene) ?? OnText(f, target) ?? Blank(type, f.Name, owner) ?? Owner(type, owner) ?? Widget(type, f.Name, owner, widgets)) is Object found)
                        {
                            f.SetValue(target, found);
                        }
                    }
                    else if (value == null && serialized && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                    {
                        f.SetValue(target, Activator.CreateInstance(type));
                    }
                    else if (serialized && depth < 3 && type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
                        && !f.IsDefined(typeof(SerializeReference), true))
                    {
                        value ??= Assets.NewInstance(type);
                        f.SetValue(target, value);
                        FillObject(value, owner, scene, depth + 1, widgets);
                    }
                    else if (value is System.Collections.IDictionary entries && depth < 3)
                    {
                        foreach (object entry in entries.Values)
                        {
                            if (entry != null && entry.GetType().IsClass && entry.GetType().IsDefined(typeof(SerializableAttribute), false) && !(entry is Object))
                            {
                                FillObject(entry, owner, scene, depth + 1, widgets);
                            }
                        }
                    }
                }
            }
        }

        // The scene's one object of a project type, if there is exactly one.
        static Object Scene(Type type, Component[] scene)
        {
            if (type.Assembly == engine || scene == null)
            {
                return null;
            }
            Component[] found = scene.Where(c => type.IsInstanceOfType(c) && !Parts.Contains(c)).Take(2).ToArray();
            return found.Length == 1 ? found[0] : null;
        }

        // A widget's reference to the kind of object it sits in is the one it sits in (a region's particle container
        // points back at its region), not a new one.
        static Object Owner(Type type, GameObject owner)
        {
            for (Transform p = owner == null || !typeof(Component).IsAssignableFrom(type) ? null : owner.transform.parent; p != null; p = p.parent)
            {
                if (p.gameObject.GetComponent(type) is Component c)
                {
                    return c;
                }
            }
            return null;
        }

        static Object Widget(Type type, string name, GameObject owner, bool widgets)
        {
            // A type the game keeps track of in a static field (a singleton, a registry) is placed, never made.
            bool tracked = type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy)
                .Any(f => f.FieldType == type || f.FieldType.IsGenericType && f.FieldType.GetGenericArguments().Contains(type));
            if (!widgets || owner == null || type.IsAbstract || tracked || !typeof(Component).IsAssignableFrom(type))
            {
                return null;
            }
            return Assets.Configure(Child(owner, name).AddComponent(type));
        }

        // A text animator sits on the text it animates: the field named as the animator's without "Animator"
        // (cardPrimaryText for cardPrimaryTextAnimator).
        static Object OnText(FieldInfo animator, object target)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            return typeof(Febucci.UI.Core.TAnimCore).IsAssignableFrom(animator.FieldType)
                && animator.DeclaringType.GetField(animator.Name.Replace("Animator", ""), flags)?.GetValue(target) is TMPro.TMP_Text text
                ? text.gameObject.AddComponent(animator.FieldType) : null;
        }

        static Object Blank(Type type, string name, GameObject owner)
        {
            Type concrete = type.IsAbstract ? engine.GetTypes().FirstOrDefault(t => !t.IsAbstract && type.IsAssignableFrom(t)) : type;
            if (concrete == null || concrete.Assembly != engine || typeof(ScriptableObject).IsAssignableFrom(concrete) || owner == null && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                return null;
            }
            if (type == typeof(GameObject))
            {
                return Child(owner, name);
            }
            if (typeof(Transform).IsAssignableFrom(concrete))
            {
                GameObject go = Child(owner, name);
                return concrete == typeof(Transform) ? go.transform : go.AddComponent(concrete);
            }
            if (typeof(Component).IsAssignableFrom(concrete))
            {
                return Child(owner, name).AddComponent(concrete);
            }
            var o = (Object)Assets.NewInstance(concrete);
            o.name = name;
            return o;
        }
    }
}
