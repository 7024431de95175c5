/*
 * Works only in handheld visual mode. It multiplies the font size and both auto-size bounds of
 * each assigned TextMeshPro component by a factor taken from scaleLevel, and it can also raise
 * text alpha. This happens once in Awake and is never undone.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scales the element's text up for use in the handheld visual mode, i.e. on Steam Deck.
/// </summary>
public class HandheldTextScaler : MonoBehaviour
{
    /// <summary>
    /// The factors are 1 for None, 1.05 for Low, 1.1 for Medium and 1.15 for High.
    /// </summary>
    public enum TextScaleLevel
    {
        None,
        Low,
        Medium,
        High,
    }

    public TextScaleLevel scaleLevel = TextScaleLevel.Medium;

    public TextMeshPro tmp_Standard;
    public TextMeshProUGUI tmp_UI;
    public bool increaseOpacity;

    private void Awake()
    {
        if (ControllerUIInputManager.IS_HANDHELD_VISUAL_MODE == false) // Steam Deck
        {
            return;
        }
        
        float multiplier = 1f;
        switch (scaleLevel)
        {
            case TextScaleLevel.Low:
                multiplier = 1.05f;
                break;
            case TextScaleLevel.Medium:
                multiplier = 1.1f;
                break;
            case TextScaleLevel.High:
                multiplier = 1.15f;
                break;
        }

        if (tmp_Standard != null)
        {
            tmp_Standard.fontSize *= multiplier;
            tmp_Standard.fontSizeMax *= multiplier;
            tmp_Standard.fontSizeMin *= multiplier;

            if (increaseOpacity)
            {
                // Alpha is scaled by 1.2, so 0.5 becomes 0.6.
                tmp_Standard.color = new Color(tmp_Standard.color.r, tmp_Standard.color.g, tmp_Standard.color.b, tmp_Standard.color.a * 1.2f);
            }
        }
        
        if (tmp_UI != null)
        {
            tmp_UI.fontSize *= multiplier;
            tmp_UI.fontSizeMax *= multiplier;
            tmp_UI.fontSizeMin *= multiplier;

            if (increaseOpacity)
            {
                tmp_UI.color = new Color(tmp_UI.color.r, tmp_UI.color.g, tmp_UI.color.b, tmp_UI.color.a * 1.2f);
            }
        }
    }

    /// <summary>
    /// In the editor, this re-reads both fields from this object's own components. Any hand-set
    /// reference is overwritten, and a field becomes null when its component is absent.
    /// </summary>
    private void OnValidate()
    {
        tmp_Standard = GetComponent<TextMeshPro>();
        tmp_UI = GetComponent<TextMeshProUGUI>();
    }
}
