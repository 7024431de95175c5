// Stand-in for Unity's Input System (UnityEngine.InputSystem): controls, devices, processors.
// Written from the project's callers. No device is attached, so every `current` is null; devices can
// still be made to stand as the source of a triggered action.
namespace UnityEngine.InputSystem
{
    public class InputControl
    {
        readonly InputDevice owner;

        internal InputControl(InputDevice device)
        {
            owner = device;
        }

        internal InputControl()
        {
        }

        public InputDevice device => owner ?? this as InputDevice;
    }

    public class InputDevice : InputControl
    {
    }

    public class Keyboard : InputDevice
    {
        public static Keyboard current => null;
    }

    public class Mouse : InputDevice
    {
        public static Mouse current => null;

        public void WarpCursorPosition(Vector2 position)
        {
        }
    }

    public class Gamepad : InputDevice
    {
        public static Gamepad current => null;

        public void SetMotorSpeeds(float lowFrequency, float highFrequency)
        {
        }
    }

    public abstract class InputProcessor<TValue> where TValue : struct
    {
        public abstract TValue Process(TValue value, InputControl control);
    }

    public static class InputSystem
    {
        public static void RegisterProcessor<T>(string name = null)
        {
        }
    }
}

namespace UnityEngine.InputSystem.DualShock
{
    public class DualShockGamepad : Gamepad
    {
        public void SetLightBarColor(Color color)
        {
        }
    }
}
