/*
 * Adjusts a RectTransform once at Awake for handheld visual mode, and leaves it untouched
 * otherwise.
 */
using UnityEngine;

public class SetTransformIfHandheld : MonoBehaviour
{
    [SerializeField] private RectTransform rectTransform;
    [SerializeField] private Vector3 scale;
    [SerializeField] private Vector3 sizeDelta;

    [SerializeField] private float additionalLeftMargin;
    [SerializeField] private float additionalBottomMargin;

    void Awake()
    {
        if(!ControllerUIInputManager.IS_HANDHELD_VISUAL_MODE)
        {
            return;
        }

        // A near-zero scale means keep the authored scale; the same rule applies to sizeDelta
        // below.
        if(scale.magnitude > 0.001f)
        {
            rectTransform.localScale = scale;
        }

        //Adjust offsets to take into account our screen safety
        rectTransform.offsetMin = new Vector2(rectTransform.offsetMin.x + additionalLeftMargin, rectTransform.offsetMin.y + additionalBottomMargin);

        // Set after the margin shift, so a non-zero sizeDelta decides the final size.
        if(sizeDelta.magnitude > 0.001f)
        {
            rectTransform.sizeDelta = sizeDelta;
        }
    }
}
