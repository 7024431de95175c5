// Stand-in for TMPro (TextMesh Pro) font assets, resource manager and input field. Written from the
// project's callers; no glyphs are made, the font metrics and fallback list set are kept.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.TextCore;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        public FaceInfo faceInfo { get; set; }
        public List<TMP_FontAsset> fallbackFontAssetTable { get; set; } = new List<TMP_FontAsset>();
    }

    public static class TMP_ResourceManager
    {
        /// <summary>There is no glyph cache here.</summary>
        public static void ClearFontAssetGlyphCache()
        {
        }
    }

    public class TMP_InputField : Selectable
    {
    }
}
