/*
 * Drives a UI button that reacts to mouse hover and clicks routed through a RaycastRouter, to
 * controller navigation through the Selectable state callbacks, and to optional input-action
 * hotkeys. The input paths feed shared hover, press and full-click handlers. Each handler sets a
 * from/goal ButtonMaterialState pair and restarts a countdown, and Update lerps a per-instance
 * frame material between the two over transitionDuration using unscaled time. The Selected event
 * is invoked only from ProcessButtonSelection, which first plays screen shake and audio feedback.
 * Router events and the frame material are set up in Start, and only once scene bootstrapping has
 * completed.
 */
using System.Collections.Generic;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Interaction;
using RenreDor.SceneManagement;
using RenreDor.Shared.RichText;
using I2.Loc;
using Sirenix.Utilities;
using Steamworks;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Image = UnityEngine.UI.Image;

public class GenericButtonManager : ControllerUIInputManager.ControllerUIElement
{
    #region VARIABLES
    /// <summary>
    /// When false, OnSelectDown and OnFullClick return at once; the hotkey path and ForceSelection
    /// do not check this flag.
    /// </summary>
    [SerializeField] 
    private bool selectable = true;

    [SerializeField] 
    private Style style = Style.Block;

    /// <summary>
    /// When true, selection fires on the full click (press then release) and the press only shows
    /// the pressed visual; when false, selection fires on the press and OnFullClick does nothing.
    /// </summary>
    [SerializeField] 
    private bool selectOnButtonUp = true;

    public UnityEvent Selected = new UnityEvent();
    public UnityEvent StartHoverEvent = new UnityEvent();
    public UnityEvent EndHoverEvent = new UnityEvent();


    /// <summary>
    /// When false, Start skips text, material and tint setup, so frameMaterial stays null and
    /// TryUpdateButtonMaterial returns immediately.
    /// </summary>
    [Space, SerializeField] 
    private bool draw = true;

    [SerializeField] 
    private bool playAudio = true;

    [Space, SerializeField] 
    private bool useSmallcaps = true;

    /// <summary>
    /// Read in Start unless doNotLocalize is set, and replaced by SetLocalizationKey.
    /// </summary>
    [SerializeField]
    private string localizationKey = "Sigils/special_gravel/Name";

    [Space]
    public bool screenShakeOnSelect;

    public ScreenShakeManager.ShakePresetType screenShakePreset;

    [SerializeField]
    private bool useMajorAudio;

    /// <summary>
    /// When set, Awake does not subscribe the hotkey actions and OnDestroy does not try to
    /// unsubscribe them.
    /// </summary>
    [SerializeField]
    private bool disallowHotkey;

    /// <summary>
    /// When set, a hotkey press skips the RaycastInputManager.ValidateButton check in
    /// OnSelectionHotkey.
    /// </summary>
    [SerializeField]
    private bool preventRaycastChecks;

    [SerializeField] 
    private InputActionReference buttonHotkey;

    [SerializeField] 
    private InputActionReference buttonHotkeySecondary;

    [SerializeField]
    private HotkeyStateRequirement hotkeyStateRequirement;

    private InputAction hotkeyAction;

    private InputAction hotkeyActionSecondary;

    [SerializeField]
    private bool doNotLocalize;

    [SerializeField]
    private bool isToggleButton;

    /// <summary>
    /// Flipped by OnFullClick on toggle buttons and mirrored into isActive through SetButtonActive.
    /// </summary>
    [HideInInspector]
    public bool isToggledOn;

    [Space, SerializeField] 
    private TMP_Text buttonText;

    [SerializeField]
    private bool useAdditionalText;
    
    [SerializeField]
    private List<TMP_Text> additionalButtonTexts = new();

    /// <summary>
    /// Chooses between the idle and inactive states and between the active and inactive tints;
    /// isDisabled takes priority over it wherever both are checked.
    /// </summary>
    private bool isActive = true;

    /// <summary>
    /// Seconds of unscaled time per material transition, and the divisor in GetCurrentState.
    /// </summary>
    [SerializeField] 
    private float transitionDuration = 0.175f;

    [SerializeField] 
    private Image buttonFrameImage;

    [SerializeField] 
    private Image buttonFillImage;

    [SerializeField] 
    private Image buttonIcon;

    [SerializeField]
    private Image toggleCheckmark;

    [SerializeField]
    private GameObject toggleCheckmark_Obj;

    [SerializeField]
    private RaycastRouter raycastRouter;

    [SerializeField]
    private GameObject controllerSelectionVisual;

    [SerializeField]
    private TextMeshProUGUI controllerGlyph;

    
    /// <summary>
    /// Per-button copy of the frame image material, created in Start; SetButtonMaterialState does
    /// nothing while it is null.
    /// </summary>
    private Material frameMaterial;
    /// <summary>
    /// While true, the hover, press and click handlers return early, and initial states prefer
    /// disabledState and disabledTint.
    /// </summary>
    private bool isDisabled;

    /// <summary>
    /// Each interaction animates from a "start" state into a resting state, for example
    /// hoverStartState into hoverIdleState, or selectedDownState into selectedDownIdleState.
    /// </summary>
    [Space, SerializeField] 
    private ButtonMaterialState idleState;
    [SerializeField] 
    private ButtonMaterialState hoverStartState;
    [SerializeField] 
    private ButtonMaterialState hoverIdleState;
    [SerializeField] 
    private ButtonMaterialState selectedDownState;
    [SerializeField] 
    private ButtonMaterialState selectedDownIdleState;
    [SerializeField] 
    private ButtonMaterialState fullClickState;
    [SerializeField] 
    private ButtonMaterialState inactiveState;
    [SerializeField] 
    private ButtonMaterialState disabledState;

    /// <summary>
    /// Tints applied to the text, the icon and, in SetButtonActive and SetButtonDisabled, the fill
    /// image.
    /// </summary>
    [Space, SerializeField] 
    private Color activeTint;
    [SerializeField] 
    private Color inactiveTint;
    [SerializeField] 
    private Color disabledTint;
    [SerializeField] 
    private Color hoverTint;

    /// <summary>
    /// Seconds left in the current lerp; at zero or below, Update leaves the material unchanged.
    /// </summary>
    private float remainingTransitionTime;
    /// <summary>
    /// Start point of the running transition; handlers either set a fixed start state or capture
    /// GetCurrentState so an interrupted animation continues without a jump.
    /// </summary>
    private ButtonMaterialState fromMaterialState;
    private ButtonMaterialState goalMaterialState;

    /// <summary>
    /// Values written to the frame shader's _LightenFactor, _AdditiveFactor and _Color properties.
    /// </summary>
    [System.Serializable]
    private struct ButtonMaterialState
    {
        public float LightenFactor;
        public float AdditiveFactor;
        public Color color;

        /// <summary>
        /// Component-wise blend; Mathf.Lerp and Color.Lerp clamp amount to 0..1, so overshooting
        /// timer values settle on from or to.
        /// </summary>
        public static ButtonMaterialState Lerp(ButtonMaterialState from, ButtonMaterialState to, float amount)
        {
            return new ButtonMaterialState
            {
                LightenFactor = Mathf.Lerp(from.LightenFactor, to.LightenFactor, amount),
                AdditiveFactor = Mathf.Lerp(from.AdditiveFactor, to.AdditiveFactor, amount),
                color = Color.Lerp(from.color, to.color, amount)
            };
        }

        /// <summary>
        /// Epsilon comparison of the material state values
        /// </summary>
        public bool Equals (ButtonMaterialState other) =>
            Mathf.Abs(LightenFactor - other.LightenFactor) < 0.01f
            && Mathf.Abs(AdditiveFactor - other.AdditiveFactor) < 0.01f
            && Mathf.Abs(color.r - other.color.r) < 0.01f
            && Mathf.Abs(color.g - other.color.g) < 0.01f
            && Mathf.Abs(color.b - other.color.b) < 0.01f
            && Mathf.Abs(color.a - other.color.a) < 0.01f
            ;
    }

    /// <summary>
    /// Extra gates for hotkey selection; an instance with every flag false blocks the hotkey only
    /// while the console is open.
    /// </summary>
    [System.Serializable]
    public class HotkeyStateRequirement
    {
        public bool disallowCardInHand;
        public bool forceInCombat;

        public bool checkDetailModeRecency;

        /// <summary>
        /// Returns false if the console is open or if any enabled flag's condition fails, for
        /// example forceInCombat set while CombatManager reports no combat.
        /// </summary>
        public bool IsAllowed()
        {
            if ((ConsoleInputHelper.consoleOpen
                || (disallowCardInHand && SelectionManager.Instance.HasSigilInHand())
                || (forceInCombat && !CombatManager.Instance.inCombat))
                || (checkDetailModeRecency && !CardDetailViewer.Instance.WasRecentlyOpen()))
                return false;

            return true;
        }
    }

    #endregion

    #region UNITY

    /// <summary>
    /// Both hotkey actions share one handler, and the action objects are cached so OnDestroy
    /// unsubscribes from the same instances.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();

        if (buttonHotkey != null && !disallowHotkey)
        {
            hotkeyAction = buttonHotkey.action;
            hotkeyAction.performed += OnSelectionHotkey;
        }

        if (buttonHotkeySecondary != null && !disallowHotkey)
        {
            hotkeyActionSecondary = buttonHotkeySecondary.action;
            hotkeyActionSecondary.performed += OnSelectionHotkey;
        }
    }

    /// <summary>
    /// Clean up hotkey action after destroy
    /// </summary>
    protected override void OnDestroy()
    {
        base.OnDestroy();

        if (hotkeyAction != null && !disallowHotkey)
            hotkeyAction.performed -= OnSelectionHotkey;
        if (hotkeyActionSecondary != null && !disallowHotkey)
            hotkeyActionSecondary.performed -= OnSelectionHotkey;
        
        // Undoes the listener added in Start; the null-conditional skips this when no input
        // manager instance exists.
        ControllerUIInputManager.Instance?.OnMouseModeChanged.RemoveListener(OnMouseModeChanged);
    }

    #region Output

    private void ForceTextRemesh()
    {
        buttonText.ForceMeshUpdate();
    }

    #endregion

    //for any outside function that previously assigned fields that are too early to be referenced reliably by awake, assign before calling super
    protected override void Start()
    {
        // Before bootstrapping completes, base.Start, the router wiring and the material setup are
        // all skipped, which leaves the button without hover events or a frame material.
        if (SceneLoader.bootstrappingComplete)
        {
            base.Start();

            ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnMouseModeChanged);

            if (raycastRouter != null)
            {
                raycastRouter.OnStartHoverEvent.AddListener(OnHoverStart);
                raycastRouter.OnEndHoverEvent.AddListener(OnHoverStop);
                raycastRouter.OnHoverEvent.AddListener(OnHover);
                raycastRouter.OnSelectEvent.AddListener(OnSelectDown);
                raycastRouter.OnFullClickEvent.AddListener(OnFullClick);
                // A global select-up is treated as a hover stop, which resets the visuals unless
                // the router still reports a press that began on this button.
                raycastRouter.OnGlobalSelectUpActionReceived.AddListener(OnHoverStop);
            }

            if (draw)
            {
                if (!doNotLocalize)
                {
                    if (useSmallcaps)
                    {
                        buttonText.text = RichTextHelpers.smallcaps.ApplyToString(LocalizationManager.GetTranslation(localizationKey));
                    }
                    else
                    {
                        buttonText.text = LocalizationManager.GetTranslation(localizationKey);
                    }

                    buttonText.ForceMeshUpdate();
                }

                // A copy is used so the shader values set per state change only this button's
                // frame.
                frameMaterial = new Material(buttonFrameImage.material);

                if (style == Style.Subtle)
                {
                    buttonFillImage.enabled = false;
                }

                // The initial state prefers disabled, then inactive, then idle, and from equals
                // goal, so nothing animates on the first frame.
                goalMaterialState = fromMaterialState = isDisabled ? disabledState : isActive ? idleState : inactiveState;

                Color colorTint = isDisabled ? disabledTint : isActive ? activeTint : inactiveTint;
                SetButtonTextColor(colorTint);
                SetIconColor(colorTint);

                // remainingTransitionTime is 0 here, so the forced update drives it below zero and
                // the clamped lerp applies goalMaterialState at once.
                TryUpdateButtonMaterial(true);
            }
        }
    }

    /// <summary>
    /// Clears doNotLocalize so later Start calls keep the new key; the text updates immediately,
    /// whether or not draw is set or bootstrapping has run.
    /// </summary>
    public void SetLocalizationKey(string key)
    {
        localizationKey = key;
        doNotLocalize = false;

        if (useSmallcaps)
        {
            buttonText.text = RichTextHelpers.smallcaps.ApplyToString(LocalizationManager.GetTranslation(localizationKey));
        }
        else
        {
            buttonText.text = LocalizationManager.GetTranslation(localizationKey);
        }

        buttonText.ForceMeshUpdate();
    }

    /// <summary>
    /// The glyph appears whenever not in mouse mode, or always on Steam Deck; the selection visual
    /// is only hidden here on the return to mouse mode, and it is shown by OnHoverStart when called
    /// with isController true.
    /// </summary>
    private void OnMouseModeChanged(bool notInMouseMode)
    {
        if (buttonHotkey != null && controllerGlyph != null)
        {
            bool shouldShow = notInMouseMode || SteamUtils.IsRunningOnSteamDeck;

            controllerGlyph.gameObject.SetActive(shouldShow);
            if (shouldShow)
            {
                controllerGlyph.text = $"<sprite name={ControllerGlyphMap.GlyphByControl(buttonHotkey)}>";
            }
        }

        if (controllerSelectionVisual == null)
            return;

        if (!notInMouseMode)
        {
            if (controllerSelectionVisual.activeInHierarchy)
                controllerSelectionVisual.SetActive(false);
        }
    }

    /// <summary>
    /// Re-enabling snaps to a resting state with no animation: the timer is zeroed and the material
    /// is written directly, using hoverIdleState if the EventSystem still has this button selected
    /// in controller mode.
    /// </summary>
    protected override void OnEnable()
    {
        base.OnEnable();

        hotkeyAction?.Enable();
        hotkeyActionSecondary?.Enable();

        RefreshControllerState();

        remainingTransitionTime = 0f;

        if (IsControllerSelected())
        {
            goalMaterialState = hoverIdleState;
        }
        else
        {
            goalMaterialState = isDisabled
            ? disabledState
            : isActive
                ? idleState
                : inactiveState;
        }

        SetButtonMaterialState(goalMaterialState);
    }

    /// <summary>
    /// True only after bootstrapping, in non-mouse mode, and when the EventSystem's current
    /// selection is this GameObject.
    /// </summary>
    public bool IsControllerSelected()
    {
        if (!SceneLoader.bootstrappingComplete)
            return false;

        return (
            ControllerUIInputManager.Instance.InNonMouseMode
            && EventSystem.current.currentSelectedGameObject == gameObject
        );
    }

    /// <summary>
    /// Re-applies glyph and selection-visual visibility for the current input mode; this is called
    /// on enable because mode changes may have been missed while the button was inactive.
    /// </summary>
    public void RefreshControllerState()
    {
        if (ControllerUIInputManager.Instance == null)
            return;

        OnMouseModeChanged(ControllerUIInputManager.Instance.InNonMouseMode);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
    }

    /// <summary>
    /// Sets the toggle's checkmark and active state for an initial value without invoking Selected
    /// or playing shake or audio.
    /// </summary>
    public void InitializeToggleButton(bool isToggled)
    {
        isToggledOn = isToggled;
        
        if (toggleCheckmark != null)
            toggleCheckmark.enabled = isToggledOn;
        
        if (toggleCheckmark_Obj != null)
            toggleCheckmark_Obj.SetActive(isToggledOn);

        SetButtonActive(isToggledOn);
    }

    #endregion

    #region Visuals

    /// <summary>
    /// Pushes one state into the material copy; this is a no-op until Start has created
    /// frameMaterial.
    /// </summary>
    private void SetButtonMaterialState(ButtonMaterialState state)
    {
        if (frameMaterial == null)
            return;

        frameMaterial.SetFloat("_LightenFactor", state.LightenFactor);
        frameMaterial.SetFloat("_AdditiveFactor", state.AdditiveFactor);
        frameMaterial.SetColor("_Color", state.color);

        buttonFrameImage.material = frameMaterial;
        // this causes the image to work correctly instantly (remove material flicker)
        buttonFrameImage.enabled = false;
        buttonFrameImage.enabled = true;
    }

    /// <summary>
    /// The amount is the elapsed fraction of the transition: with a duration of 0.175 and 0.07
    /// remaining, 1 - 0.07 / 0.175 = 0.6 of the way to the goal.
    /// </summary>
    private ButtonMaterialState GetCurrentState()
    {
        return ButtonMaterialState.Lerp(fromMaterialState, goalMaterialState,
            1f - remainingTransitionTime / transitionDuration);
    }

    private void Update()
    {
        TryUpdateButtonMaterial();
    }

    /// <summary>
    /// Unscaled delta time keeps transitions running while Time.timeScale is zero.
    /// </summary>
    private void TryUpdateButtonMaterial(bool forceUpdate = false)
    {
        if (!draw)
            return;

        if (remainingTransitionTime > 0f || forceUpdate)
        {
            remainingTransitionTime -= Time.unscaledDeltaTime;

            // Once the timer is spent, the lerp amount is 1 or more and clamps to the goal state,
            // so the transition ends exactly on goalMaterialState.
            if (remainingTransitionTime <= 0f)
            {
                SetButtonMaterialState(goalMaterialState);
            }

            SetButtonMaterialState(GetCurrentState());
        }
    }

    private void SetButtonTextColor(Color color)
    {
        if (buttonText != null)
            buttonText.color = color;

        // Extra labels are recoloured only when useAdditionalText is set, keeping them in step
        // with the main text tint.
        if (useAdditionalText)
        {
            foreach (TMP_Text buttonText in additionalButtonTexts)
                buttonText.color = color;
        }
    }

    private void SetIconColor(Color color)
    {
        if (buttonIcon == null)
            return;

        buttonIcon.color = color;
    }

    #endregion

    #region Input

    /// <summary>
    /// Parameterless overload bound by the router listeners in Start and called by the controller
    /// callbacks.
    /// </summary>
    public void OnHoverStart()
    {
        OnHoverStart(false, false);
    }

    public void OnHoverStart(bool forceSuppressAudio, bool isController)
    {
        if (isDisabled)
            return;

        // Hover visuals need a router, even for controller hover. While a press that began on this
        // button is held, hover changes are ignored so the pressed visual stays.
        if (raycastRouter == null || raycastRouter.selectDownStartedOnThis)
            return;

        if (isController && controllerSelectionVisual != null)
        {
            controllerSelectionVisual.SetActive(true);
        }

        // Hover always starts from the fixed hoverStartState rather than the current state, giving
        // each hover the same flash.
        fromMaterialState = hoverStartState;
        goalMaterialState = hoverIdleState;
        remainingTransitionTime = transitionDuration;

        SetButtonTextColor(hoverTint);
        SetIconColor(hoverTint);

        if (playAudio && !forceSuppressAudio)
            AudioManager.Trigger(AudioTrigger.TriggerType.Interaction_Hover);

        StartHoverEvent.Invoke();
    }

    public void OnHover()
    {
        if (isDisabled)
            return;
    }

    public void OnHoverStop()
    {
        OnHoverStop(false, false);
    }

    /// <summary>
    /// The selection visual is hidden before the router check, so it hides even when the rest of
    /// the hover stop is skipped.
    /// </summary>
    public void OnHoverStop(bool isController, bool fromSelectable = false)
    {
        if (isDisabled)
            return;

        if (controllerSelectionVisual != null)
        {
            controllerSelectionVisual.SetActive(false);
        }

        if (raycastRouter == null || raycastRouter.selectDownStartedOnThis)
            return;

        // Capturing the mid-transition state lets an interrupted hover animation ease back without
        // a jump.
        fromMaterialState = GetCurrentState();

        // A button that is still controller-selected keeps the hover look unless the call comes
        // from the Selectable callbacks; an inactive button always returns to inactiveState.
        if (!IsControllerSelected() || fromSelectable)
        {
            goalMaterialState = isActive ? idleState : inactiveState;
        }
        else
        {
            goalMaterialState = isActive ? hoverIdleState : inactiveState;
        }

        remainingTransitionTime = transitionDuration;

        SetButtonTextColor(isActive ? activeTint : inactiveTint);
        SetIconColor(isActive ? activeTint : inactiveTint);

        EndHoverEvent.Invoke();
    }

    /// <summary>
    /// In button-up mode the press only animates and plays the hover sound; otherwise the press
    /// itself counts as the click and triggers selection.
    /// </summary>
    public void OnSelectDown()
    {
        if (!selectable)
            return;

        if (isDisabled)
            return;

        if (selectOnButtonUp)
        {
            fromMaterialState = selectedDownState;
            goalMaterialState = selectedDownIdleState;
            remainingTransitionTime = transitionDuration;

            if (playAudio)
                AudioManager.Trigger(AudioTrigger.TriggerType.Interaction_Hover);
        }
        else
        {
            fromMaterialState = fullClickState;
            goalMaterialState = hoverIdleState;
            remainingTransitionTime = transitionDuration;

            ProcessButtonSelection();
        }
    }

    /// <summary>
    /// Acts only in button-up mode, because in press mode OnSelectDown has already triggered
    /// selection.
    /// </summary>
    public void OnFullClick()
    {
        if (!selectable)
            return;

        if (isDisabled)
            return;

        if (selectOnButtonUp)
        {
            fromMaterialState = fullClickState;
            goalMaterialState = hoverIdleState;
            remainingTransitionTime = transitionDuration;

            // The toggle flips before ProcessButtonSelection, so Selected listeners and the toggle
            // shake check see the new value.
            if (isToggleButton)
            {
                isToggledOn = !isToggledOn;

                if (toggleCheckmark != null)
                    toggleCheckmark.enabled = isToggledOn;
        
                if (toggleCheckmark_Obj != null)
                    toggleCheckmark_Obj.SetActive(isToggledOn);

                SetButtonActive(isToggledOn);
            }

            ProcessButtonSelection();
        }
    }

    /// <summary>
    /// The checks run in order: the object must be active in the hierarchy, the state requirement
    /// must pass, the button's group must be in the active controller layout, and raycast
    /// validation must succeed unless disabled.
    /// </summary>
    private void OnSelectionHotkey(InputAction.CallbackContext context)
    {
        if (!gameObject.activeInHierarchy)
            return;

        if (hotkeyStateRequirement != null && !hotkeyStateRequirement.IsAllowed())
            return;

        if (selectableGroup != null
            && !ControllerUIInputManager.Instance.GetActiveLayout().buttonGroups.Contains(selectableGroup))
            return;

        if (!preventRaycastChecks && !RaycastInputManager.Instance.ValidateButton(raycastRouter, transform.position))
            return;
        
        ProcessButtonSelection();
    }

    /// <summary>
    /// Runs the selection effects and Selected directly, skipping the selectable, disabled and
    /// toggle handling of the input paths.
    /// </summary>
    public void ForceSelection()
    {
        ProcessButtonSelection();
    }

    #endregion

    #region Interaction

    private void ProcessButtonSelection()
    {
        if (screenShakeOnSelect)
        {
            // For toggles, OnFullClick has already flipped isToggledOn, so the shake fires only
            // when the toggle turns on.
            if (isToggleButton)
            {
                // shake hack to align to the down state
                if (isToggledOn)
                    ScreenShakeManager.Instance.Shake(screenShakePreset);
            }
            else
            {
                ScreenShakeManager.Instance.Shake(screenShakePreset);
            }
        }

        if (playAudio)
        {
            AudioManager.Trigger(useMajorAudio
                ? AudioTrigger.TriggerType.Interaction_Select_Big
                : AudioTrigger.TriggerType.Interaction_Select_Small);
        }

        Selected.Invoke();
    }

    /// <summary>
    /// The material is retargeted only if the goal is resting on idleState or inactiveState, using
    /// the epsilon Equals; during a hover or press the goal is kept, and the new isActive applies
    /// at the next hover stop.
    /// </summary>
    public void SetButtonActive(bool active = true)
    {
        isActive = active;

        if (goalMaterialState.Equals(idleState) || goalMaterialState.Equals(inactiveState))
        {
            fromMaterialState = GetCurrentState();

            if (!IsControllerSelected())
            {
                goalMaterialState = isActive
                    ? idleState
                    : inactiveState;
            }
            else
            {
                goalMaterialState = isActive
                    ? hoverIdleState
                    : inactiveState;
            }
            
            remainingTransitionTime = transitionDuration;
        }

        if (buttonFillImage != null)
        {
            if (isActive)
            {
                buttonFillImage.color = activeTint;
            }
            else
            {
                buttonFillImage.color = inactiveTint;
            }
        }
    }

    /// <summary>
    /// Always starts a transition from the current state. On re-enable the goal is idleState, or
    /// hoverIdleState if controller-selected, whatever isActive is.
    /// </summary>
    public void SetButtonDisabled(bool disabled = true)
    {
        isDisabled = disabled;

        fromMaterialState = GetCurrentState();

        if (!IsControllerSelected())
        {
            goalMaterialState = isDisabled 
                ? disabledState 
                : idleState;
        }
        else
        {
            goalMaterialState = isDisabled 
                ? disabledState 
                : hoverIdleState;
        }
        
        remainingTransitionTime = transitionDuration;

        // The fill, text and icon tints update only when a fill image is assigned.
        if (buttonFillImage != null)
        {
            if (!isDisabled)
            {
                buttonFillImage.color = activeTint;
                SetButtonTextColor(activeTint);
                SetIconColor(activeTint);
            }
            else
            {
                buttonFillImage.color = disabledTint;
                SetButtonTextColor(disabledTint);
                SetIconColor(disabledTint);
            }
        }
    }

    public bool GetDisabledState ()
    {
        return isDisabled;
    }

    /// <summary>
    /// Unlike SetLocalizationKey, this does not force a text mesh rebuild.
    /// </summary>
    public void SetButtonText(string text)
    {
        if (useSmallcaps)
            text = RichTextHelpers.smallcaps.ApplyToString(text);

        buttonText.text = text;
    }

    public string GetButtonText() => buttonText.text;

    #endregion

    #region Controller Input

    /// <summary>
    /// In controller mode, Selectable state changes are turned into the same hover and press
    /// handlers the mouse uses; in mouse mode only the base transition runs, and the router drives
    /// the visuals.
    /// </summary>
    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        base.DoStateTransition(state, instant);

        if (!gameObject.activeInHierarchy || !ControllerUIInputManager.Instance.InNonMouseMode)
            return;

        switch (state)
        {
            case Selectable.SelectionState.Normal:
                // fromSelectable makes the button fall back to idle even though the EventSystem
                // may still list it as selected.
                OnHoverStop(isController: false, fromSelectable: true);
                break;
            case Selectable.SelectionState.Highlighted:
                OnHoverStart();
                break;
            case Selectable.SelectionState.Pressed:
                OnSelectDown();
                break;
            case Selectable.SelectionState.Selected:
                OnHoverStart();
                break;
            case Selectable.SelectionState.Disabled:
                break;
            default:
                OnHoverStop();
                break;
        }
    }

    /// <summary>
    /// this != null uses Unity's overloaded equality to reject destroyed components; a button
    /// without a selectableGroup is never interactable.
    /// </summary>
    public override bool IsInteractable()
    {
        return (
            this != null
            && !gameObject.SafeIsUnityNull()
            && !GetDisabledState()
            && gameObject.activeInHierarchy
            && selectableGroup != null
            && ControllerUIInputManager.Instance.CheckSelectableGroup(selectableGroup)
        );
    }

    /// <summary>
    /// Deselection in controller mode ends the hover and, through fromSelectable, returns to the
    /// idle state.
    /// </summary>
    public override void OnDeselect(BaseEventData eventData)
    {
        base.OnDeselect(eventData);

        if (!ControllerUIInputManager.Instance.InNonMouseMode)
            return;

        OnHoverStop(isController: true, fromSelectable: true);
    }

    public override void OnSelect(BaseEventData eventData)
    {
        base.OnSelect(eventData);

        if (!ControllerUIInputManager.Instance.InNonMouseMode)
            return;

        OnHoverStart();
    }

    /// <summary>
    /// Submit is handled only in controller mode and goes to the full-click path, so selection
    /// follows the selectOnButtonUp and toggle rules.
    /// </summary>
    public override void OnSubmit(BaseEventData eventData)
    {
        if (!ControllerUIInputManager.Instance.InNonMouseMode)
            return;

        OnFullClick();
    }

    #endregion

    /// <summary>
    /// Subtle hides the fill image in Start; Block leaves it visible.
    /// </summary>
    public enum Style
    {
        Block = 1,
        Subtle = 2,
    }
}
