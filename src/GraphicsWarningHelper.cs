/*
 * Keeps a warning text hidden until the graphics quality manager raises its dirty event, then sets
 * the text's visibility from that event's flag. The listener is kept in a field so OnDestroy can
 * remove the same delegate it added; if no manager exists at Start, the text simply stays hidden.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class GraphicsWarningHelper : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;

    private UnityAction<bool> isGraphicsDirtyAction;

    private void Start()
    {
        text.enabled = false;
        isGraphicsDirtyAction = delegate(bool isDirty)
        {
            text.enabled = isDirty;
        };
        if (GraphicsQualityManager.Instance != null && isGraphicsDirtyAction != null)
        {
            GraphicsQualityManager.Instance.OnIsDirty.AddListener(isGraphicsDirtyAction);
        }
    }

    public void OnDestroy()
    {
        if (GraphicsQualityManager.Instance != null && isGraphicsDirtyAction != null)
        {
            GraphicsQualityManager.Instance.OnIsDirty.RemoveListener(isGraphicsDirtyAction);
        }
    }
}
