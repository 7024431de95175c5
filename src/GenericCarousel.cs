/*
 * Left and right buttons step a selected index through a list of localization keys, showing the
 * translated option and firing ValueUpdated on each step. Start wires the buttons and sets the
 * label from localizationKey unless localization is turned off. Initialize sets the index without
 * firing the event, so code that loads a saved value should call it instead of IncrementCarosel.
 */
using System;
using System.Collections.Generic;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using I2.Loc;
using QFSW.QC;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GenericCarousel : MonoBehaviour
{
    [SerializeField]
    private string localizationKey = "Sigils/special_gravel/Name";
    [SerializeField]
    private bool allowLooping = false;
    [Space]
    public bool useSmallcaps = true;
    [SerializeField]
    private bool doNotLocalize = false;
    [SerializeField]
    private GenericButtonManager leftButton;
    [SerializeField]
    private GenericButtonManager rightButton;
    /// <summary>
    /// Holds localization keys, not display text; GetLocalizedOptionText translates the entry at
    /// the index.
    /// </summary>
    public List<string> caroselOptionSet = new List<string>();
    [SerializeField]
    private TextMeshProUGUI labelText;
    [SerializeField]
    private TextMeshProUGUI optionText;
    public UnityEngine.Events.UnityEvent ValueUpdated = new UnityEngine.Events.UnityEvent();
    public int selectedState {get; private set;}

    public void Start()
    {
        leftButton.Selected.AddListener(() => { IncrementCarosel(-1); });
        rightButton.Selected.AddListener(() => { IncrementCarosel(1); });
        if (!doNotLocalize)
        {
            if (useSmallcaps)
            {
                labelText.text = RichTextHelpers.smallcaps.ApplyToString(
                                        LocalizationManager.GetTranslation(localizationKey));
            }
            else
            {
                labelText.text = LocalizationManager.GetTranslation(localizationKey);
            }
        }
    }

    public void Initialize(int forcedState)
    {
        forcedState = Mathf.Clamp(forcedState, 0, caroselOptionSet.Count - 1);
        selectedState = forcedState;
        Redraw();
    }

    public void IncrementCarosel(int incrementAmount)
    {
        if (allowLooping)
        {
            // With looping on, the index is reduced by Helpers.Mod over the option count instead
            // of being clamped.
            selectedState = Helpers.Mod(selectedState + incrementAmount, caroselOptionSet.Count);
        }
        else
        {
            // Example without looping: with 3 options at index 2, a step of +1 clamps back to 2,
            // yet Redraw and ValueUpdated still run.
            selectedState = Math.Clamp(selectedState + incrementAmount, 0, caroselOptionSet.Count - 1);
        }
        Redraw();
        OnValueUpdated();
    }

    private void OnValueUpdated()
    {
        ValueUpdated.Invoke();
    }

    public void Redraw()
    {
        optionText.text = GetLocalizedOptionText(selectedState);
        // Edge buttons are disabled only when looping is off, since a looping carousel has no
        // ends.
        if (!allowLooping)
        {
            leftButton.SetButtonDisabled(selectedState == 0);
            rightButton.SetButtonDisabled(selectedState == caroselOptionSet.Count - 1);
        }
    }

    public string GetLocalizedOptionText(int optionIndex)
    {
        if (useSmallcaps)
        {
            return RichTextHelpers.smallcaps.ApplyToString(
                                    LocalizationManager.GetTranslation(caroselOptionSet[optionIndex]));
        }
        else
        {
            return LocalizationManager.GetTranslation(caroselOptionSet[optionIndex]);
        }
    }
}
