/*
 * Shows a per-language sprite on an image. The sprite is chosen on start and again on every
 * localization event, falling back to a default sprite when the language has no override.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : MonoBehaviour
{
    [Serializable]
    public struct LanguageCodeToSprite
    {
        public string languageCode;

        public Sprite sprite;
    }

    public List<LanguageCodeToSprite> spriteOverrides = new List<LanguageCodeToSprite>();

    public Image imageComponent;

    public Sprite defaultSprite;

    private void Start()
    {
        LocalizationManager.OnLocalizeEvent += UpdateImage;
        UpdateImage();
    }

    private void OnDestroy()
    {
        LocalizationManager.OnLocalizeEvent -= UpdateImage;
    }

    private void UpdateImage()
    {
        // The first override whose code matches the current language wins, so a duplicate entry
        // for the same code is never reached.
        string languageCode = LocalizationManager.GetLanguageCode(LocalizationManager.CurrentLanguage);
        foreach (LanguageCodeToSprite spriteOverride in spriteOverrides)
        {
            if (spriteOverride.languageCode == languageCode)
            {
                imageComponent.sprite = spriteOverride.sprite;
                return;
            }
        }
        imageComponent.sprite = defaultSprite;
    }
}
