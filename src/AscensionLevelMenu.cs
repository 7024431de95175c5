/*
 * Drives the ascension selection menu for one player class. Show copies that class's saved level
 * and option keys into a working selection, then builds the level number, the option carousel, the
 * points readout and the arrows from it. The level arrows step the level between NO_ASCENSION (-1)
 * and the last dataset level, and each step rebuilds the carousel and the points, because locks
 * and required options depend on the level. Option elements share the working selection and edit
 * its key list directly, then call back UpdateAscensionPointDetails after each toggle. Nothing
 * reaches the save data until ApplyButtonClicked writes the selection; Hide on its own discards
 * it.
 */
using RenreDor.Ascension;
using RenreDor.Shared;
using static RenreDor.Shared.PlayerClass;

using I2.Loc;

using System.Collections.Generic;
using System.Linq;

using TMPro;

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AscensionLevelMenu : MonoBehaviour
{
    [SerializeField] private GameObject container;

    [SerializeField] private Transform ascensionOptionElementParent;
    [SerializeField] private AscensionOptionInitializer ascensionOptionElementPrefab;
    /// <summary>
    /// Replaces the plain prefab for a required, unlocked option at dataset index 0; the _Alternate
    /// prefab covers required options at every other index.
    /// </summary>
    [SerializeField] private AscensionOptionInitializer ascensionOptionElementPrefab_Required;
    [SerializeField] private AscensionOptionInitializer ascensionOptionElementPrefab_Required_Alternate;

    [SerializeField] private Animator animator;
    [SerializeField] private ControllerUIInputManager.ControllerUILayout layout;

    [Space]
    [SerializeField] private GenericButtonManager optionScrollLeftButton;
    [SerializeField] private GenericButtonManager optionScrollRightButton;
    [SerializeField] private GenericButtonManager levelScrollLeftButton;
    [SerializeField] private GenericButtonManager levelScrollRightButton;
    [SerializeField] private GenericButtonManager continueButton;

    [SerializeField] private GameObject cancelButtonObject;
    [SerializeField] private GameObject applyButtonObject;
    [SerializeField] private GameObject noAscensionButtonObject;

    public TMP_FontAsset numeralFont;
    public TMP_FontAsset normalFont;
    [SerializeField] private TMP_Text ascensionNumberTmp;
    [SerializeField] private TMP_Text ascensionPointsTmp;
    [SerializeField] private TMP_Text ascensionLevelLabelTmp;

    [SerializeField] private TMP_Text additionalXPTmp;
    [SerializeField] private RenreDor.Interface.Tooltipable additionalXP_Tooltipable;
    [SerializeField] private Image ascensionPointsFiligreeImage;

    Color lockedColor = new Color(0.5f, 0.5f, 0.5f);
    Color unlockedColor = Color.white;

    [SerializeField] private GameObject ascensionOptionsRegion;
    [SerializeField] private GameObject ascensionDescriptionRegion;

    [Space]
    [SerializeField] private UnityEvent onMenuCloseEvent;

    /// <summary>
    /// Loaded in Start, and every lookup of options, levels and required points goes through it, so
    /// Show must not run before Start.
    /// </summary>
    private AscensionDatasetDefinition ascensionDatasetDefinition;
    /// <summary>
    /// Dataset index of the first option on the visible page. The option buttons move it in steps
    /// of ASCENSION_OPTIONS_PER_PAGE, so it stays at 0, 6, 12 and so on. Show doesn't reset it, so
    /// reopening the menu keeps the last page.
    /// </summary>
    private int ascensionOptionOffset = 0;
    private const int NO_ASCENSION = -1;
    private const int ASCENSION_OPTIONS_PER_PAGE = 6;

    private PlayerClassType activePlayerClass = PlayerClassType.Persist;
    /// <summary>
    /// Working copy built by Show and null until then, so every method that reads it needs Show to
    /// have run first.
    /// </summary>
    private CurrentAscensionSelection currentAscensionSelection = null;

    private void Start()
    {
        this.ascensionDatasetDefinition = AscensionDataManager.GetReferenceDataset();
    }

    /// <summary>
    /// Returns false for every level, so the demo-locked branches are reached only through the
    /// playtest check.
    /// </summary>
    private bool SelectedLevelIsDemoLocked()
    {
        return false;
    }

    /// <summary>
    /// Example: with maximumAscensionLevelInPlaytest at 4, level 5 (shown as 6) is locked and level
    /// 4 is not.
    /// </summary>
    private bool SelectedLevelIsPlaytestLocked()
    {
        if (this.currentAscensionSelection.ascensionLevel == NO_ASCENSION)
            return false;

        return this.ascensionDatasetDefinition.maximumAscensionLevelInPlaytest < this.currentAscensionSelection.ascensionLevel;
    }

    /// <summary>
    /// Compares the highest saved level with the selected level minus one, so a level opens once
    /// the level below it is recorded. A highest level of 2 unlocks level 3 but not level 4, and
    /// NO_ASCENSION always counts as unlocked.
    /// </summary>
    private bool SelectedLevelIsUnlocked()
    {
        if (this.currentAscensionSelection.ascensionLevel == NO_ASCENSION)
            return true;

        return SaveUtility.metaProgressionData.GetHighestAscensionLevel(activePlayerClass) >= this.currentAscensionSelection.ascensionLevel - 1;
    }

    /// <summary>
    /// Sums difficultyPoints over the selected keys, including required options that the carousel
    /// elements added. A 3-point option and a 2-point option give 5.
    /// </summary>
    private int TotalSelectedPoints()
    {
        int points = 0;
        foreach (AscensionOption.AscensionKey selectedOption in this.currentAscensionSelection.selectedOptions)
        {
            points += this.ascensionDatasetDefinition.GetOptionByKey(selectedOption).difficultyPoints;
        }

        return points;
    }

    private void ClearAscensionOptionElements()
    {
        // Unity defers Destroy to the end of the frame, so the old elements stay children briefly;
        // their OnDestroy drops their toggle listeners.
        foreach (Transform child in this.ascensionOptionElementParent)
        {
            GameObject.Destroy(child.gameObject);
        }
    }

    private void UpdateAscensionOptionRegion()
    {
        if (this.currentAscensionSelection.ascensionLevel == NO_ASCENSION)
        {
            this.ascensionOptionsRegion.SetActive(false);
            this.ascensionDescriptionRegion.SetActive(true);

            this.applyButtonObject.SetActive(false);
            this.cancelButtonObject.SetActive(false);

            this.noAscensionButtonObject.SetActive(true);
        }
        else
        {
            this.ascensionOptionsRegion.SetActive(true);
            this.ascensionDescriptionRegion.SetActive(false);

            this.applyButtonObject.SetActive(true);
            this.cancelButtonObject.SetActive(true);

            this.noAscensionButtonObject.SetActive(false);
        }
    }

    private void UpdateAscensionPointDetails()
    {
        int totalPoints = this.TotalSelectedPoints();

        // The branches are checked in order. No ascension always allows continuing, an unreached
        // level shows the locked text, a demo or playtest limit shows the demo-locked text, and
        // otherwise the points readout decides.
        if (this.currentAscensionSelection.ascensionLevel == NO_ASCENSION)
        {
            this.ascensionPointsTmp.gameObject.SetActive(false);
            this.continueButton.SetButtonActive(true);
            this.continueButton.SetButtonDisabled(false);
        }
        else if (!this.SelectedLevelIsUnlocked())
        {
            this.ascensionPointsTmp.gameObject.SetActive(true);
            this.continueButton.SetButtonActive(false);
            this.continueButton.SetButtonDisabled(true);
            this.ascensionPointsTmp.text = ScriptLocalization.UI_AscensionSelect.LevelLocked;
            this.ascensionPointsTmp.color = this.lockedColor;
            this.ascensionPointsFiligreeImage.color = this.lockedColor;
        }
        else if (this.SelectedLevelIsDemoLocked() || this.SelectedLevelIsPlaytestLocked())
        {
            this.ascensionPointsTmp.gameObject.SetActive(true);
            this.continueButton.SetButtonActive(false);
            this.continueButton.SetButtonDisabled(true);
            this.ascensionPointsTmp.text = ScriptLocalization.UI_AscensionSelect.LevelDemoLocked;
            this.ascensionPointsTmp.color = this.lockedColor;
            this.ascensionPointsFiligreeImage.color = this.lockedColor;
        }
        else
        {
            this.ascensionPointsTmp.gameObject.SetActive(true);

            this.ascensionPointsTmp.color = unlockedColor;
            this.ascensionPointsFiligreeImage.color = unlockedColor;
            // The level indexes ascensionLevels directly; NO_ASCENSION was handled in the first
            // branch, and the level arrows keep the level below ascensionLevels.Count.
            int requiredPoints = this.ascensionDatasetDefinition.ascensionLevels[this.currentAscensionSelection.ascensionLevel].requiredPoints;

            // Try-catch to protect the translations from messing up this value.
            try
            {
                this.ascensionPointsTmp.text = string.Format(ScriptLocalization.UI_AscensionSelect.PointReader, RenreDor.Shared.RichText.RichTextHelpers.ApplyAscensionPointsTag(totalPoints, requiredPoints), requiredPoints);
            }
            catch
            {
                this.ascensionPointsTmp.text = string.Format(string.Format("{0}/{1}", 0, 1), RenreDor.Shared.RichText.RichTextHelpers.ApplyAscensionPointsTag(totalPoints, requiredPoints), requiredPoints);
            }

            // Continue turns on once the selection meets the level's requirement: with 5 required,
            // options worth 3 and 2 pass, but 3 and 1 do not.
            if (totalPoints >= requiredPoints)
            {
                this.continueButton.SetButtonActive(true);
                this.continueButton.SetButtonDisabled(false);
            }
            else
            {
                this.continueButton.SetButtonActive(false);
                this.continueButton.SetButtonDisabled(true);
            }
        }

        // This really doesn't belong here, but I'm not sure where it should be.
        UpdateAscensionOptionRegion();
    }

    /// <summary>
    /// Returns false for every option, so the demoLocked flag passed to each element is always
    /// false.
    /// </summary>
    private bool AscensionOptionIsDemoLocked(AscensionOption option)
    {
        return false;
    }

    private void PopulateAscensionOptionElements()
    {
        List<AscensionOption> allAscensionOptions = this.ascensionDatasetDefinition.GetAscensionOptions_Unsafe();
        // Walks one page of six indices starting at the offset; with 8 options and an offset of 6,
        // only indices 6 and 7 produce elements.
        for (int i = this.ascensionOptionOffset; i < this.ascensionOptionOffset + ASCENSION_OPTIONS_PER_PAGE; i++)
        {
            // Clip if we only have a partial 6 option carousel remaining
            if (allAscensionOptions.Count >= i + 1)
            {
                // Locking by the selected level comes first. The required flag is decided from
                // this lock alone, before the second lock, from the highest saved level, is folded
                // in.
                bool locked = this.currentAscensionSelection.ascensionLevel < allAscensionOptions[i].requiredSelectedAscensionLevel;
                bool required = allAscensionOptions[i].cantBeDisabled && !locked;
                bool active = this.currentAscensionSelection.selectedOptions.Contains(allAscensionOptions[i].key);

                // Also locks an option whose requiredAscensionLevel is above the highest level
                // saved for this class, even when the selected level qualifies.
                locked = locked || allAscensionOptions[i].requiredAscensionLevel > SaveUtility.metaProgressionData.GetHighestAscensionLevel(this.activePlayerClass);

                bool demoLocked = this.AscensionOptionIsDemoLocked(allAscensionOptions[i]);

                AscensionOptionInitializer prefabRef = this.ascensionOptionElementPrefab;
                // Only a required option that passed both lock checks uses a required prefab:
                // index 0 takes the _Required prefab and every later index the _Alternate one.
                if (required && !locked)
                {
                    if (i == 0)
                    {
                        prefabRef = this.ascensionOptionElementPrefab_Required;
                    }
                    else
                    {
                        prefabRef = this.ascensionOptionElementPrefab_Required_Alternate;
                    }
                }

                AscensionOptionInitializer instance = Instantiate(prefabRef, this.ascensionOptionElementParent);

                // Initialize may already add or remove this option's key in the shared selection
                // before the listener below is attached, which is why Show and the level buttons
                // refresh the points afterwards.
                instance.Initialize(allAscensionOptions[i], this.currentAscensionSelection, active, locked, demoLocked);

                instance.onAfterToggledEvent.AddListener(this.UpdateAscensionPointDetails);
            }
        }
    }

    /// <summary>
    /// Moves the page offset by amount, clamping at 0 below and refusing any offset at or past the
    /// option count. Returns whether the move was accepted; from offset 0, a move of -6 clamps to 0
    /// and still succeeds.
    /// </summary>
    private bool AttemptAdvanceAscensionOptions(int amount = 1, bool instant = false)
    {
        int newAscensionOptionOffset = this.ascensionOptionOffset + amount;

        // Ensure we don't underscroll
        if (newAscensionOptionOffset < 0)
            newAscensionOptionOffset = 0;
        
        // Ensure we don't overscroll
        if (newAscensionOptionOffset >= this.ascensionDatasetDefinition.GetAscensionOptions_Unsafe().Count)
            return false;

        this.ascensionOptionOffset = newAscensionOptionOffset;
        this.UpdateOptionArrows();

        // The animated path only fires the scroll trigger and doesn't rebuild the elements; only
        // the instant path calls UpdateAscensionOptionCarousel here.
        if (instant == false)
        {
            if (amount < 0)
                this.animator.SetTrigger("JustScrolledLeft");
            else
                this.animator.SetTrigger("JustScrolledRight");
        }
        else
        {
            UpdateAscensionOptionCarousel();
        }

        return true;
    }

    public void UpdateAscensionOptionCarousel()
    {
        this.ClearAscensionOptionElements();
        this.PopulateAscensionOptionElements();
    }

    private void UpdateOptionArrows()
    {
        if (this.ascensionOptionOffset == 0)
        {
            this.optionScrollLeftButton.SetButtonActive(false);
            this.optionScrollLeftButton.SetButtonDisabled(true);
        }
        else
        {
            this.optionScrollLeftButton.SetButtonActive(true);
            this.optionScrollLeftButton.SetButtonDisabled(false);
        }

        // The right arrow turns off once the page reaches the end: with 6 options at offset 0, 0 +
        // 6 >= 6, so it is disabled.
        if (this.ascensionOptionOffset + ASCENSION_OPTIONS_PER_PAGE >= this.ascensionDatasetDefinition.GetAscensionOptions_Unsafe().Count)
        {
            this.optionScrollRightButton.SetButtonActive(false);
            this.optionScrollRightButton.SetButtonDisabled(true);
        }
        else
        {
            this.optionScrollRightButton.SetButtonActive(true);
            this.optionScrollRightButton.SetButtonDisabled(false);
        }
    }

    /// <summary>
    /// Accepts levels from NO_ASCENSION up to ascensionLevels.Count - 1 and leaves the level
    /// unchanged otherwise. The button handlers ignore the return value and rebuild either way.
    /// </summary>
    private bool AttemptAdvanceAscensionLevel(int amount = 1)
    {
        int newAscensionLevel = this.currentAscensionSelection.ascensionLevel + amount;

        // Ensure we don't underscroll
        if (newAscensionLevel < NO_ASCENSION)       // Note the use of a '-1' value to represent "no ascension"
            return false;

        // Ensure we don't overscroll
        if (newAscensionLevel >= this.ascensionDatasetDefinition.ascensionLevels.Count)
            return false;

        this.currentAscensionSelection.ascensionLevel = newAscensionLevel;
        this.UpdateAscensionNumber();
        return true;
    }

    /// <summary>
    /// The level number is shown one-based, so level 0 displays as 1, while NO_ASCENSION shows
    /// localized text in the normal font.
    /// </summary>
    private void UpdateAscensionNumber()
    {
        if (this.currentAscensionSelection.ascensionLevel == NO_ASCENSION)
        {
            this.ascensionNumberTmp.font = this.normalFont;

            this.ascensionNumberTmp.text = ScriptLocalization.UI_AscensionSelect.NoAscension;

            this.additionalXPTmp.gameObject.SetActive(false);
        }
        else
        {   
            this.ascensionNumberTmp.font = this.numeralFont;

            this.ascensionNumberTmp.text = (this.currentAscensionSelection.ascensionLevel + 1).ToString();

            string bonusXPString = ScriptLocalization.UI.EclipseXPBonusNotice;
            // An empty localized notice hides the bonus XP text instead of showing a blank line.
            if (bonusXPString == "")
            {
                this.additionalXPTmp.gameObject.SetActive(false);
            }
            else
            {
                this.additionalXPTmp.gameObject.SetActive(true);
                this.additionalXPTmp.text = string.Format(bonusXPString, AscensionDataManager.BonusXPPercentageFromEclipseLevel(this.currentAscensionSelection.ascensionLevel));

                // The tooltip title reuses the formatted notice, so it must be set after
                // additionalXPTmp.text above.
                this.additionalXP_Tooltipable.OverrideTooltipTerms(new List<RenreDor.Interface.DefinedTerm>()
                {
                    new RenreDor.Interface.DefinedTerm(RenreDor.Interface.DefinedTerm.Term.None)
                    {
                        fixedString = true,
                        title = this.additionalXPTmp.text,
                        description = string.Format(ScriptLocalization.UI.EclipseXPBonusTooltip, 10),
                    }
                });
            }
        }

        bool locked = SelectedLevelIsDemoLocked() || SelectedLevelIsPlaytestLocked() || !SelectedLevelIsUnlocked();
        this.ascensionNumberTmp.color = locked ? lockedColor : unlockedColor;
        this.ascensionLevelLabelTmp.color = locked ? lockedColor : unlockedColor;

        if (this.currentAscensionSelection.ascensionLevel == NO_ASCENSION)
        {
            this.levelScrollLeftButton.SetButtonActive(false);
            this.levelScrollLeftButton.SetButtonDisabled(true);
        }
        else
        {
            this.levelScrollLeftButton.SetButtonActive(true);
            this.levelScrollLeftButton.SetButtonDisabled(false);
        }

        // Accomodate the range shift to accomodate "NO_ASCENSION"
        if (this.currentAscensionSelection.ascensionLevel >= this.ascensionDatasetDefinition.ascensionLevels.Count - 1)
        {
            // With 10 levels, the right arrow turns off at level 9, which is shown as 10.
            this.levelScrollRightButton.SetButtonActive(false);
            this.levelScrollRightButton.SetButtonDisabled(true);
        }
        else
        {
            this.levelScrollRightButton.SetButtonActive(true);
            this.levelScrollRightButton.SetButtonDisabled(false);
        }
    }

    /// <summary>
    /// ToList copies the keys into a new list, so toggles edit only this working copy until
    /// SaveAscensionSettings writes a fresh AscensionData.
    /// </summary>
    private CurrentAscensionSelection GetCurrentAscensionSelection(PlayerClassType character)
    {
        AscensionData metaData = SaveUtility.metaProgressionData.GetAscensionSettings(character);

        return new CurrentAscensionSelection()
        {
            ascensionLevel = metaData.GetRawAscensionLevel(),
            selectedOptions = metaData.currentAscensionOptions.Select(item => item.key).ToList(),
        };
    }

    private void SaveAscensionSettings(PlayerClassType character)
    {
        // For NO_ASCENSION, this AscensionData is saved with level -1 and no options added here.
        AscensionData ascensionData = new AscensionData();
        if (this.currentAscensionSelection.ascensionLevel != NO_ASCENSION)
        {
            // Save the selections
            List<AscensionOption> ascensionOptions = this.ascensionDatasetDefinition.GetAscensionOptions_Unsafe();
            // Sorts the selected keys by their dataset index and replaces the working list; a key
            // missing from the dataset gets index -1 and sorts first.
            this.currentAscensionSelection.selectedOptions = this.currentAscensionSelection.selectedOptions.OrderBy(option => ascensionOptions.FindIndex(i => i.key == option)).ToList();

            // Fill the "always on" selections
            foreach (AscensionOption ascensionOption in ascensionOptions)
            {
                // Every cantBeDisabled option whose requiredSelectedAscensionLevel is at or below
                // the chosen level is saved first, in dataset order, whether or not its key was
                // selected.
                if ((ascensionOption.cantBeDisabled == false) || (ascensionOption.requiredSelectedAscensionLevel > this.currentAscensionSelection.ascensionLevel))
                    continue;

                ascensionData.currentAscensionOptions.Add(ascensionOption);
            }
            
            foreach (AscensionOption.AscensionKey selectedKey in this.currentAscensionSelection.selectedOptions)
            {
                AscensionOption ascensionOption = this.ascensionDatasetDefinition.GetOptionByKey(selectedKey);
                // Required options were already added above, so they are skipped here to avoid
                // saving them twice; keys with no dataset option are dropped.
                if (ascensionOption == null || ascensionOption.cantBeDisabled)
                    continue;
                
                ascensionData.currentAscensionOptions.Add(ascensionOption);
            }
        }

        ascensionData.ascensionLevel = this.currentAscensionSelection.ascensionLevel;
        SaveUtility.metaProgressionData.SetAscensionSettings(character, ascensionData);

        SaveUtility.SaveMetaprogressionData();
    }

    public void Show_Feldryn()
    {
        this.Show(PlayerClassType.Persist);
    }

    public void Show_Aladara()
    {
        this.Show(PlayerClassType.Glass);
    }

    public void Show_TarkThul()
    {
        this.Show(PlayerClassType.Burn);
    }

    public void Show(PlayerClassType playerClass = PlayerClassType.Persist)
    {
        this.animator.SetBool("Show", true);

        this.activePlayerClass = playerClass;
        // Reloads the saved selection on every Show, which discards any changes left unapplied
        // from an earlier opening.
        this.currentAscensionSelection = this.GetCurrentAscensionSelection(this.activePlayerClass);

        // Number first, then carousel, then points: the carousel's elements adjust the selection's
        // keys, and the points must be totalled after that.
        this.UpdateAscensionNumber();
        this.ClearAscensionOptionElements();
        this.PopulateAscensionOptionElements();
        this.UpdateAscensionPointDetails();
        this.UpdateOptionArrows();

        // Pushes this menu's controller layout; Hide removes it with ClearTopLayout, so Show and
        // Hide are expected to come in pairs.
        ControllerUIInputManager.Instance.AddUILayout(this.layout, false);
    }

    public void Hide()
    {
        this.animator.SetBool("Show", false);
        this.onMenuCloseEvent.Invoke();

        ControllerUIInputManager.Instance.ClearTopLayout();
    }

    /// <summary>
    /// If the controller selection has landed on something no longer interactable, such as an arrow
    /// that was just disabled, focus moves to the level right arrow.
    /// </summary>
    public void EnsureControllerSafety()
    {
        // The nice thing about controller safety here is that because it's all in situ
        // we don't need to do any state tracking.
        // The navigational structure will just face whichever way the content moves.
        if (ControllerUIInputManager.IsSelectedObjectInteractable() == false)
        {
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(this.levelScrollRightButton.gameObject);
        }
    }

    public void ResetButtonClicked()
    {
        // Make sure we don't DO anything. The only time this should ever be exposed is when
        // they're already at "no selected ascension"
        this.Hide();
    }
    
    public void ApplyButtonClicked()
    {
        this.SaveAscensionSettings(this.activePlayerClass);
        this.Hide();
    }

    public void AscensionOptionRightButtonClicked()
    {
        this.AttemptAdvanceAscensionOptions(ASCENSION_OPTIONS_PER_PAGE, false);
    }

    public void AscensionOptionLeftButtonClicked()
    {
        this.AttemptAdvanceAscensionOptions(-ASCENSION_OPTIONS_PER_PAGE, false);
    }

    /// <summary>
    /// The level change must come before these refreshes; the option carousel rebuilds every time
    /// because locks depend on the level, and before the points, which count the options it registers.
    /// </summary>
    public void AscensionLevelRightButtonClicked()
    {
        this.AttemptAdvanceAscensionLevel(1);
        this.UpdateAscensionOptionCarousel();
        this.UpdateAscensionPointDetails();

        this.EnsureControllerSafety();
    }

    public void AscensionLevelLeftButtonClicked()
    {
        this.AttemptAdvanceAscensionLevel(-1);
        this.UpdateAscensionOptionCarousel();
        this.UpdateAscensionPointDetails();

        this.EnsureControllerSafety();
    }
}
