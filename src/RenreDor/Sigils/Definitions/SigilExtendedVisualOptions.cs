/*
 * Serializable tints and hue shifts for a sigil's extended visuals; Fallback supplies white tints
 * with zero shifts as a shared default.
 */
using System;
using UnityEngine;

namespace RenreDor.Sigils.Definitions {
    [Serializable]
    public class SigilExtendedVisualOptions {
        /// <summary>
        /// The attribute lets the inspector edit alpha and HDR intensities above one.
        /// </summary>
        [ColorUsage(true, true)] public Color primaryTint = Color.white;
        [ColorUsage(true, true)] public Color secondaryTint = Color.white;
        public float primaryHueShift;
        public float secondaryHueShift;

        public static SigilExtendedVisualOptions Fallback = new SigilExtendedVisualOptions() {
            primaryTint = Color.white,
            secondaryTint = Color.white,
            primaryHueShift = 0,
            secondaryHueShift = 0
        };
    }
}
