/*
 * Hides its game object and clears every non-base controller UI layout when any of three select
 * actions fires while the object is active. The three actions are enabled each time the object is
 * enabled, and their handlers are removed when it is destroyed.
 */
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.InputSystem;

public class CloseOnSelect : MonoBehaviour
{
    MainInput input;
    InputAction selectAction1;
    InputAction selectAction2;
    InputAction selectAction3;


    private void Awake()
    {
        input = ControllerUIInputManager.GetMainInput();

        selectAction1 = input.Combat.Select;
        selectAction2 = input.Combat.Select_ControllerOnly;
        selectAction3 = input.Combat.Select_ControllerOnly_UI;

        selectAction1.performed += Close;
        selectAction2.performed += Close;
        selectAction3.performed += Close;
    }


    private void Close(InputAction.CallbackContext a)
    {
        // The subscriptions remain while the object is inactive, so this check makes presses after
        // hiding do nothing.
        if (gameObject == null || gameObject.IsDestroyed() || gameObject.activeInHierarchy == false)
        {
            return;
        }
        ControllerUIInputManager.Instance.ClearNonBaseLayouts();
        gameObject.SetActive(false);        
    }

    private void OnEnable()
    {
        selectAction1.Enable();
        selectAction2.Enable();
        selectAction3.Enable();
    }

    private void OnDestroy()
    {
        if (selectAction1 != null) selectAction1.performed -= Close;
        if (selectAction2 != null) selectAction2.performed -= Close;
        if (selectAction3 != null) selectAction3.performed -= Close;
    }
}
