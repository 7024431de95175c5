/*
 * Routes gamepad input to Unity UI selection and tracks whether the player is using the mouse or a
 * controller. Awake builds one MainInput, hooks its combat actions to handlers and reads the
 * handheld-mode setting, while OnEnable and OnDisable switch those actions on and off. Controller
 * movement, stick, select and detail actions turn InNonMouseMode on, and any unwarped mouse
 * movement seen in Update turns it off. Menus push ControllerUILayout entries onto a list whose
 * last entry is the active one. While in controller mode, adding or removing layouts moves the
 * EventSystem selection to the top layout's starting object, and a periodic check in Update
 * restores that selection when it goes missing or leaves the top layout's groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat.Selection;
using RenreDor.Settings;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Unity.Mathematics;

public class ControllerUIInputManager : MonoBehaviour
{
    /// <summary>
    /// Each action is taken from the MainInput built in Awake and subscribed there, but it only
    /// fires after OnEnable enables it.
    /// </summary>
    private InputAction moveAction_4Axis;
    private InputAction moveAction_Free;
    private InputAction stickRotationAction;
    private InputAction selectAction_ControllerOnly;
    private InputAction controller_RequestDetails;
    private InputAction clearBlueprintAction;

    [SerializeField] private SteamworksHelper steamworksHelper;
    /// <summary>
    /// Counts down in Update from zero, so the first Update runs the selection check at once, and
    /// after that it runs every ensureSafteyInterval seconds.
    /// </summary>
    private float timeTillEnsureSaftey;
    

    /// <summary>
    /// Carries the rounded direction before any y flip and is not raised for repeat ticks; from
    /// this class's handlers each component is -1, 0 or 1 for stick values within [-1, 1].
    /// </summary>
    public UnityEvent<int2> OnControllerMovementTick_RAW = new UnityEvent<int2>();
    public UnityEvent OnControllerSelect = new UnityEvent();
    /// <summary>
    /// Stack of menu layouts: the last entry is the active one that selection restoring and group
    /// checks use.
    /// </summary>
    public List<ControllerUILayout> layouts = new List<ControllerUILayout>();

    private int2 focusedCoordinate = int2.zero;
    
    /// <summary>
    /// Compared each Update to detect real mouse movement; Awake overwrites this starting value
    /// with the current cursor position.
    /// </summary>
    private Vector3 lastMousePosition = new Vector3(-1, -1, -1);
    private float ensureSafteyInterval = 1.25f;
    public UnityEvent<bool> OnMouseModeChanged = new UnityEvent<bool>();

    #region Visual Mode

    //These two need to be accessible instantly so we cannot set them via settings binder.
        //Cannot allow MM code or RENREDOR code to use the Settings namespace

    public new static ControllerUIInputManager Instance;
    public MainInput input;

    public new static bool IS_HANDHELD_VISUAL_MODE = true;
    public static bool ALLOW_BLUEPRINT_SORTING = true;
    /// <summary>
    /// Settings key that stays false until HandheldVisualModeLogic has run once on a device.
    /// </summary>
    public const string AFTER_FIRST_LAUNCH_ON_DEVICE_STRING_KEY = "specialFlagAfterFirstLaunchOnDevice";
    public const string HANDHELD_VISUAL_MODE_SAVED_KEY = "isHandheldVisualMode";

    
    private bool _inNonMouseMode;
    public bool InNonMouseMode
    {
        get => _inNonMouseMode;
        // Order matters: the event is raised before the field changes, so !_inNonMouseMode is the
        // new non-mouse-mode value (true when entering non-mouse mode), as listeners expect.
        set
        {
            // The cursor's visibility is set on every assignment, even when the value does not
            // change.
            Cursor.visible = !value;
            if (_inNonMouseMode != value)
            {
                OnMouseModeChanged.Invoke(!_inNonMouseMode);
            }
            if (!value)
            {
                // Leaving controller mode clears the selection; SetSafeSelection and
                // SetSelectedGOFromLayout restore one only after controller mode returns.
                EventSystem.current.SetSelectedGameObject(default);
            }
            _inNonMouseMode = value; 
        }
    }

    /// <summary>
    /// True when a controller is in use, or when the game runs on a Steam Deck even while the mouse
    /// is active.
    /// </summary>
    public bool ControllerOrKnownHandheld()
    {
        return InNonMouseMode || Steamworks.SteamUtils.IsRunningOnSteamDeck;
    }
    #endregion
    
    //Lifetime
    #region Lifetime

    public void Awake()
    {
        // Set first so the static GetMainInput and ForceNavigation can reach this component.
        Instance = this;
        input = new MainInput();
        
        moveAction_4Axis = input.Combat.Move_Axis;
        moveAction_4Axis.performed += MoveAction_4Axis;

        moveAction_Free = input.Combat.Move_Free;
        moveAction_Free.performed += MoveAction_Free;

        stickRotationAction = input.Combat.StickRotation;
        stickRotationAction.performed += StickRotation;

        selectAction_ControllerOnly = input.Combat.Select_ControllerOnly;
        selectAction_ControllerOnly.performed += Select_ControllerOnly;

        controller_RequestDetails = input.Combat.Detail_ControllerOnly;
        controller_RequestDetails.performed += RequestDetails_ControllerOnly;

        clearBlueprintAction = input.Combat.ClearAllPreviews;
        clearBlueprintAction.performed += TryClearAllPreviews;

        // Seeding with the current position keeps the first Update from reading the startup cursor
        // position as mouse movement and leaving controller mode.
        lastMousePosition = Input.mousePosition;


        //Setup steamworks and handheld mode
        HandheldVisualModeLogic();
        
        // Keeps ALLOW_BLUEPRINT_SORTING in step whenever any bool setting is written.
        SettingsBinder<bool>.dataWrittenGlobal.AddListener((key) => OnSettingUpdated(key));

    }

    private void OnSettingUpdated(string editedSetting)
    {
        // Only this key is handled; writes to other bool settings are ignored.
        if (editedSetting == "blueprintSorting")
        {
            ALLOW_BLUEPRINT_SORTING = SettingsBinder<bool>.LoadFromKey(editedSetting);
        }
    }

    private void HandheldVisualModeLogic()
    {
        //Check if steam was started or is still active
        if(!steamworksHelper.InitSteam())
        {
            Debug.LogError("Steam User Does Not Own App or Steam was closed!");
            Application.Quit();
            return;
        }


        // The flag is read before it is saved as true, so the block below runs only while the
        // stored flag is still false.
        bool runOnceSpecialFlagsForFirstLaunch = !SettingsBinder<bool>.LoadFromKey(AFTER_FIRST_LAUNCH_ON_DEVICE_STRING_KEY);
        
        SettingsBinder<bool>.ForceSaveSetting(true, AFTER_FIRST_LAUNCH_ON_DEVICE_STRING_KEY, true);
        
        // On the first launch a default is chosen: handheld visual mode on for a Steam Deck and
        // off elsewhere. Later launches keep whatever value was saved.
        if (runOnceSpecialFlagsForFirstLaunch)
        {
            if (Steamworks.SteamUtils.IsRunningOnSteamDeck)
            {
                SettingsBinder<bool>.ForceSaveSetting(true, HANDHELD_VISUAL_MODE_SAVED_KEY, true);   
            }
            else
            {
                SettingsBinder<bool>.ForceSaveSetting(false, HANDHELD_VISUAL_MODE_SAVED_KEY, true);   
            }
        }

        IS_HANDHELD_VISUAL_MODE = SettingsBinder<bool>.LoadFromKey(HANDHELD_VISUAL_MODE_SAVED_KEY);
    }
    
    private void OnEnable()
    {

        // Handlers were already subscribed in Awake, which Unity runs before OnEnable, so enabling
        // here is all that is left.
        moveAction_4Axis.Enable();
        moveAction_Free.Enable();
        stickRotationAction.Enable();
        selectAction_ControllerOnly.Enable();
        controller_RequestDetails.Enable();
        clearBlueprintAction.Enable();

    }

    private void OnDisable()
    {
        moveAction_4Axis.Disable();
        moveAction_Free.Disable();
        stickRotationAction.Disable();
        selectAction_ControllerOnly.Disable();
        controller_RequestDetails.Disable();
        clearBlueprintAction.Disable();
    }
    #endregion
    
    /// <summary>
    /// Returns null with an error log when no instance has woken yet, so callers must handle null.
    /// </summary>
    public static MainInput GetMainInput()
    {
        if (Instance == null)
        {
            Debug.LogError("Critical error, Instance null when getting main input.");
            return null;
        }
        return Instance.input;
    }

    private void Update()
    {
        Vector3 currentMousePosition = Input.mousePosition;

        bool mouseIsNotPresent = SelectionManager.Instance != null && SelectionManager.Instance.gameObject != null && false;

        // A cursor move normally switches to mouse mode. A move made by MouseWarpingHelper is
        // consumed once through its flag, so warping the cursor does not cancel controller mode,
        // and the stored position updates either way.
        if (lastMousePosition != currentMousePosition || mouseIsNotPresent)
        {
            if (MouseWarpingHelper.Instance.didWarpCursor)
            {
                MouseWarpingHelper.Instance.didWarpCursor = false;
            }
            else
            {
                InNonMouseMode = false;
            }
            lastMousePosition = currentMousePosition;
        }

        timeTillEnsureSaftey -= Time.deltaTime;
        
        if (timeTillEnsureSaftey <= 0)
        {
            timeTillEnsureSaftey = ensureSafteyInterval;
            EnsureSafetyFallback();
        }
    }

    /// <summary>
    /// Applies the mode one frame later instead of during the current frame.
    /// </summary>
    public async UniTask DelaySetMouseMode(bool inNonMouseMode)
    {
        await UniTask.NextFrame();
        InNonMouseMode = inNonMouseMode;
    }
    
    /// <summary>
    /// Runs every 1.25 seconds from Update. It reselects the top layout's start when the selection
    /// is gone or inactive, or when it is a SmartSelectable outside the top layout's groups; other
    /// selected objects are left alone.
    /// </summary>
    private void EnsureSafetyFallback()
    {
        if (EventSystem.current.currentSelectedGameObject.SafeIsUnityNull())
        {
            SetSafeSelection();
            return;
        }

        if (!EventSystem.current.currentSelectedGameObject.activeInHierarchy)
        {
            SetSafeSelection();
            return;
        }

        if (EventSystem.current.currentSelectedGameObject.TryGetComponent<SmartSelectable>(out var smartSelectable))
        {
            if (!CheckSelectableGroup(smartSelectable.selectableGroup))
            {
                SetSafeSelection();
            }
        }
    }

    /// <summary>
    /// Does nothing in mouse mode or with no layouts, so the fallback only acts while a controller
    /// is in use.
    /// </summary>
    private void SetSafeSelection()
    {
        if (!InNonMouseMode)
        {
            return;
        }
        ControllerUILayout lastLayout = GetActiveLayout();
        if (lastLayout != null)
        {
            EventSystem.current.SetSelectedGameObject(lastLayout.startingControllerSelection);
        }
    }

    /// <summary>
    /// One menu's controller setup: startingControllerSelection is selected when this layout
    /// becomes top, buttonGroups is what CheckSelectableGroup accepts, retainOnMenuLoad survives
    /// ClearForMainMenu, and comparisonName is matched by ClearMatchingLayouts.
    /// </summary>
    [Serializable]
    public class ControllerUILayout
    {
        public GameObject startingControllerSelection;
        public List<SelectableGroup> buttonGroups;
        public bool retainOnMenuLoad = false;
        public string comparisonName = "";
    }

    public enum LayoutCollumDirection
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Inherit from this to make all of your game objects properly controllable.
    /// </summary>
    [Serializable]
    public abstract class ControllerUIElement : SmartSelectable, ISubmitHandler
    {
        /// <summary>
        /// Subclasses supply what happens when the UI submit action fires while this element is
        /// selected.
        /// </summary>
        public abstract void OnSubmit(BaseEventData eventData);
    }
    
    #region Controller Input Functions

    private void MoveAction_4Axis(InputAction.CallbackContext context)
    {
        if (!InNonMouseMode)
        {
            InNonMouseMode = true;
        }
        Vector2 uiInput = context.ReadValue<Vector2>();

        // sqrMagnitude below 0.3 (a length of about 0.55) is a dead zone; for example (0.5, 0.2)
        // gives 0.29 and is ignored.
        if(uiInput.sqrMagnitude < 0.3f)
        {
            return;
        }

        // Rounds each axis away from zero once it reaches 0.55: x = 0.6 gives Floor(1.05) = 1, x =
        // 0.5 gives Floor(0.95) = 0, x = -0.6 gives Ceil(-1.05) = -1, and a diagonal (0.7, 0.7)
        // gives (1, 1).
        int2 input = new int2(uiInput.x > 0 ? Mathf.FloorToInt(uiInput.x + 0.45f) : Mathf.CeilToInt(uiInput.x - 0.45f), uiInput.y > 0 ? Mathf.FloorToInt(uiInput.y + 0.45f) : Mathf.CeilToInt(uiInput.y - 0.45f));
        
        ControllerMovementTick(input);
    }
    
    private void MoveAction_Free(InputAction.CallbackContext context)
    {
        if (!InNonMouseMode)
        {
            InNonMouseMode = true;
        }
        Vector2 uiInput = context.ReadValue<Vector2>();

        // There is no dead zone here: an axis counts from a magnitude of 0.45, so 0.45 gives
        // Floor(1.0) = 1 while 0.44 gives 0, and a centred stick still sends an int2.zero tick.
        float threshold = 0.55f;
        int2 input = new int2(uiInput.x > 0 ? Mathf.FloorToInt(uiInput.x + threshold) : Mathf.CeilToInt(uiInput.x - threshold), uiInput.y > 0 ? Mathf.FloorToInt(uiInput.y + threshold) : Mathf.CeilToInt(uiInput.y - threshold));
        
        ControllerMovementTick(input);
    }


    /// <summary>
    /// Only switches to controller mode; the rotation value itself is not read.
    /// </summary>
    private void StickRotation(InputAction.CallbackContext context)
    {
        if (!InNonMouseMode)
        {
            InNonMouseMode = true;
        }

    }

    private void Select_ControllerOnly(InputAction.CallbackContext context)
    {
        if (!InNonMouseMode)
        {
            // The first press from mouse mode switches modes and sends a zero tick, and the select
            // event still fires on that same press.
            InNonMouseMode = true;
            ControllerMovementTick(int2.zero);
        }
        
        OnControllerSelect.Invoke();
    }

    private void RequestDetails_ControllerOnly(InputAction.CallbackContext context)
    {
        if (!InNonMouseMode)
        {
            // The first press from mouse mode only switches modes, so details are requested from
            // the second press on.
            InNonMouseMode = true;
            return;
        }
            
        GameObject selected = EventSystem.current.currentSelectedGameObject;

        if (selected != null)
        {
            if (selected.TryGetComponent<SmartSelectable>(out var smartSelectable))
            {
                smartSelectable.OnRequestDetail();
            }
        }
    }
    
    /// <summary>
    /// Works in either mode and does not change it.
    /// </summary>
    private void TryClearAllPreviews(InputAction.CallbackContext context)
    {
        SelectionManager.TryClearAllBlueprintSigils();
    }

    #endregion
    
    /// <summary>
    /// Raises OnControllerMovementTick_RAW with the unflipped input unless isRepeat is set.
    /// AddUILayout, InsertUILayout and Select_ControllerOnly send int2.zero here.
    /// </summary>
    public void ControllerMovementTick(int2 input, bool isRepeat = false)
    {
        int2 rawInput = input;
        
        ControllerUILayout topLayout = GetActiveLayout();

        input.y *= -1;
        
        if (!isRepeat)
        {
            OnControllerMovementTick_RAW.Invoke(rawInput);
        }
    }

    /// <summary>
    /// Returns true with a selectable only while SelectionManager is in enemy, hand-card or
    /// board-sigil targeting and supplies a combat selectable; every other case returns false with
    /// null.
    /// </summary>
    public static bool ForceNavigation(out Selectable forcedSelectable)
    {
        forcedSelectable = null;
        
        if (Instance == null) return false;
        
        if (SelectionManager.Instance != null)
        {
            if (SelectionManager.Instance.selectionState == SelectionManager.SelectionState.enemyTargeting
                || SelectionManager.Instance.selectionState == SelectionManager.SelectionState.cardInHandTargeting
                || SelectionManager.Instance.selectionState == SelectionManager.SelectionState.sigilOnBoardTargeting)
            {
                //No popups in these cases
                var combatSelectable = SelectionManager.Instance.GetInCombatSelectable();
                if (combatSelectable != null)
                {
                    forcedSelectable = combatSelectable;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// By default this replaces the whole stack with newLayout, and with clearOldLayouts false it
    /// pushes newLayout on top. Either way newLayout becomes the active layout.
    /// </summary>
    public void AddUILayout(ControllerUILayout newLayout, bool clearOldLayouts = true)
    {
        if(newLayout == null)
        {
            Debug.LogWarning("Attempted to use null layout!");
            return;
        }
        
        if(clearOldLayouts)
        {
            layouts.Clear();
        }
        layouts.Add(newLayout);
        
        SetSelectedGOFromLayout(newLayout);

        if (InNonMouseMode)
        {
            ControllerMovementTick(int2.zero);
        }
    }
    
    public void InsertUILayout(ControllerUILayout newLayout, int insertIndex = 0)
    {
        if (newLayout == null)
        {
            Debug.LogWarning("Attempted to use null layout!");
            return;
        }

        // An index past the end is dropped silently, since List.Insert would throw for it; an
        // index equal to Count appends.
        if (insertIndex > layouts.Count)
        {
            return;
        }

        layouts.Insert(insertIndex, newLayout);
        
        // Selection moves only when the new layout landed on top. With two layouts, index 2 gives
        // Count 3 = 2 + 1 and selects, while index 0 gives 3 ≠ 1 and leaves the current selection.
        if (layouts.Count == (insertIndex + 1) )
        {
            SetSelectedGOFromLayout(newLayout);

            if (InNonMouseMode)
            {
                ControllerMovementTick(int2.zero);
            }
        }
    }

    /// <summary>
    /// Does nothing in mouse mode or when the layout has no starting object, leaving the current
    /// selection in place.
    /// </summary>
    private void SetSelectedGOFromLayout(ControllerUILayout newLayout)
    {
        if (!InNonMouseMode)
        {
            return;
        }
        if (!newLayout.startingControllerSelection.SafeIsUnityNull())
        {
            EventSystem.current.SetSelectedGameObject(newLayout.startingControllerSelection);
        }
    }

    /// <summary>
    /// Keeps the base layout at index 0 and selects its starting object.
    /// </summary>
    public void ClearNonBaseLayouts()
    {
        if (layouts.Count > 1)
        {
            layouts.RemoveRange(1, layouts.Count -1);
            SetSelectedGOFromLayout(layouts[0]);
        }
    }

    /// <summary>
    /// Never removes the last remaining layout; after popping, the new top's starting object is
    /// selected.
    /// </summary>
    public void ClearTopLayout()
    {
        if (layouts.Count > 1)
        {
            layouts.RemoveAt(layouts.Count -1);
            SetSelectedGOFromLayout(layouts[layouts.Count - 1]);
        }
    }

    public void ClearMatchingLayouts(ControllerUILayout layout)
    {
        ClearMatchingLayouts(layout.comparisonName);
    }

    /// <summary>
    /// Removes every layout with this comparisonName, not just the top one. Selection moves only
    /// when the top entry changed and layouts remain, so removing a middle layout leaves the
    /// selection alone.
    /// </summary>
    public void ClearMatchingLayouts(string comparisonName)
    {
        ControllerUILayout lastLayout = GetActiveLayout();
        layouts.RemoveAll(a => a.comparisonName == comparisonName);

        if ((lastLayout != GetActiveLayout()) && !layouts.IsNullOrEmpty())
        {
            SetSelectedGOFromLayout(layouts[layouts.Count - 1]);
        }
    }

    /// <summary>
    /// Clears all menu layouts except for those retained on main menu load.
    /// </summary>
    public void ClearForMainMenu()
    {
        ControllerUILayout lastLayout = GetActiveLayout();
        layouts.RemoveAll(a => !a.retainOnMenuLoad);

        if ((lastLayout != GetActiveLayout()) && !layouts.IsNullOrEmpty())
        {
            SetSelectedGOFromLayout(layouts[layouts.Count - 1]);
        }
    }

    /// <summary>
    /// Does not touch the EventSystem selection.
    /// </summary>
    public void ClearAllLayouts()
    {
        layouts.Clear();
    }

    public ControllerUILayout GetActiveLayout()
    {
        if (layouts.IsNullOrEmpty())
        {
            return null;
        }
        return layouts.Last();
    }

    /// <summary>
    /// Returns false if there is not a UI element selected or if the selected UI element is not interactable.
    /// </summary>
    public static bool IsSelectedObjectInteractable()
    {
        //We need to have a selectable selected.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.TryGetComponent<Selectable>(out var selectable) && selectable.IsInteractable())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only the top layout counts: a group found only in a lower layout returns false, which makes
    /// EnsureSafetyFallback move the selection.
    /// </summary>
    public bool CheckSelectableGroup(SelectableGroup buttonGroup)
    {
        if (layouts.IsNullOrEmpty())
        {
            return false;
        }

        return layouts[layouts.Count - 1].buttonGroups.Contains(buttonGroup);
    }


}
