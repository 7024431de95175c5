/*
 * Sets the light bar color of the current gamepad if it is a DualShock; otherwise does nothing.
 */
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.DualShock;

public static class ControllerHelpers
{
    public static void SetColor(Color newColor)
    {
        var s = Gamepad.current;
        if (s == null) return;

        switch (s)
        {
            case DualShockGamepad ds:
                ds.SetLightBarColor(newColor);
                break;
        }
    }
}
