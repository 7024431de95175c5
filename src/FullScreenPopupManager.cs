/*
 * Shows a queue of help popups, each made of one or more pages, in one full-screen overlay, and
 * keeps a saved log of which popup events the player has already seen. Callers pass either event
 * keys, which are resolved through the serialized lookup list and filtered against that log, or
 * popup definitions directly. Both routes end in SetCurrentPopups, which filters pages for the
 * current input mode, shows the overlay and draws the first page. Advance and GoBack then move two
 * shared indices through the queue until the last page of the last popup hides the overlay. The
 * static entry points need Instance, which Awake sets.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor;
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.Settings;
using RenreDor.Sigils;
using I2.Loc;
using Sirenix.OdinInspector;
using BrivoTro.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RenreDor.Sigils.Definitions;
using System.Linq;

public class FullScreenPopupManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the static setters return without effect while it is null, and the async ones
    /// stop waiting once it becomes null.
    /// </summary>
    public static FullScreenPopupManager Instance;

    [SerializeField] TMP_Text titleText;
    [SerializeField] TMP_Text bodyText;
    [SerializeField] TMP_Text characterNameText;
    [SerializeField] TMP_Text characterDescriptionText;

    [SerializeField] Image popupImage;
    [SerializeField] Image nonWindowedPopupImage;
    [SerializeField] Image characterPopupImage;

    [SerializeField] GameObject windowedContainer;
    [SerializeField] GameObject nonWindowedContainer;
    [SerializeField] GameObject characterContainer;

    [SerializeField] List<GenericButtonManager> backButtons = new();
    [SerializeField] List<GenericButtonManager> continueButtons = new();

    [SerializeField] Animator animator;

    /// <summary>
    /// Holds the filtered popups from SetCurrentPopups; currentPopupIndex points into this list and
    /// currentPageIndex into that popup's pages.
    /// </summary>
    List<PopupDefinition> currentPopups = new();
    int currentPopupIndex = 0;
    int currentPageIndex = 0;
    /// <summary>
    /// True between Show and Hide; IsShowing and the async setters poll it to learn when the player
    /// has closed the whole queue.
    /// </summary>
    bool showing = false;
    /// <summary>
    /// Instance created for a non-windowed page; every page type destroys it before drawing, so at
    /// most one exists at a time.
    /// </summary>
    GameObject initializedPagePrefab = null;

    [Serializable]
    public struct PopupKeyLookupEntry
    {
        public PopupEventKey key;
        public PopupDefinition popup;
    }

    /// <summary>
    /// Logging any key listed in a group also logs the group's other keys (see LogAllInEventGroup),
    /// so the whole group counts as seen.
    /// </summary>
    [Serializable]
    public struct PopupEventGroup
    {
        public List<PopupEventKey> groupedKeys;
    }

    /// <summary>
    /// These need to be unique!
    /// </summary>
    public enum PopupEventKey
    {
        // Intro
        EnemyMultiAttack = 100,

        // Act 1
        Persist = 200,
        Fragile = 201,
        Ghost = 205,
        GhostWithTurnStart = 206,
        Blueprints = 210,
        SigilRotation = 215,
        CardsRemaining = 216,
        AstralGems = 220,

        // Boss defeated
        BossMoonDefeatedUpper = 300,
        BossMoonDefeatedLower = 305,

        // Tutorial
        StartTutorial = 1000,
        Tutorial_PlayingCards = 1001,
        Tutorial_EndingTurn = 1002,
        Tutorial_TutorialComplete = 1003,
        Tutorial_Runes = 1004,
    }

    /// <summary>
    /// PopupFromLookup searches this list in order and returns the first match, so later entries
    /// with the same key are never used.
    /// </summary>
    [SerializeField] List<PopupKeyLookupEntry> popupLookup = new();
    [SerializeField] List<PopupEventGroup> popupEventGroups = new();

    /// <summary>
    /// examplePopup is what PopupFromLookup returns when no lookup entry matches a key.
    /// </summary>
    [Space]
    [SerializeField] PopupDefinition examplePopup;

    // Layouts
    [SerializeField] ControllerUIInputManager.ControllerUILayout windowedWithBackLayout;
    [SerializeField] ControllerUIInputManager.ControllerUILayout windowedSingleButton;
    [SerializeField] ControllerUIInputManager.ControllerUILayout fullscreenLayoutWithBack;
    [SerializeField] ControllerUIInputManager.ControllerUILayout fullscreenLayout;
    [SerializeField] ControllerUIInputManager.ControllerUILayout characterUnlockLayout;

    private void Awake()
    {
        Instance = this;
    }

    #region Popup Static Methods

    /// <summary>
    /// If nothing new gets queued, the current state is left alone, so this returns as soon as any
    /// overlay already open has closed, or at once if none is open.
    /// </summary>
    public static async UniTask TrySetCurrentPopupsAsync(List<PopupEventKey> keys, bool oneTimeEvent = true)
    {
        TrySetCurrentPopups(keys, oneTimeEvent);
        await STasync.WaitUntil(() => Instance == null || !Instance.showing);
    }

    public static async UniTask TrySetCurrentPopupsAsync(List<PopupDefinition> popups)
    {
        TrySetCurrentPopups(popups);
        await STasync.WaitUntil(() => Instance == null || !Instance.showing);
    }

    /// <summary>
    /// With oneTimeEvent true, keys already in the log are skipped, and each new key is logged with
    /// its group and reported to analytics as it is queued. Example: keys A and B share a group and
    /// A is unseen; A is queued and logs both, so B then counts as seen and is skipped. With false,
    /// every key is queued and logged but nothing is reported.
    /// </summary>
    public static void TrySetCurrentPopups(List<PopupEventKey> keys, bool oneTimeEvent = true)
    {
        if (Instance == null) return;
        List<PopupDefinition> popupsToPass = new List<PopupDefinition>();
        foreach (PopupEventKey key in keys)
        {
            if (!oneTimeEvent || !EventHasOccurred(key))
            {
                popupsToPass.Add(Instance.PopupFromLookup(key));
                LogEvent(key);
                if(oneTimeEvent)
                {
                    AnalyticsManager.HelpPopupFirstOpened(key);
                }
            }
        }
        Instance.SetCurrentPopups(popupsToPass);
    }

    public static void TrySetCurrentPopups(List<PopupDefinition> popups)
    {
        if (Instance == null) return;
        Instance.SetCurrentPopups(popups);
    }

    #endregion

    /// <summary>
    /// Picks one of three containers by page type and pushes the matching controller layout. The
    /// back variants are chosen only for a multi-page popup off its first page: on page index 1 of
    /// a three-page non-windowed popup, hasBack is true and fullscreenLayoutWithBack is used.
    /// Character pages always use characterUnlockLayout.
    /// </summary>
    public void SetActivePage(PopupDefinition.PopupPage page)
    {
        bool hasBack = currentPopups[currentPopupIndex].pages.Count > 1 && currentPageIndex != 0;

        switch (page.type)
        {
            case PopupDefinition.PopupPageType.NonWindowed:
                nonWindowedPopupImage.sprite = page.image;
                nonWindowedContainer.SetActive(true);
                windowedContainer.SetActive(false);
                characterContainer.SetActive(false);
                // The previous page's prefab is removed before a new one is parented under the
                // image; otherwise instances would pile up from page to page.
                if(initializedPagePrefab != null)
                    Destroy(initializedPagePrefab);

                if (page.prefabToInitialize != null)
                {
                    // Kept in the field so that the next page, of any type, can destroy it.
                    initializedPagePrefab = Instantiate(page.prefabToInitialize, nonWindowedPopupImage.transform);
                }

                ControllerUIInputManager.Instance.AddUILayout(hasBack ? fullscreenLayoutWithBack : fullscreenLayout);
                break;
            case PopupDefinition.PopupPageType.Windowed:
                // The alternate image is used only when one is assigned and the saved language is
                // not English; every other case uses the standard image.
                if (page.nonEnglishImage != null && SaveUtility.metaProgressionData.languageCode != RenreDor.Shared.RichText.LocalizedParamaterManager.LanguageCode.en)
                {
                    popupImage.sprite = page.nonEnglishImage;
                }
                else
                {
                    popupImage.sprite = page.image;
                }
                string titleText = LocalizationManager.GetTranslation(page.titleLocalizationKey);
                string bodyText = LocalizationManager.GetTranslation(page.bodyLocalizationKey);
                // Parameters inside the translated strings are filled in before they are shown;
                // the character branch below assigns its translations without this step.
                LocalizationManager.ApplyLocalizationParams(ref titleText);
                LocalizationManager.ApplyLocalizationParams(ref bodyText);
                this.titleText.text = titleText;
                this.bodyText.text = bodyText;

                nonWindowedContainer.SetActive(false);
                windowedContainer.SetActive(true);
                characterContainer.SetActive(false);
                if (initializedPagePrefab != null)
                    Destroy(initializedPagePrefab);
                ControllerUIInputManager.Instance.AddUILayout(hasBack ? windowedWithBackLayout : windowedSingleButton);
                break;
            case PopupDefinition.PopupPageType.Character:
                nonWindowedContainer.SetActive(false);
                windowedContainer.SetActive(false);
                characterContainer.SetActive(true);
                characterNameText.text = LocalizationManager.GetTranslation(page.titleLocalizationKey);
                characterDescriptionText.text = LocalizationManager.GetTranslation(page.bodyLocalizationKey);
                characterPopupImage.sprite = page.image;
                if (initializedPagePrefab != null)
                    Destroy(initializedPagePrefab);
                ControllerUIInputManager.Instance.AddUILayout(characterUnlockLayout);
                break;
        }
        // Both updates read currentPageIndex and currentPopupIndex, which the caller must set
        // before calling this method.
        UpdateBackButtonsEnabled();
        UpdateContinueButtonText();
    }

    /// <summary>
    /// Changes only the disabled state, not visibility; Show passes true and Hide passes false.
    /// </summary>
    void EnableAllButtons(bool enabled)
    {
        foreach (GenericButtonManager button in continueButtons)
        {
            button.SetButtonDisabled(!enabled);
        }

        foreach (GenericButtonManager button in backButtons)
        {
            button.SetButtonDisabled(!enabled);
        }
    }

    /// <summary>
    /// Back buttons are visible only for popups with more than one page, and are disabled on the
    /// first page.
    /// </summary>
    void UpdateBackButtonsEnabled()
    {
        foreach (GenericButtonManager button in backButtons)
        {
            button.gameObject.SetActive(currentPopups[currentPopupIndex].pages.Count > 1);
            if (currentPageIndex == 0)
            {
                button.SetButtonDisabled(true);
            }
            else
            {
                button.SetButtonDisabled(false);
            }
        }
    }

    /// <summary>
    /// The label becomes Close on the last page of the current popup, even when more popups follow
    /// in the queue.
    /// </summary>
    void UpdateContinueButtonText()
    {
        foreach (GenericButtonManager button in continueButtons)
        {
            if (currentPageIndex == currentPopups[currentPopupIndex].pages.Count - 1)
            {
                button.SetButtonText(I2.Loc.ScriptLocalization.UI_Popup.Close);
            }
            else
            {
                button.SetButtonText(I2.Loc.ScriptLocalization.UI_Popup.Continue);
            }
        }
    }

    /// <summary>
    /// Puts the manager into an absent state, to be used after setting popups then clicking out of the popup immediately.
    /// </summary>
    public void ClearCurrentPopups()
    {
        // Indices are not reset here; the next SetCurrentPopups sets them back to zero.
        currentPopups = new List<PopupDefinition>();
        Hide();
    }

    public void SetCurrentPopups(List<PopupDefinition> popups)
    {
        // An empty request returns before anything changes, so a popup already on screen stays up
        // with its place kept.
        if(popups.Count == 0)
        {
            return;
        }

        // Sanitizing can remove pages; popups left with no pages are dropped, and nothing is shown
        // when none remain.
        List<PopupDefinition> sanitizedPopups = PopupsSanitized(popups).Where(p => p.pages.Count > 0).ToList();
        if (sanitizedPopups.Count == 0)
        {
            return;
        }

        // The null-conditional skips this call when SettingsManager.Instance is null.
        SettingsManager.Instance?.CloseSettings();
        Show();

        // The new queue replaces whatever was showing, and both indices restart at zero.
        currentPopups = sanitizedPopups;

        currentPageIndex = 0;
        currentPopupIndex = 0;

        SetActivePage(currentPopups[0].pages[0]);
    }

    /// <summary>
    /// Returns a version of a popups list, suitable for display, with all extraneous pages accounted for.
    /// For instance, platform-specific pages (mouse, controller) are removed if they aren't applicable to the current screen.
    /// </summary>
    /// <param name="popups"></param>
    /// <returns></returns>
    public List<PopupDefinition> PopupsSanitized(List<PopupDefinition> popups)
    {
        // Read once per call, so the input mode at the moment the popups are set decides which
        // pages stay; changing devices mid-popup does not filter them again.
        bool inNonMouseMode = ControllerUIInputManager.Instance.ControllerOrKnownHandheld();
        List<PopupDefinition> newPopups = new List<PopupDefinition>(popups);

        // Create a new list of popups, with extraneous pages removed from each popup based on current context.
        for (int i = 0; i < newPopups.Count; i++)
        {
            // Filtering is applied to the object returned by Copy, not to the definition passed
            // in.
            newPopups[i] = newPopups[i].Copy();
            // Example: in gamepad mode, a popup with pages [Always, MouseKeyboardOnly,
            // GamepadOnly] keeps the first and third. Any requirement not listed falls to the
            // discard arm and is kept.
            newPopups[i].pages = newPopups[i].pages.Where(
                page => page.controlRequirement switch
                {
                    PopupDefinition.ControlRequirement.MouseKeyboardOnly => !inNonMouseMode,
                    PopupDefinition.ControlRequirement.GamepadOnly => inNonMouseMode,
                    PopupDefinition.ControlRequirement.Always or _ => true,
                }
                ).ToList();
        }
        
        return newPopups;
    }

    private void Update()
    {
        
    }

    /// <summary>
    /// The animator's "Visible" bool only drives the visuals; waits and IsShowing read the showing
    /// flag.
    /// </summary>
    void Show()
    {
        showing = true;
        animator.SetBool("Visible", true);
        EnableAllButtons(true);
    }

    void Hide()
    {
        showing = false;
        animator.SetBool("Visible", false);
        EnableAllButtons(false);
        ControllerUIInputManager.Instance.ClearMatchingLayouts(windowedSingleButton);
    }

    /// <summary>
    /// Moves forward one page, rolling over to the next popup's first page after the current
    /// popup's last. Example with popups of 2 and 1 pages: (0,0) → (0,1) → (1,0); then the popup
    /// index reaches 2, both indices reset and the overlay hides.
    /// </summary>
    public void Advance()
    {
        currentPageIndex++;
        if(currentPageIndex >= currentPopups[currentPopupIndex].pages.Count)
        {
            currentPageIndex = 0;
            currentPopupIndex++;
        }

        if (currentPopupIndex >= currentPopups.Count)
        {
            currentPageIndex = 0;
            currentPopupIndex = 0;
            Hide();
            return;
        }
        SetActivePage(currentPopups[currentPopupIndex].pages[currentPageIndex]);
    }

    /// <summary>
    /// On the first page the index stays at 0 and the same page is drawn again, pushing its layout
    /// again.
    /// </summary>
    public void GoBack()
    {
        if(currentPageIndex > 0)
        {
            currentPageIndex--;
        }
        SetActivePage(currentPopups[currentPopupIndex].pages[currentPageIndex]);
    }

    /// <summary>
    /// Callers always get a definition: an unmapped key logs a warning and yields examplePopup.
    /// </summary>
    public PopupDefinition PopupFromLookup(PopupEventKey key)
    {
        foreach(PopupKeyLookupEntry entry in popupLookup)
        {
            if(entry.key == key)
            {
                return entry.popup;
            }
        }

        // Nothing exists so let's return something that the editor can help us fix
        Debug.LogWarning("No popup entry found for key " + key.ToString());
        return examplePopup;
    }

    public bool IsShowing()
    {
        return showing;
    }

    #region Event Log Methods

    /// <summary>
    /// Group members are logged with logEventGroup false, which stops LogAllInEventGroup from
    /// walking the same group again.
    /// </summary>
    public static void LogEvent(PopupEventKey key, bool logEventGroup = true)
    {
        SaveUtility.metaProgressionData.popupData.LogEvent(key);
        if(logEventGroup)
        {
            LogAllInEventGroup(key);
        }
    }

    /// <summary>
    /// Without an Instance only the key itself gets logged. A key found in several groups logs the
    /// members of each of them.
    /// </summary>
    public static void LogAllInEventGroup(PopupEventKey key)
    {
        if(Instance == null || Instance.popupEventGroups == null)
        {
            return;
        }

        foreach(PopupEventGroup group in Instance.popupEventGroups)
        {
            if(group.groupedKeys != null && group.groupedKeys.Contains(key))
            {
                foreach(PopupEventKey groupKey in group.groupedKeys)
                {
                    if(groupKey != key)
                    {
                        LogEvent(groupKey, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads the save data directly, so it works even when Instance is null.
    /// </summary>
    public static bool EventHasOccurred(PopupEventKey key)
    {
        return SaveUtility.metaProgressionData.popupData.EventHasOccurred(key);
    }


    #endregion

    /// <summary>
    /// Stored in meta-progression save data as the list of keys already seen; both methods create
    /// the list when it is null.
    /// </summary>
    [Serializable]
    public struct HelpPopupData
    {
        public List<HelpPopupEvent> events;

        public bool EventHasOccurred(PopupEventKey key)
        {
            if (events == null)
            {
                events = new List<HelpPopupEvent>();
            }

            foreach (HelpPopupEvent helpPopupEvent in events)
            {
                if (helpPopupEvent.key == key)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a key only if it is absent, so each key appears at most once.
        /// </summary>
        public void LogEvent(PopupEventKey key)
        {
            if (events == null)
            {
                events = new List<HelpPopupEvent>();
            }

            if (EventHasOccurred(key))
            {
                return;
            }

            events.Add(new HelpPopupEvent
            {
                key = key
            });
        }

        [Serializable]
        public struct HelpPopupEvent
        {
            public PopupEventKey key;
        }
    }

    #region Dev Helpers

    /// <summary>
    /// Queues every mapped popup except three tutorial keys and skips the seen check; the keys are
    /// still logged as seen, but analytics are not called.
    /// </summary>
    public void ShowAllPopups()
    {
        List<PopupEventKey> keysToShow = new ();
        foreach(PopupKeyLookupEntry entry in popupLookup)
        {
            PopupEventKey key = entry.key;
            if(key == PopupEventKey.StartTutorial || key == PopupEventKey.Tutorial_EndingTurn || key == PopupEventKey.Tutorial_PlayingCards)
                continue;
            keysToShow.Add(entry.key);
        }
        TrySetCurrentPopupsAsync(keysToShow, false);
    }

    #endregion
}
