/*
 * Builds one string in Start and writes it to whichever of the world-space and UI text fields are
 * assigned. Nothing is written unless a ControllerGlyphMap instance already exists. The glyph is
 * taken from the first binding of the referenced action.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Writes the glyph of an input action into a text on start, optionally with localized text before or after it
/// </summary>
public class ControllerGlyphHelper : MonoBehaviour
{
    public InputActionReference referencedGlyphInput;
    public TextMeshPro text;
    public TextMeshProUGUI text_UI;
    public string additionalTextLocKey = string.Empty;
    public string secondaryAdditionalTextLocKey = string.Empty;
    public bool addAdditionalText;
    public bool prepend;
    public bool useSecondaryAdditonalText;

    void Start()
    {
        // Without the map, both text fields keep their current text.
        if (ControllerGlyphMap.Instance == null)
        {
            return;
        }

        string toOutput = "";
        if (referencedGlyphInput != null)
        {
            // When the map has no entry for the binding, the sprite tag's name is empty.
            toOutput = "<sprite name=" + ControllerGlyphMap.GlyphByControl(referencedGlyphInput) + ">";
        }

        if (addAdditionalText)
        {
            string additionalText = "[loc error]";
            LocalizationManager.TryGetTranslation(additionalTextLocKey, out additionalText);
            if (useSecondaryAdditonalText)
            {
                string secondaryAdditionalText = "[loc error]";
                LocalizationManager.TryGetTranslation(secondaryAdditionalTextLocKey, out secondaryAdditionalText);
                // Keys translating to Jump and Confirm give "Jump / Confirm".
                additionalText += " / " + secondaryAdditionalText;
            }
            
            // The localized text goes before or after the glyph tag, separated by one space.
            if (prepend)
            {
                toOutput = additionalText + " " + toOutput;
            }
            else
            {
                toOutput += " " + additionalText;
            }
        }
        
        if (text != null)
        {
            text.text = toOutput;
        }

        if (text_UI != null)
        {
            text_UI.text = toOutput;
        }
    }
}
