/*
 * A horizontal slider whose value runs from 0 to 1. The value is set by dragging with the pointer
 * or stepped by the side buttons, and it is shown by stretching a mask's right anchor. Selecting
 * the handle starts a drag and any global select-up ends it. While dragging, Update recomputes the
 * value from the mouse each frame and raises ValueUpdated. Start attaches these listeners only
 * after bootstrapping, and OnDestroy removes the global ones.
 */
using RenreDor.Interaction;
using RenreDor.Rendering;
using RenreDor.SceneManagement;
using RenreDor.Shared.RichText;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;

public class GenericSlider : MonoBehaviour
{
    [SerializeField]
    private string localizationKey = "Sigils/special_gravel/Name";

    [SerializeField]
    private bool doNotLocalize;

    [Space]
    [SerializeField]
    private GenericButtonManager sliderHandle;

    [SerializeField]
    private TMPro.TextMeshProUGUI labelText;

    [SerializeField]
    private GameObject controllerSideButtons;

    public bool useSmallcaps = true;

    public float sliderValue { get; private set; }

    public bool isSliding;

    [SerializeField]
    private RectTransform sliderAreaRectTransform;

    [SerializeField]
    private RectTransform maskRectTransform;

    public UnityEvent ValueUpdated = new UnityEvent();

    private UnityAction OnSelectUpAction;

    private UnityAction<bool> OnControllerModeChangedAction;

    private Camera mainCamera;

    private void Start()
    {
        // Before bootstrapping finishes, no listeners are attached and the label text is left as
        // it is.
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }
        sliderHandle.Selected.AddListener(delegate
        {
            SetSliderGrabbed(isGrabbed: true);
        });
        OnSelectUpAction = delegate
        {
            // This delegate is stored so that OnDestroy can remove the same instance from the
            // global event.
            SetSliderGrabbed(isGrabbed: false);
        };
        OnControllerModeChangedAction = delegate(bool controllerVal)
        {
            controllerSideButtons?.SetActive(controllerVal);
        };
        RaycastInputManager.Instance.SelectUpAction_Global.AddListener(OnSelectUpAction);
        mainCamera = CameraRig.Instance.mainCamera;
        ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnControllerModeChangedAction);
        // The side buttons start out matching the current input mode, because the listener only
        // reacts to later changes.
        controllerSideButtons?.SetActive(ControllerUIInputManager.Instance.InNonMouseMode);
        if (!doNotLocalize)
        {
            if (useSmallcaps)
            {
                labelText.text = RichTextHelpers.smallcaps.ApplyToString(LocalizationManager.GetTranslation(localizationKey));
            }
            else
            {
                labelText.text = LocalizationManager.GetTranslation(localizationKey);
            }
        }
    }

    private void OnDestroy()
    {
        // A null action means Start returned early, so there is nothing to remove.
        if (OnSelectUpAction != null)
        {
            RaycastInputManager.Instance?.SelectUpAction_Global?.RemoveListener(OnSelectUpAction);
            ControllerUIInputManager.Instance?.OnMouseModeChanged?.RemoveListener(OnControllerModeChangedAction);
        }
    }

    public void Initialize(float forcedState)
    {
        sliderValue = forcedState;
        Redraw();
    }

    public void SetSliderGrabbed(bool isGrabbed)
    {
        // ValueUpdated fires on grab and on release, but not when the state is set to the value it
        // already has.
        if (isGrabbed != isSliding)
        {
            OnValueUpdated();
        }
        isSliding = isGrabbed;
    }

    private void Update()
    {
        if (isSliding)
        {
            TryMoveSlider();
            OnValueUpdated();
        }
    }

    private void TryMoveSlider()
    {
        RectTransformUtility.ScreenPointToLocalPointInRectangle(sliderAreaRectTransform, Input.mousePosition, mainCamera, out var localPoint);
        // rect.x is the rect's left edge. For a rect 200 wide and centred on its pivot it is -100,
        // so local x values of -100, 0 and 100 give 0, 0.5 and 1, and points past the edges are
        // clamped.
        sliderValue = Mathf.Clamp01((localPoint.x / sliderAreaRectTransform.rect.x * -1f + 1f) * 0.5f);
        Redraw();
    }

    public void ForceMoveLeft()
    {
        // Steps by a tenth and clamps, so a value of 0.05 becomes 0.
        sliderValue = Mathf.Clamp01(sliderValue - 0.1f);
        Redraw();
        OnValueUpdated();
    }

    public void ForceMoveRight()
    {
        sliderValue = Mathf.Clamp01(sliderValue + 0.1f);
        Redraw();
        OnValueUpdated();
    }

    private void Redraw()
    {
        // The mask's right anchor equals the value, so the mask fills that fraction of its
        // parent's width.
        maskRectTransform.anchorMax = new Vector2(sliderValue, 0.5f);
    }

    private void OnValueUpdated()
    {
        ValueUpdated.Invoke();
    }
}
