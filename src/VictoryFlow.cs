/*
 * Drives the victory screen. Show reveals it and pushes its controller layout. Proceed disables
 * the continue button, reports the victory to the selection manager once, and flags the main menu
 * to show credits.
 */
using RenreDor.Combat.Selection;
using RenreDor.Menu;
using Unity.VisualScripting;
using UnityEngine;

public class VictoryFlow : MonoBehaviour
{
    [SerializeField]
    private GenericButtonManager continueButton;

    [SerializeField]
    private GameObject inner;

    private bool hasProceeded;

    /// <summary>
    /// Set by each Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static VictoryFlow Instance;

    [SerializeField]
    private ControllerUIInputManager.ControllerUILayout victoryFlowLayout;

    private void Awake()
    {
        Instance = this;
    }

    public void Proceed()
    {
        // Calls on a destroyed object do nothing. The hasProceeded flag keeps repeated calls from
        // reporting the victory twice, but the button state and the credits flag are set on every
        // call.
        if (!(this == null) && !(base.gameObject == null) && !base.gameObject.IsDestroyed())
        {
            continueButton.SetButtonActive(active: false);
            continueButton.SetButtonDisabled(disabled: true);
            if (!hasProceeded)
            {
                hasProceeded = true;
                OnPlayerVictory();
            }
            MainMenuManager.showCreditsOnNextMenuLoad = true;
        }
    }

    public void OnPlayerVictory()
    {
        SelectionManager.Instance.OnPlayerVictory();
    }

    public void Show()
    {
        inner.SetActive(value: true);
        ControllerUIInputManager.Instance.AddUILayout(victoryFlowLayout);
    }

    public void OnDestroy()
    {
        if (ControllerUIInputManager.Instance != null)
        {
            // Removes the layout that Show pushed.
            ControllerUIInputManager.Instance.ClearMatchingLayouts(victoryFlowLayout);
        }
    }
}
