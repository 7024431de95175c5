/*
 * Static access point to a FontSettingsTable for language-specific fonts. OnUpdateLang passes a
 * language change to the table so it rewires its fallback fonts. GetReplacementFont looks up a
 * font first by its original asset, then by language, and returns the localized font when one is
 * set. A missing instance, missing entry or null localized font returns the original font
 * unchanged.
 */
using System;
using System.Collections.Generic;
using RenreDor.Shared.RichText;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.TextCore;

public class FontSettingsManager : MonoBehaviour
{
    public static FontSettingsManager Instance;

    [SerializeField] private FontSettingsTable fontSettingsGroup;

    public void Awake()
    {
        Instance = this;
    }

    public static void OnUpdateLang(LocalizedParamaterManager.LanguageCode language)
    {
        if (Instance == null)
            return;

        Instance.fontSettingsGroup.ApplySettings(language);
    }

    public static TMP_FontAsset GetReplacementFont(TMP_FontAsset originalFont,
        LocalizedParamaterManager.LanguageCode language)
    {
        if (Instance == null || originalFont == null)
            return originalFont;

        if (!Instance.fontSettingsGroup.settingsByLang.TryGetValue(originalFont, out FontSettingsGroup value))
            return originalFont;

        if (!value.settingsPairs.TryGetValue(language, out FontSettings settings))
            return originalFont;

        if (settings.localizedFont != null)
            return settings.localizedFont;

        return originalFont;
    }
}

[Serializable]
public class FontSettingsGroup
{
    /// <summary>
    /// Per-language settings for one original font asset; languages without an entry keep the
    /// original.
    /// </summary>
    public Dictionary<LocalizedParamaterManager.LanguageCode, FontSettings> settingsPairs =
        new Dictionary<LocalizedParamaterManager.LanguageCode, FontSettings>();
}

[Serializable]
public class FontSettings
{
    /// <summary>
    /// Null means the original font stays in use for that language.
    /// </summary>
    public TMP_FontAsset localizedFont;
    public FaceInfo faceInfo;
}
