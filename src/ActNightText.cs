/*
 * Shows the current location's localized name, adding the number of loaded encounters through a
 * format string once encounters exist and the background is not the menu. After bootstrapping, the
 * text refreshes when an encounter loads, a background loads or a save game loads, and once at
 * start. The static GetActNightText can be called without an instance.
 */
using RenreDor.Environments;
using RenreDor.GameState;
using RenreDor.SceneManagement;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class ActNightText : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI actNightText;

    /// <summary>
    /// Kept so the same delegate instance can be removed in OnDestroy; it stays null when Start
    /// returned early, which OnDestroy uses to skip unsubscribing.
    /// </summary>
    private UnityAction onMapNodeSelected;

    private void Start()
    {
        if (!SceneLoader.bootstrappingComplete) { return; }

        onMapNodeSelected = new UnityAction(UpdateText);
        EncounterSetManager.Instance.OnEncounterLoaded.AddListener(onMapNodeSelected);
        BackgroundLoader.Instance.OnBackgroundLoaded.AddListener(UpdateText);
        SaveUtility.OnSaveGameLoaded.AddListener(onMapNodeSelected);

        UpdateText();
    }

    private void OnValidate()
    {
        actNightText = GetComponent<TextMeshProUGUI>();
    }

    private void OnDestroy()
    {
        if (onMapNodeSelected == null) { return; }

        EncounterSetManager.Instance?.OnEncounterLoaded.RemoveListener(onMapNodeSelected);
        SaveUtility.OnSaveGameLoaded.RemoveListener(onMapNodeSelected);
        BackgroundLoader.Instance.OnBackgroundLoaded.RemoveListener(UpdateText);
    }

    private void UpdateText()
    {
        string finalString = GetActNightText();
        actNightText.text = finalString;
    }

    public static string GetActNightText()
    {
        string finalString = "";
        try
        {
            // Example: 3 encounters on a non-menu background give the NameFormatting string filled
            // with the background name and "3"; zero encounters give the bare name.
            int numEncounters = EncounterSetManager.Instance.encountersLoaded;
            if (numEncounters > 0 && BackgroundLoader.Instance.GetCurrentBackgroundType() != BackgroundType.Menu)
            {
                finalString = string.Format(ScriptLocalization.UI_World.NameFormatting,
                                            BackgroundLoader.Instance.GetLocalization(),
                                            numEncounters.ToString());
            }
            else
            {
                finalString = BackgroundLoader.Instance.GetLocalization();
            }
        }
        catch
        {
            // Any failure in lookup or formatting is logged and replaced by "loc error" rather
            // than thrown to callers.
            Debug.LogError("ERROR: Loc failed in act night text formatting!");
            finalString = "loc error";
        }

        return finalString;
    }
}
