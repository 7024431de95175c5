/*
 * A button shows the selected option, and pressing it opens a list with one instantiated button
 * per optionSet entry. Picking an entry stores its index, fires ValueUpdated and closes the list.
 * Opening registers a controller UI layout that starts on the first entry, and closing clears it.
 * An optional input action closes an open list. The list's height follows its entry count but is
 * capped at the sizing rect's height from Start.
 */
using System;
using System.Collections.Generic;
using RenreDor.Shared.RichText;
using I2.Loc;
using QFSW.QC;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class GenericDropdown : MonoBehaviour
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
    private bool doNotLocalizeOptions = false;
    [SerializeField]
    private GenericButtonManager primaryButton;
    [SerializeField]
    private GenericButtonManager scrollElement_prefabRef;
    [SerializeField]
    private Transform scrollTransformParent;
    [SerializeField]
    private float bonusMinHeight;
    [SerializeField]
    private RectTransform smartSizingRectTransform;
    /// <summary>
    /// Captured in Start from the sizing rect's height; ToggleDropdown never makes the list taller
    /// than this, so it depends on Start having run.
    /// </summary>
    private float maxHeightDelta;
    [SerializeField]
    private InputActionReference closeHotkey;
    private InputAction closeHotkeyAction;
    [SerializeField]
    private GameObject dropdownParent;
    /// <summary>
    /// Buttons from the last time the list was opened; they are destroyed and rebuilt on each open
    /// so they match optionSet.
    /// </summary>
    private List<GenericButtonManager> scrollElements = new List<GenericButtonManager>();
    [SerializeField]
    private ControllerUIInputManager.ControllerUILayout layout;
    public List<string> optionSet = new List<string>();
    [SerializeField]
    private TextMeshProUGUI labelText;
    [SerializeField]
    private Transform scrollableTransform;
    public UnityEngine.Events.UnityEvent ValueUpdated = new UnityEngine.Events.UnityEvent();
    public int selectedState {get; private set;}

    private void Awake()
    {
        // Either the reference or its action may be missing; then no hotkey closes the list.
        if (closeHotkey != null)
        {
            closeHotkeyAction = closeHotkey.action;
            if (closeHotkeyAction != null)
            {
                closeHotkeyAction.performed += TryCancelDropdown;
            }
        }
    }

    private void OnDestroy()
    {
        if (closeHotkeyAction != null)
        {
            // Unsubscribes the handler added in Awake so the action does not call into a destroyed
            // object.
            closeHotkeyAction.performed -= TryCancelDropdown;
        }
    }

    private void Start()
    {
        primaryButton.Selected.AddListener(() => { ToggleDropdown(); });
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

        maxHeightDelta = smartSizingRectTransform.sizeDelta.y;
    }

    public void Initialize(int forcedState)
    {
        forcedState = Mathf.Clamp(forcedState, 0, optionSet.Count - 1);
        selectedState = forcedState;
        Redraw();
    }

    /// <summary>
    /// Unlike Initialize, this fires ValueUpdated, so it is the path for user choices.
    /// </summary>
    public void SetDropdownState(int newState)
    {
        selectedState = Mathf.Clamp(newState, 0, optionSet.Count - 1);
        Redraw();
        OnValueUpdated();
    }

    private void OnValueUpdated()
    {
        ValueUpdated.Invoke();
    }

    public void Redraw()
    {
        primaryButton.SetButtonText(GetLocalizedOptionText(selectedState));
    }

    public void ToggleDropdown()
    {
        // Example: 5 options with 40-unit rows and bonusMinHeight 20 give 220, which is used
        // unless maxHeightDelta is smaller.
        float h = (optionSet.Count * scrollElement_prefabRef.GetComponent<RectTransform>().sizeDelta.y) + bonusMinHeight;
        smartSizingRectTransform.sizeDelta = new Vector2(smartSizingRectTransform.sizeDelta.x, Math.Min(maxHeightDelta, h));
        // The active state of dropdownParent serves as the open or closed flag, so the same call
        // opens and closes.
        bool showDropdown = !dropdownParent.activeSelf;

        if (showDropdown)
        {
            //Clear any existing buttons
            for (int i = 0; i < scrollElements.Count; i++)
            {
                Destroy(scrollElements[i].gameObject);
            }
            scrollElements.Clear();

            //Recreate all buttons based on optionSet
            for (int i = 0; i < optionSet.Count; i++)
            {
                CreateDropdownButton(i, GetLocalizedOptionText(i));
            }
        }
        dropdownParent.SetActive(showDropdown);

        if (showDropdown)
        {
            if (!scrollElements.IsNullOrEmpty())
            {
                // The controller layout is added only when there is at least one entry to start
                // on; an empty list opens without it.
                layout.startingControllerSelection = scrollElements[0].gameObject;
                ControllerUIInputManager.Instance.AddUILayout(layout);
            }
        }
        else
        {
            ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
        }
    }

    public void TryCancelDropdown(InputAction.CallbackContext _)
    {
        // The hotkey acts only on an open list, so it cannot reopen a closed one.
        if (dropdownParent.activeSelf)
        {
            ToggleDropdown();
        }
    }

    public void CreateDropdownButton(int itemID, string locString)
    {
        GenericButtonManager newButton = Instantiate(scrollElement_prefabRef, scrollTransformParent);
        scrollElements.Add(newButton);
        newButton.SetButtonText(locString);
        // itemID is captured per button, so each entry sets its own index; the following toggle
        // then closes the list.
        newButton.Selected.AddListener(() =>
        {
            SetDropdownState(itemID);
            ToggleDropdown();
        });
        newButton.StartHoverEvent.AddListener(() =>
        {
            // Only with a controller or known handheld does hovering move the scroll content, by
            // the entry's local y plus a fixed offset.
            if (ControllerUIInputManager.Instance.ControllerOrKnownHandheld())
            {
                scrollableTransform.localPosition = new Vector3(scrollableTransform.localPosition.x,
                                                                -newButton.transform.localPosition.y - 32.5f,
                                                                scrollableTransform.localPosition.z);
            }
        });
    }

    public string GetLocalizedOptionText(int optionIndex)
    {
        // With doNotLocalizeOptions set, entries are shown exactly as stored in optionSet.
        if (doNotLocalizeOptions) { return optionSet[optionIndex]; }

        if (useSmallcaps)
        {
            return RichTextHelpers.smallcaps.ApplyToString(
                                    LocalizationManager.GetTranslation(optionSet[optionIndex]));
        }
        else
        {
            return LocalizationManager.GetTranslation(optionSet[optionIndex]);
        }
    }
}
