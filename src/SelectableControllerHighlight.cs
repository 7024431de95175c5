/*
 * Draws a controller-only selection highlight sized to how large the object appears on screen. The
 * image is shown only outside mouse mode, following ControllerUIInputManager's mouse-mode event.
 * While the animator's Selected flag is set, the rect is resized each frame from a depth-based
 * scale factor.
 */
using UnityEngine;
using UnityEngine.UI;
using RenreDor.Rendering;
using RenreDor.SceneManagement;
using RenreDor.Interface;

public class SelectableControllerHighlight : MonoBehaviour
{
    [SerializeField] private GameObject imageContainer;
    [SerializeField] private Animator animator;
    [SerializeField] private Image image;
    [SerializeField] private float unscaledSizeDelta;
    private const float HIGHLIGHT_SCALE = 650.0f;
    private const float ANIMATION_SCALE = 0.003f;
    private RectTransform rectTransform;

    [SerializeField] private Tooltipable controllerTooltipable;

    private float dynamicScaleFactor = 1.0f;
    [SerializeField] private float scaleMultiplier = 1.0f;

    private void Start()
    {
        if (SceneLoader.bootstrappingComplete)
        {
            UpdateScale();
            OnMouseModeChanged(ControllerUIInputManager.Instance.InNonMouseMode);
            ControllerUIInputManager.Instance.OnMouseModeChanged.AddListener(OnMouseModeChanged);
        }
    }

    /// <summary>
    /// The factor is world scale divided by camera depth. A scale of 0.01 at depth 10 gives 0.001,
    /// so the pixels-per-unit multiplier is 650 * 0.001 = 0.65 when scaleMultiplier is 1.
    /// </summary>
    public void UpdateScale()
    {
        rectTransform = transform as RectTransform;
        Vector3 position = transform.position;

        float cameraDepth = CameraRig.Instance.mainCamera.WorldToScreenPoint(position).z;
        Vector3 globalScale = transform.lossyScale;
        dynamicScaleFactor = globalScale.x / cameraDepth;
        image.pixelsPerUnitMultiplier = HIGHLIGHT_SCALE * dynamicScaleFactor * scaleMultiplier;
    }

    private void OnMouseModeChanged(bool isNotMouse)
    {
        imageContainer.SetActive(isNotMouse);
    }

    /// <summary>
    /// rectTransform is set only in UpdateScale, so this relies on UpdateScale having run. With a
    /// factor of 0.001, an unscaled size of 100 becomes 100 / 0.001 * 0.003 = 300.
    /// </summary>
    private void Update()
    {
        if (!imageContainer.activeSelf)
        {
            return;
        }

        if (!animator.GetBool("Selected"))
        {
            return;
        }

        float size = (unscaledSizeDelta / dynamicScaleFactor) * ANIMATION_SCALE;
        rectTransform.sizeDelta = new Vector2(size, size);
    }

    private void OnDestroy()
    {
        if (ControllerUIInputManager.Instance != null)
        {
            ControllerUIInputManager.Instance.OnMouseModeChanged.RemoveListener(OnMouseModeChanged);
        }
    }

    /// <summary>
    /// Ignored while inactive in the hierarchy, so neither the animator flag nor the tooltips
    /// change then.
    /// </summary>
    public void SetSelected(bool selected)
    {
        if (gameObject.activeInHierarchy)
        {
            animator.SetBool("Selected", selected);
            controllerTooltipable?.ShowTooltips(selected);
        }
    }

}
