/*
 * An Input System processor that turns circling a stick into a running rotation angle. It is
 * registered under the name StickToRotation before the first scene loads.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class StickToRotationProcessor : InputProcessor<Vector2>
{
    private Vector2 lastStickInput = Vector2.zero;

    private float accumulatedRotation;

    public override Vector2 Process(Vector2 value, InputControl control)
    {
        // The previous angle comes from the stored input before it is overwritten, even if that
        // input was inside the dead zone.
        float oldAngle = Mathf.Atan2(lastStickInput.y, lastStickInput.x) * Mathf.Rad2Deg;
        lastStickInput = value;

        // Below 0.75 magnitude, the total resets and (0,1) is returned instead of an angle.
        if (value.magnitude < 0.75f)
        {
            accumulatedRotation = 0f;
            return new Vector2(0, 1);
        }

        float newAngle = Mathf.Atan2(value.y, value.x) * Mathf.Rad2Deg;
        // DeltaAngle wraps across ±180, so moving from 170 to -170 degrees adds +20, not -340.
        float angleDiff = Mathf.DeltaAngle(oldAngle, newAngle);

        accumulatedRotation += angleDiff;
        // Degrees turned since leaving the dead zone, in x; counterclockwise is positive.
        return new Vector2(accumulatedRotation, 0);
    }
}

public static class RegisterStickToRotationProcessor
{
    static RegisterStickToRotationProcessor()
    {
        InputSystem.RegisterProcessor<StickToRotationProcessor>("StickToRotation");
    }

    /// <summary>
    /// Called by Unity before the first scene loads; touching the class runs the static constructor.
    /// </summary>
    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    private static void Initialize()
    {
    }
}
