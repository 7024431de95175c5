/*
 * Flips the target object's active state each time the chosen key is pressed.
 */
using UnityEngine;

public class ToggleObjectOnKeypress : MonoBehaviour
{
    #region Parameters

    [SerializeField] private GameObject objectToToggle;
    [SerializeField] private KeyCode key;

    #endregion

    #region Core Methods

    private void Update()
    {
        if (Input.GetKeyDown(key))
        {
            // Uses activeSelf, so the toggle follows the object's own flag even when a parent is
            // inactive.
            objectToToggle.SetActive(!objectToToggle.activeSelf);
        }
    }

    #endregion
}
