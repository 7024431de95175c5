/*
 * Holds a static flag that goes true when this component is enabled and false when disabled.
 */
using UnityEngine;

public class ConsoleInputHelper : MonoBehaviour
{
    public static bool consoleOpen;
    
    void Awake()
    {
        consoleOpen = false;
    }

    void OnEnable()
    {
        consoleOpen = true;
    }

    void OnDisable()
    {
        consoleOpen = false;
    }
}
