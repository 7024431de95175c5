/*
 * Asset holding nine font families, each with a primary TextMeshPro font and a per-language font
 * map. ApplySettings makes each primary font use the language's font as its only fallback and
 * copies that font's face metrics onto the primary. The settingsByLang table is read separately by
 * FontSettingsManager for direct font swaps.
 */
using System.Collections.Generic;
using RenreDor.Shared.RichText;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.TextCore;

[CreateAssetMenu(fileName = "FontSettingsTable", menuName = "FontSettings/Table", order = 6)]
public class FontSettingsTable : SerializedScriptableObject
{
    [SerializeField]
    private LocalizedFontData body_light,
        body_regular,
        body_semibold,
        body_bold,
        header_regular,
        header_medium,
        header_semibold,
        header_bold,
        condensedNames;

    public Dictionary<TMP_FontAsset, FontSettingsGroup> settingsByLang =
        new Dictionary<TMP_FontAsset, FontSettingsGroup>();

    public void ApplySettings(LocalizedParamaterManager.LanguageCode language)
    {
        body_light.Configure(language);
        body_regular.Configure(language);
        body_semibold.Configure(language);
        body_bold.Configure(language);

        header_regular.Configure(language);
        header_medium.Configure(language);
        header_semibold.Configure(language);
        header_bold.Configure(language);

        condensedNames.Configure(language);
    }

    public class LocalizedFontData
    {
        [OdinSerialize]
        public Dictionary<LocalizedParamaterManager.LanguageCode, TMP_FontAsset> fontLanguageMapping =
            new Dictionary<LocalizedParamaterManager.LanguageCode, TMP_FontAsset>();

        public TMP_FontAsset primaryFontAsset;

        /// <summary>
        /// Returns early if the map or primary font is null. A language with no entry leaves the
        /// primary font's current fallback and metrics unchanged, so whatever the previous language
        /// set stays in place.
        /// </summary>
        public void Configure(LocalizedParamaterManager.LanguageCode languageCode)
        {
            if (fontLanguageMapping == null || primaryFontAsset == null)
                return;

            if (fontLanguageMapping.TryGetValue(languageCode, out TMP_FontAsset value))
            {
                // Clearing before adding means repeated language switches never stack fallbacks;
                // exactly one is active.
                primaryFontAsset.fallbackFontAssetTable.Clear();
                primaryFontAsset.fallbackFontAssetTable.Add(value);

                ApplySettingsToBaseFont(primaryFontAsset, value);
            }
        }

        /// <summary>
        /// Copies the fallback's face info (a struct, so a value copy) onto the primary so line
        /// metrics match the fallback glyphs, then clears TextMeshPro's global glyph cache so the
        /// text is rebuilt.
        /// </summary>
        private void ApplySettingsToBaseFont(TMP_FontAsset baseFont, TMP_FontAsset fallbackAsset)
        {
            FaceInfo info = fallbackAsset.faceInfo;
            baseFont.faceInfo = info;

            TMP_ResourceManager.ClearFontAssetGlyphCache();
        }
    }
}
