/*
 * Fills the TextMeshPro label on this object with the localized credits template, inserting the
 * seven name fields in order as placeholders {0} to {6}. If formatting throws, for example when a
 * translation has a malformed or out-of-range placeholder, a fixed fallback message is shown
 * instead.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

public class CreditLocalizationHelper : MonoBehaviour
{
    public string CreatorNames, AudioNames, CreatureArtNames, HeroArtNames, EnviromentArtNames, LocPromotionalArtNames,
        LocSpecialThanks;

    private void Start()
    {
        TextMeshProUGUI comp = GetComponent<TextMeshProUGUI>();

        var formatString = ScriptLocalization.UI_Menu.CreditsText;

        try
        {
            formatString = string.Format(formatString, CreatorNames, AudioNames, CreatureArtNames, HeroArtNames,
                EnviromentArtNames, LocPromotionalArtNames, LocSpecialThanks);
        }
        catch
        {
            formatString = "Created by Example Studio\n Localization Error in credits";
        }

        comp.text = formatString;
    }

    private void Update()
    {
    }
}
