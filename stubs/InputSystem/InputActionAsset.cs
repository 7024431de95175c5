// Stand-in for Unity's Input System (UnityEngine.InputSystem): action maps, the action asset read
// from its JSON, and the collection interfaces a generated input class implements. Written from the
// project's callers (the generated MainInput class).
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine.InputSystem.Utilities;

namespace UnityEngine.InputSystem
{
    public interface IInputActionCollection : IEnumerable<InputAction>
    {
        InputBinding? bindingMask { get; set; }

        ReadOnlyArray<InputDevice>? devices { get; set; }

        ReadOnlyArray<InputControlScheme> controlSchemes { get; }

        bool Contains(InputAction action);

        void Enable();

        void Disable();
    }

    public interface IInputActionCollection2 : IInputActionCollection
    {
        IEnumerable<InputBinding> bindings { get; }

        InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false);

        int FindBinding(InputBinding mask, out InputAction action);
    }

    public struct InputControlScheme
    {
    }

    public sealed class InputActionMap
    {
        internal readonly List<InputAction> actionList = new List<InputAction>();

        public InputActionMap(string name = null)
        {
            this.name = name;
        }

        public string name { get; }

        // True while any of its actions is enabled.
        public bool enabled => actionList.Exists(a => a.enabled);

        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            // Matches the action name only, ignoring case. Unity also accepts an action's id here.
            InputAction found = actionList.Find(a => string.Equals(a.name, actionNameOrId, StringComparison.OrdinalIgnoreCase));
            if (found == null && throwIfNotFound)
            {
                throw new ArgumentException($"No action '{actionNameOrId}' in map '{name}'");
            }
            return found;
        }

        public void Enable() => actionList.ForEach(a => a.Enable());

        public void Disable() => actionList.ForEach(a => a.Disable());
    }

    public class InputActionAsset : ScriptableObject, IInputActionCollection2
    {
        readonly List<InputActionMap> maps = new List<InputActionMap>();

        /// <summary>
        /// Stored only; no binding is filtered by this mask here, while Unity applies an asset's
        /// binding mask to the bindings of its actions. The same holds for devices below.
        /// </summary>
        public InputBinding? bindingMask { get; set; }

        public ReadOnlyArray<InputDevice>? devices { get; set; }

        /// <summary>
        /// Always an empty array (Count 0) in this stub, while Unity returns the control schemes
        /// the asset defines.
        /// </summary>
        public ReadOnlyArray<InputControlScheme> controlSchemes => default;

        // Reads the asset's JSON: maps with their actions, each binding attached to the action it names.
        public static InputActionAsset FromJson(string json)
        {
            InputActionAsset asset = CreateInstance<InputActionAsset>();
            JObject root = JObject.Parse(json);
            asset.name = (string)root["name"] ?? "";
            // Only map names, action names and binding action names and paths are read. Ids,
            // action types, interactions, processors, groups, composites and control schemes are
            // ignored, all of which Unity reads. A binding whose action name matches no action in
            // its map is dropped.
            foreach (JToken m in root["maps"] ?? new JArray())
            {
                var map = new InputActionMap((string)m["name"]);
                foreach (JToken a in m["actions"] ?? new JArray())
                {
                    map.actionList.Add(new InputAction((string)a["name"]));
                }
                foreach (JToken b in m["bindings"] ?? new JArray())
                {
                    map.FindAction((string)b["action"] ?? "")?.bindingList.Add(new InputBinding((string)b["path"]));
                }
                asset.maps.Add(map);
            }
            return asset;
        }

        public InputActionMap FindActionMap(string nameOrId, bool throwIfNotFound = false)
        {
            InputActionMap found = maps.Find(m => string.Equals(m.name, nameOrId, StringComparison.OrdinalIgnoreCase));
            if (found == null && throwIfNotFound)
            {
                throw new ArgumentException($"No action map '{nameOrId}' in asset '{name}'");
            }
            return found;
        }

        // "Map/Action" or a bare action name looked up in every map.
        public InputAction FindAction(string actionNameOrId, bool throwIfNotFound = false)
        {
            int slash = actionNameOrId.IndexOf('/');
            InputAction found = null;
            if (slash >= 0)
            {
                found = FindActionMap(actionNameOrId.Substring(0, slash))?.FindAction(actionNameOrId.Substring(slash + 1));
            }
            else
            {
                foreach (InputActionMap map in maps)
                {
                    found ??= map.FindAction(actionNameOrId);
                }
            }
            if (found == null && throwIfNotFound)
            {
                throw new ArgumentException($"No action '{actionNameOrId}' in asset '{name}'");
            }
            return found;
        }

        public IEnumerable<InputBinding> bindings
        {
            get
            {
                foreach (InputAction action in this)
                {
                    foreach (InputBinding b in action.bindingList)
                    {
                        yield return b;
                    }
                }
            }
        }

        // The index, within its action, of the first binding with the mask's path.
        public int FindBinding(InputBinding mask, out InputAction action)
        {
            foreach (InputAction a in this)
            {
                // Compares the path only, by exact string equality. Unity matches the mask's other
                // set fields too and allows wildcards in the path.
                int i = a.bindingList.FindIndex(b => b.path == mask.path);
                if (i >= 0)
                {
                    action = a;
                    return i;
                }
            }
            action = null;
            return -1;
        }

        public bool Contains(InputAction action) => maps.Exists(m => m.actionList.Contains(action));

        public void Enable() => maps.ForEach(m => m.Enable());

        public void Disable() => maps.ForEach(m => m.Disable());

        public IEnumerator<InputAction> GetEnumerator()
        {
            foreach (InputActionMap map in maps)
            {
                foreach (InputAction action in map.actionList)
                {
                    yield return action;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace UnityEngine.InputSystem.Utilities
{
    // A read-only view of an array, as the input system hands out its lists.
    public readonly struct ReadOnlyArray<TValue> : IReadOnlyList<TValue>
    {
        readonly TValue[] array;

        public ReadOnlyArray(TValue[] array)
        {
            this.array = array;
        }

        public int Count => array?.Length ?? 0;

        public TValue this[int index] => array[index];

        public IEnumerator<TValue> GetEnumerator() => ((IEnumerable<TValue>)(array ?? Array.Empty<TValue>())).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
