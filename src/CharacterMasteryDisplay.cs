/*
 * Fills a character's mastery label and pips from saved mastery data, but only once bootstrapping
 * is complete. Level 0 hides the pips and shows the localized Unlocked text. Any other level shows
 * the level and maximum through a format string, and each pip becomes unlocked, locked,
 * build-limited or hidden.
 */
using System.Collections.Generic;
using static RenreDor.Shared.PlayerClass;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CharacterMasteryDisplay : MonoBehaviour
{
    [SerializeField] private List<Image> masteryIcons;
    [SerializeField] private Sprite lockedSprite;
    [SerializeField] private Sprite demoLockedSprite;
    [SerializeField] private Sprite unlockedSprite;
    
    public GameObject pipTransform; //for blank character
    
    public PlayerClassType classType;
    public TextMeshProUGUI masteryLabel;

    private void Start()
    {
        // If bootstrapping is not complete, nothing is set, and Start does not run again for this
        // component.
        if (!RenreDor.SceneManagement.SceneLoader.bootstrappingComplete)
        {
            return;
        }
        var maxMasteryLevel = MasteryManager.MaximumMasteryLevel();
        var maxMasteryInBuild = MasteryManager.MaximumMasteryInBuild();
        var level = MasteryManager.GetSavedMasteryInfo(classType).masteryLevel;

        if (level == 0)
        {
            pipTransform.SetActive(false);

            var unlockedTxt = "loc error";
            // Any exception leaves the fallback text in place.
            try
            {
                I2.Loc.LocalizationManager.TryGetTranslation("Characters/Generic/Unlocked", out var x);
                unlockedTxt = x;
            }
            catch
            {
            }

            masteryLabel.text = unlockedTxt;
            return;
        }

        pipTransform.SetActive(true);

        var masteryTxt = "loc error";
        try
        {
            I2.Loc.LocalizationManager.TryGetTranslation("Characters/Generic/Mastery", out var masteryLocTxt);
            masteryTxt = string.Format(masteryLocTxt, level, maxMasteryLevel);
        }
        catch
        {
        }

        masteryLabel.text = masteryTxt;

        // Example with level 3, build maximum 4 and overall maximum 5: pips 0 and 1 are unlocked,
        // pip 2 is locked, pip 3 is build-limited, and pip 4 gets the build-limited sprite but is
        // hidden.
        for (int i = 0; i < masteryIcons.Count; i++)
        {
            masteryIcons[i].sprite = i + 1 < level ? unlockedSprite : lockedSprite;

            if (i + 1 >= maxMasteryInBuild)
            {
                masteryIcons[i].sprite = demoLockedSprite;
            }
            if (i + 1 >= maxMasteryLevel)
            {
                masteryIcons[i].gameObject.SetActive(false);
            }
        }
    }
}
