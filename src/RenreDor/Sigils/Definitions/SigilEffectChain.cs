/*
 * Holds an ordered list of sigil effects, their localization segment, and two lists of combat
 * parameters: default and previewed. Copy builds a new effects list that holds the same effect
 * objects and the same segment, while both parameter lists start empty.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Effects;
using Sirenix.Serialization;
using UnityEngine;

namespace RenreDor.Sigils.Definitions
{
    [Serializable]
    public class SigilEffectChain
    {
        [OdinSerialize]
        public List<SigilEffect> effects = new List<SigilEffect>();

        public LocalizationSegments.LocalizationSegment localization = new LocalizationSegments.SimpleLocalizationSegment();

        [ES3NonSerializable]
        public List<CombatParameter> DefaultCombatParameters = new List<CombatParameter>();

        [ES3NonSerializable]
        public List<CombatParameter> PreviewedCombatParameters = new List<CombatParameter>();

        [ES3Serializable]
        [SerializeField]
        public bool priorityDisplay;

        public SigilEffectChain Copy()
        {
            SigilEffectChain sigilEffectChain = new SigilEffectChain();
            // priorityDisplay is not carried over, so every copy starts with false.
            sigilEffectChain.effects = new List<SigilEffect>(effects);
            sigilEffectChain.localization = localization;
            sigilEffectChain.DefaultCombatParameters = new List<CombatParameter>();
            sigilEffectChain.PreviewedCombatParameters = new List<CombatParameter>();
            return sigilEffectChain;
        }

        public void ClearCombatParameters()
        {
            // Either list may be null at this point; it is recreated first so that Clear is never
            // called on null.
            if (DefaultCombatParameters == null)
            {
                DefaultCombatParameters = new List<CombatParameter>();
            }
            if (PreviewedCombatParameters == null)
            {
                PreviewedCombatParameters = new List<CombatParameter>();
            }
            DefaultCombatParameters.Clear();
            PreviewedCombatParameters.Clear();
        }

        /// <summary>
        /// Because this GetEnumerator is public, a foreach over the chain walks its effects
        /// directly.
        /// </summary>
        public IEnumerator<SigilEffect> GetEnumerator()
        {
            return effects.GetEnumerator();
        }

        public bool IsValid()
        {
            // A chain is valid only with at least one effect and a non-null localization.
            // IsLocalizationValid checks the localization again, so it returns the same result.
            if (effects != null && effects.Count > 0)
            {
                return localization != null;
            }
            return false;
        }

        public bool IsLocalizationValid()
        {
            return IsValid() && localization != null;
        }
    }
}
