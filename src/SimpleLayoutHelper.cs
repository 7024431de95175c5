/*
 * Registers its controller UI layout while enabled and clears the matching layouts on disable; the
 * manager instance must already exist.
 */
using UnityEngine;

public class SimpleLayoutHelper : MonoBehaviour
{
    public ControllerUIInputManager.ControllerUILayout layout;

    private void OnEnable()
    {
        ControllerUIInputManager.Instance.AddUILayout(layout, false);
    }

    private void OnDisable()
    {
        ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
    }
}
