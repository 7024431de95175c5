/*
 * Shows one ascension option in the carousel and keeps that option's key in a
 * CurrentAscensionSelection it shares with the menu that built it. Initialize picks locked,
 * demo-only or normal visuals and applies the starting state through OnToggle, and later button
 * toggles reach OnToggle through OnAfterButtonSelected. Each OnToggle call edits the shared key
 * list and then raises onAfterToggledEvent.
 */
using System;
using RenreDor.Ascension;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AscensionOptionInitializer : MonoBehaviour
{
    [SerializeField] private TMP_Text ascensionOptionNameTmp;
    [SerializeField] private TMP_Text ascensionOptionPointValueTmp;
    [SerializeField] private TMP_Text ascensionOptionActiveTmp;
    [SerializeField] private TMP_Text tooltipTmp;

    [SerializeField] private GenericButtonManager button;

    [SerializeField] private Image lockedIcon;
    [SerializeField] private Image unlockedIcon;
    [SerializeField] private Image filigree;

    [SerializeField] private GameObject tooltipContainer;

    [Space]
    public UnityEvent onAfterToggledEvent;
    
    // Intialized on runtime to be passed to the "AfterToggleEvent"
    private AscensionOption option = null;

    // Initialized on runtime to be passed to the "AfterToggleEvent"
    // It's going to be up to the event to figure out what the game should do with this data.
    private CurrentAscensionSelection currentSelection = null;

    /// <summary>
    /// Both flags are set in Initialize; a required option that is not locked ignores every request
    /// to turn it off.
    /// </summary>
    private bool locked = false;
    private bool required = false;

    public void Initialize(AscensionOption option, CurrentAscensionSelection ascensionSelection, bool active = false, bool locked = false, bool demoLocked = false)
    {
        

        // Mirrors the menu's first lock check, so required here matches the menu's choice of
        // prefab.
        bool thisLevelIsLocked = ascensionSelection.ascensionLevel < option.requiredSelectedAscensionLevel;

        this.required = option.cantBeDisabled && !thisLevelIsLocked;

        // A required option that isn't locked starts on and keeps the prefab's icon sprite; every
        // other option takes its icon from GetIcon(false).
        if (this.required && !locked)
        {
            active = true;
        }
        else
        {
            this.unlockedIcon.sprite = option.GetIcon(false);
        }

        this.currentSelection = ascensionSelection;

        this.option = option;
        if (locked || demoLocked)
        {
            // locked is set before OnToggle(false) so that OnToggle's required override can't
            // force the option back on; the call removes its key from the selection.
            this.locked = true;
            this.button.SetButtonDisabled(true);
            this.button.SetButtonActive(false);
            this.OnToggle(false);

            this.button.InitializeToggleButton(false);

            if (locked)
            {
                this.filigree.enabled = false;
                this.lockedIcon.enabled = true;
                this.unlockedIcon.enabled = false;
                this.ascensionOptionPointValueTmp.enabled = false;
                this.ascensionOptionNameTmp.text = ScriptLocalization.UI_AscensionSelect.OptionLocked;

                string tooltipString = demoLocked ? ScriptLocalization.UI_AscensionSelect.OptionLockedTooltipDemo : ScriptLocalization.UI_AscensionSelect.OptionLockedTooltip;

                // This is the minimum level this optoin becomes available at.
                // I think the +1 is only necessary for display.
                try
                {
                    // Example: a requiredAscensionLevel of 2 is shown as 3, matching the menu's
                    // one-based level number; the catch blanks the tooltip if the localized format
                    // is malformed.
                    this.tooltipTmp.text = string.Format(tooltipString, option.requiredAscensionLevel + 1);
                }
                catch
                {
                    this.tooltipTmp.text = "";
                }
            }
            else
            {
                // Reached when only demoLocked is set: the option shows its real name and points
                // but stays disabled.
                this.tooltipTmp.text = string.Format(ScriptLocalization.UI_AscensionSelect.OptionNotInDemoTooltip);
                this.ascensionOptionNameTmp.text = option.GetTitleLoc();
                this.ascensionOptionPointValueTmp.text = string.Format("+{0}", option.difficultyPoints);
            }
        }
        else
        {
            this.ascensionOptionNameTmp.text = option.GetTitleLoc();

            if (this.required)
            {
                // Overwrite the value, we won't use this here
                this.ascensionOptionPointValueTmp.text = ScriptLocalization.UI_Menu.AscensionLevelRequired;
            }
            else
            {
                this.ascensionOptionPointValueTmp.text = string.Format("+{0}", option.difficultyPoints);
            }

            // Applying the state through OnToggle also syncs the shared key list, so an active or
            // required option ends up selected.
            this.OnToggle(active);
            this.button.InitializeToggleButton(active);

            this.tooltipTmp.text = option.GetDescriptionLoc();
        }
    }

    public void OnAfterButtonSelected()
    {
        this.OnToggle(this.button.isToggledOn);
    }

    /// <summary>
    /// A required, unlocked option is forced on and skips the visual changes; otherwise the active
    /// marker, the point colour and the icon tint follow enabled.
    /// </summary>
    public void OnToggle(bool enabled)
    {
        if (this.required && !this.locked)
        {
            enabled = true;
        }
        else
        {
            this.ascensionOptionActiveTmp.enabled = enabled;
            this.ascensionOptionPointValueTmp.color = enabled ? Color.white : new Color(1f, 1f, 1f, 0.4f);
            this.unlockedIcon.color = enabled ? new Color(0.46f, 0.81f,  1f, 0.15f) : new Color(0.46f, 0.81f,  1f, 0.08f);
        }

        // The Contains check stops a key from being added twice, and removal loops until no copy
        // of the key is left.
        if (enabled && !this.currentSelection.selectedOptions.Contains(this.option.key))
        {
            this.currentSelection.selectedOptions.Add(this.option.key);
        }
        else if (!enabled)
        {
            while (this.currentSelection.selectedOptions.Contains(this.option.key))
            {
                this.currentSelection.selectedOptions.Remove(this.option.key);
            }
        }

        // Raised on every call, including the calls from Initialize, which run before the menu
        // attaches its listener.
        this.onAfterToggledEvent.Invoke();
    }

    private void OnDestroy()
    {
        // Drops the listeners so a destroyed element no longer calls back into the menu.
        this.onAfterToggledEvent.RemoveAllListeners();
    }

    public void ShowTooltip()
    {
        this.tooltipContainer.SetActive(true);

        // Only x moves: the tooltip is placed at 90% of this element's world x and keeps its own y
        // and z.
        this.tooltipContainer.transform.position = new Vector3(this.transform.position.x * 0.9f, this.tooltipContainer.transform.position.y, this.tooltipContainer.transform.position.z);
    }

    public void HideTooltip()
    {
        this.tooltipContainer.SetActive(false);
    }
}
