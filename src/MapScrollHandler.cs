/*
 * Scrolls the map forward or back from two buttons or from an input action, then refreshes which
 * buttons can be used. Awake takes the scroll action from the shared input, and OnEnable and
 * OnDisable switch it on and off along with the component. The button state is also refreshed
 * whenever the map generator reports a scroll.
 */
using RenreDor.Map;
using UnityEngine;
using UnityEngine.InputSystem;

public class MapScrollHandler : MonoBehaviour
{
    [SerializeField]
    private GenericButtonManager scrollForwardButton;

    [SerializeField]
    private GenericButtonManager scrollBackwardButton;

    private InputAction scrollAction = new InputAction();

    private MainInput input;

    private void Awake()
    {
        input = ControllerUIInputManager.GetMainInput();
        scrollAction = input.Combat.Scroll;
        scrollAction.performed += OnScrollAction;
    }

    private void Start()
    {
        scrollForwardButton.Selected.AddListener(OnScrollForward);
        scrollBackwardButton.Selected.AddListener(OnScrollBackward);
        UpdateButtonsEnabled();
        MapGenerator.Instance?.OnMapScroll.AddListener(UpdateButtonsEnabled);
    }

    private void OnEnable()
    {
        scrollAction.Enable();
    }

    private void OnDisable()
    {
        scrollAction.Disable();
    }

    private void OnDestroy()
    {
        scrollAction.performed -= OnScrollAction;
        MapGenerator.Instance?.OnMapScroll.RemoveListener(UpdateButtonsEnabled);
    }

    public void UpdateButtonsEnabled()
    {
        // Without a map generator, the buttons keep their last state. Otherwise each button is
        // made active and not disabled when the map can scroll in its direction, and the reverse
        // when it cannot.
        if (!(MapGenerator.Instance == null))
        {
            scrollForwardButton.SetButtonActive(MapGenerator.Instance.CanScrollMap(forward: true));
            scrollBackwardButton.SetButtonActive(MapGenerator.Instance.CanScrollMap(forward: false));
            scrollForwardButton.SetButtonDisabled(!MapGenerator.Instance.CanScrollMap(forward: true));
            scrollBackwardButton.SetButtonDisabled(!MapGenerator.Instance.CanScrollMap(forward: false));
        }
    }

    private void OnScrollForward()
    {
        OnScroll(forward: true);
    }

    private void OnScrollBackward()
    {
        OnScroll(forward: false);
    }

    private void OnScrollAction(InputAction.CallbackContext context)
    {
        // Values above 0.5 scroll forward; anything else, such as -1 or 0.3, scrolls backward.
        bool forward = context.ReadValue<float>() > 0.5f;
        OnScroll(forward);
    }

    private void OnScroll(bool forward)
    {
        if (MapGenerator.Instance != null)
        {
            MapGenerator.Instance.ScrollMap(forward);
        }
        UpdateButtonsEnabled();
    }
}
