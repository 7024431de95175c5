/*
 * Sets up repeats of adjacent sigils' effects. Validate restricts the candidates to small sigils
 * when mustBeSmall is set. nonDuplicationEffects names five effect types in one set shared by
 * every instance.
 */
using System;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class RepeatEffectsAdjacentEffect : SigilEffect
    {
        public bool mustBeSmall = false;

        /// <summary>
        /// When mustBeSmall is off, every sigil passes, so the method returns false only for a
        /// sigil that is not small under that flag.
        /// </summary>
        public bool Validate(SigilDefinition sigil)
        {
            if (mustBeSmall && !sigil.IsSmall())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The set is static, so all instances share this one set of exact effect types.
        /// </summary>
        public static readonly HashSet<Type> nonDuplicationEffects = new HashSet<Type>
        {
            typeof(SigilPreplacementEffect),
            typeof(SigilPlacementEffect),
            typeof(SigilTryTargetingEffect),
            typeof(SigilApplyShieldEffect),
            typeof(SigilApplyTileDamageEffect)
        };

        public int repeatCount = 1;

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> termsList = new List<DefinedTerm>();
            if (mustBeSmall)
            {
                termsList.Add(new DefinedTerm(DefinedTerm.Term.Small));
            }
            return termsList;
        }
    }
}
