/*
 * Offers a one-time choice to transfer demo save progress, shown after bootstrapping only when the
 * meta progression data says so. Either button records the choice and hides the panel. The
 * transfer path also blocks UI input with an empty controller layout, waits for the transition
 * fade and reloads scene 1. A static Instance lets other code replay the show animation.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransferDemoProgress : MonoBehaviour
{
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private GenericButtonManager noThanksButton, transferProgressButton;
    [SerializeField]
    private ControllerUIInputManager.ControllerUILayout transferProgressLayout;
    /// <summary>
    /// Set by whichever instance woke last; ReplayShowAnimation_Static does nothing while it is
    /// null.
    /// </summary>
    public static TransferDemoProgress Instance;
    /// <summary>
    /// Guards both buttons so that any click after the first one is ignored.
    /// </summary>
    private bool choiceMade = false;

    private void Awake()
    {
        Instance = this;
        choiceMade = false;
    }

    public void Start()
    {
        // Both buttons start hidden and are turned on only by Show.
        noThanksButton.gameObject.SetActive(false);
        transferProgressButton.gameObject.SetActive(false);
        ShowIfNecessary();
    }

    public void ShowIfNecessary()
    {
        if (!SceneLoader.bootstrappingComplete) { return; }

        if (!SaveUtility.metaProgressionData.ShouldShowDemoSaveTransfer()) { return; }

        Show();
    }

    public void Show()
    {
        noThanksButton.gameObject.SetActive(true);
        transferProgressButton.gameObject.SetActive(true);
        animator.SetBool("Show", true);
        ControllerUIInputManager.Instance.InsertUILayout(transferProgressLayout, 1);
    }

    public void Hide()
    {
        animator.SetBool("Show", false);
        noThanksButton.SetButtonActive(false);
        // Buttons are deactivated and disabled as well as animated away, so they cannot be pressed
        // while hidden.
        noThanksButton.SetButtonDisabled(true);
        transferProgressButton.SetButtonActive(false);
        transferProgressButton.SetButtonDisabled(true);
        ControllerUIInputManager.Instance.ClearMatchingLayouts(transferProgressLayout);
    }

    public void OnButtonClick_NoThanks()
    {
        if (choiceMade) {return;}

        choiceMade = true;
        SaveUtility.metaProgressionData.hasAttemptedDemoSaveTransfer = true;
        Hide();
    }

    public void OnButtonClick_TransferProgress()
    {
        if (choiceMade) {return;}

        choiceMade = true;
        SaveUtility.metaProgressionData.AttemptDemoSaveTransfer();

        //Block input to keep things from stepping on the save reload and overwriting the transferred perma progress
        ControllerUIInputManager.ControllerUILayout loadingBlocker = new ControllerUIInputManager.ControllerUILayout
        {
            comparisonName = "menuReloadingBlocker",
            buttonGroups = new List<SelectableGroup>()
        };
        ControllerUIInputManager.Instance.AddUILayout(loadingBlocker, true);
        // Both flags are set before the reload begins, so the reloaded menu sees the transfer as
        // done.
        SaveUtility.metaProgressionData.hasAttemptedDemoSaveTransfer = true;
        SaveUtility.metaProgressionData.performedDemoSaveTransfer = true;
        SmoothReloadMenu().Forget();
    }

    private async UniTask SmoothReloadMenu()
    {
        await BasicTransitionManager.Instance.FadeIn();
        ControllerGlyphMap.Instance.OverrideRumbleVal(0f);
        SceneManager.LoadScene(1);
        SceneLoader.Instance.sceneIsLoading = false;
    }

    public void ReplayShowAnimation()
    {
        animator.SetTrigger("Replay");
    }

    public static void ReplayShowAnimation_Static()
    {
        if (Instance == null) { return; }

        Instance.ReplayShowAnimation();
    }
}
