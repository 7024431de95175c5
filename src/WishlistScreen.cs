/*
 * Shows the wishlist popup once after a static flag is set, or on demand through Show. After
 * bootstrapping, Start checks the flag and the saved "hideWishlistScreen" setting, then either
 * pushes the popup's controller layout or deactivates the object. Hide starts the disappear
 * animation and pops the top layout.
 */
using RenreDor.SceneManagement;
using RenreDor.Settings;
using UnityEngine;
using Unity.VisualScripting;
using TMPro;

public class WishlistScreen : MonoBehaviour
{
    [SerializeField]
    private Animator animator;

    private static bool ShowWishlistScreen;

    [SerializeField]
    private ControllerUIInputManager.ControllerUILayout wishlistPopupLayout;

    [SerializeField]
    private SettingsBinder_ToggleBox settingsToggleBox;

    [SerializeField]
    private GenericButtonManager keepPlayingButton;

    [SerializeField]
    private TMP_Text titleTMP;

    [SerializeField]
    private Animator menuCameraAnimator;

    private bool showingFromButton;

    // Start is called before the first frame update
    public void Start()
    {
        // Show sets this flag after it activates the object, so a Start that runs after Show
        // returns here immediately.
        if (showingFromButton)
            return;
            
        // Returns before the flag is cleared, so a request made before bootstrapping carries over
        // to a later Start.
        if (!SceneLoader.bootstrappingComplete)
            return;
        
        settingsToggleBox.LoadSetting();

        if (ShowWishlistScreen && !SettingsBinder<bool>.LoadFromKey("hideWishlistScreen"))
            ControllerUIInputManager.Instance.AddUILayout(wishlistPopupLayout, false);
        else
            gameObject.SetActive(false);
        
        // Cleared in both branches, so each request shows the popup at most once.
        ShowWishlistScreen = false;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // A popup opened by hand has no "don't show again" toggle.
        if (settingsToggleBox != null && !settingsToggleBox.gameObject.IsDestroyed())
            Destroy(settingsToggleBox.gameObject);

        keepPlayingButton.SetButtonDisabled(false);
        keepPlayingButton.SetButtonActive(true);
        ControllerUIInputManager.Instance.AddUILayout(wishlistPopupLayout);
        
        showingFromButton = true;
    }

    public void Hide()
    {
        animator.SetTrigger("Disappear");
        ShowWishlistScreen = false;
        ControllerUIInputManager.Instance.ClearTopLayout();

        if (menuCameraAnimator != null)
            menuCameraAnimator.SetTrigger("Play");
    }

    public void Disable_AnimCallback()
    {
        // Hide only triggers the animation, so the object is deactivated here instead.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets the static flag that the next Start reads.
    /// </summary>
    public static void ShowWishlistScreenOnNextStartup()
    {
        ShowWishlistScreen = true;
    }
}
