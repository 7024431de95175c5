/*
 * Applies a chosen language and fires the configured events. afterLanguageSelected fires on every
 * choice; afterLanguageSwitched, plus an optional reload of scene index 1, follows only when the
 * language actually changed.
 */
using RenreDor.Shared.RichText;
using RenreDor.SceneManagement;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class LanguageOptions : MonoBehaviour
{
    [SerializeField] private UnityEvent afterLanguageSelected = new UnityEvent();

    [SerializeField] private UnityEvent afterLanguageSwitched = new UnityEvent();

    [SerializeField] private bool reloadMainMenuOnLanguageSwitched;

    public ControllerUIInputManager.ControllerUILayout langUILayout;

    public void ClearUILayout()
    {
        ControllerUIInputManager.Instance.ClearMatchingLayouts(langUILayout);
    }

    public void SetLangByCode(int languageCode)
    {
        // The integer is cast without a range check, so callers must pass a defined LanguageCode
        // value; picking the current language only fires afterLanguageSelected.
        LocalizedParamaterManager.LanguageCode language = (LocalizedParamaterManager.LanguageCode)languageCode;
        bool languageWasChanged = false;
        if (LocalizedParamaterManager.currentLang != language)
        {
            languageWasChanged = true;
            LocalizedParamaterManager.SwitchActiveLanguage(language);
        }
        Proceed(languageWasChanged);
    }

    public void OnLanguageSwitched()
    {
        afterLanguageSwitched.Invoke();
        if (reloadMainMenuOnLanguageSwitched)
        {
            ControllerGlyphMap.Instance.OverrideRumbleVal(0);
            // Before reloading, the rumble override is reset to 0; the loader's loading flag is
            // cleared right after the call.
            SceneManager.LoadScene(1);
            SceneLoader.Instance.sceneIsLoading = false;
        }
    }

    public void Proceed(bool languageWasChanged = false)
    {
        this.afterLanguageSelected.Invoke();
        if (languageWasChanged)
        {
            OnLanguageSwitched();
        }
    }
}
