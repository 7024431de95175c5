/*
 * Shows and hides the language popup by setting the animator's Showing flag. It adds the language
 * options' UI layout on show and clears matching layouts on hide. The static Show goes through
 * Instance, which is set in Start.
 */
using RenreDor.Menu;
using UnityEngine;

public class LanguageOptionsPopup : MonoBehaviour
{
    [SerializeField] private MainMenuManager mainMenuManager;

    public static LanguageOptionsPopup Instance;

    [SerializeField] private Animator popupAnimator;

    public LanguageOptions languageOptions;

    private void Start()
    {
        Instance = this;
    }

    public static void Show()
    {
        Instance.Show_Instance();
    }

    public void Show_Instance()
    {
        if (Instance == null)
        {
            return;
        }
        this.popupAnimator.SetBool("Showing", true);
        ControllerUIInputManager.Instance.AddUILayout(this.languageOptions.langUILayout, false);
    }

    public void Hide()
    {
        if (Instance == null)
        {
            return;
        }
        this.popupAnimator.SetBool("Showing", false);
        this.languageOptions.ClearUILayout();
    }
}
