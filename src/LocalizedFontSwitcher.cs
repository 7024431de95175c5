/*
 * On start, swaps this text component's font for the current language's replacement from
 * FontSettingsManager, and leaves it unchanged when none is configured.
 */
using TMPro;
using UnityEngine;

public class LocalizedFontSwitcher : MonoBehaviour
{
    void Start()
    {
        var target = GetComponent<TMP_Text>();
        if (target == null)
            return;

        var replacedFont = FontSettingsManager.GetReplacementFont(target.font,
            RenreDor.Shared.RichText.LocalizedParamaterManager.currentLang);

        if (replacedFont != target.font)
            target.font = replacedFont;
    }
}
