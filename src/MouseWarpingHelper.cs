/*
 * Moves the system mouse cursor to the screen position of a world point, as seen through the
 * assigned camera, and sets didWarpCursor to record that a warp happened.
 */
using UnityEngine;
using UnityEngine.InputSystem;

public class MouseWarpingHelper : MonoBehaviour
{
    [SerializeField] private Camera mainCam;
    public static MouseWarpingHelper Instance;

    public bool didWarpCursor = false;

    void Awake()
    {
        Instance = this;
    }

    public static void WarpMouseCursor(Vector3 worldSpacePostition)
    {
        if (Instance == null)
            return;

        Mouse.current.WarpCursorPosition(Instance.mainCam.WorldToScreenPoint(worldSpacePostition));
        Instance.didWarpCursor = true;
    }
}
