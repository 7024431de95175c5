// Stand-in for Unity's Input System (UnityEngine.InputSystem): actions, callbacks, bindings and
// references. Written from the project's callers. No device is attached: an action fires only when
// the host calls Trigger on it, as a device press would.
using System;
using System.Collections.Generic;
using UnityEngine.InputSystem.Utilities;

namespace UnityEngine.InputSystem
{
    public sealed class InputAction
    {
        // The source of a press when the host names no device: neither mouse, keyboard nor gamepad.
        static readonly InputDevice virtualDevice = new InputDevice();
        internal readonly List<InputBinding> bindingList = new List<InputBinding>();
        int pressFrame = -1;
        object lastValue;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            if (binding != null)
            {
                bindingList.Add(new InputBinding(binding));
            }
        }

        public string name { get; }

        public bool enabled { get; private set; }

        public ReadOnlyArray<InputBinding> bindings => new ReadOnlyArray<InputBinding>(bindingList.ToArray());

        public event Action<CallbackContext> started;

        public event Action<CallbackContext> performed;

        public event Action<CallbackContext> canceled;

        public void Enable() => enabled = true;

        public void Disable() => enabled = false;

        // Host API: one press and release from a device in the current frame. The callbacks get the
        // value (a button's is 1 when none is given); nothing happens while the action is disabled.
        public void Trigger(object value = null, InputDevice device = null)
        {
            if (!enabled)
            {
                return;
            }
            var control = new InputControl(device ?? virtualDevice);
            pressFrame = Time.frameCount;
            lastValue = value;
            started?.Invoke(new CallbackContext(control, value, true));
            performed?.Invoke(new CallbackContext(control, value, true));
            canceled?.Invoke(new CallbackContext(control, null, false));
        }

        // A triggered press and its release both fall in the frame it was triggered in.
        public TValue ReadValue<TValue>() where TValue : struct => CallbackContext.Convert<TValue>(lastValue, IsPressed());

        public bool IsPressed() => pressFrame == Time.frameCount;

        public bool WasPressedThisFrame() => IsPressed();

        public bool WasReleasedThisFrame() => IsPressed();

        public readonly struct CallbackContext
        {
            readonly object value;
            readonly bool pressed;

            internal CallbackContext(InputControl control, object value, bool pressed)
            {
                this.control = control;
                this.value = value;
                this.pressed = pressed;
            }

            public InputControl control { get; }

            public TValue ReadValue<TValue>() where TValue : struct => Convert<TValue>(value, pressed);

            internal static TValue Convert<TValue>(object value, bool pressed)
            {
                if (value is TValue v)
                {
                    return v;
                }
                if (value == null)
                {
                    return pressed && typeof(TValue) == typeof(float) ? (TValue)(object)1f : default;
                }
                return (TValue)System.Convert.ChangeType(value, typeof(TValue));
            }
        }
    }

    public struct InputBinding
    {
        public enum DisplayStringOptions
        {
            DontIncludeInteractions = 4,
            UseShortNames = 16
        }

        public InputBinding(string path)
        {
            this.path = path;
        }

        public string path { get; set; }

        // The control's name from its path, e.g. "<Keyboard>/space" gives "Space".
        public string ToDisplayString(DisplayStringOptions options = default, InputControl control = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            string last = path.Substring(path.LastIndexOf('/') + 1);
            return last.Length == 0 ? "" : char.ToUpperInvariant(last[0]) + last.Substring(1);
        }
    }

    public static class InputActionRebindingExtensions
    {
        public static string GetBindingDisplayString(this InputAction action, InputBinding.DisplayStringOptions options = default, string group = null)
        {
            var names = new List<string>();
            foreach (InputBinding b in action.bindingList)
            {
                names.Add(b.ToDisplayString(options));
            }
            return string.Join(" | ", names);
        }

        public static string GetBindingDisplayString(this InputAction action, int bindingIndex, InputBinding.DisplayStringOptions options = default)
        {
            return action.bindingList[bindingIndex].ToDisplayString(options);
        }
    }

    public class InputActionReference : ScriptableObject
    {
        public InputAction action { get; private set; }

        public static InputActionReference Create(InputAction action)
        {
            InputActionReference reference = CreateInstance<InputActionReference>();
            reference.action = action;
            return reference;
        }
    }
}
