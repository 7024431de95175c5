/*
 * Holds the settings for giving special attributes to cards, or taking them away, based on a tile
 * count and a flag. It reports glossary terms and an ordering slot in the same way as the
 * rune-based infusion.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class InfuseAllCardsWithShapeEffect : SigilEffect
    {
        /// <summary>
        /// Defaults to four tiles; this class only stores the value.
        /// </summary>
        public int tileCount = 4;
        public bool useThisShape;
        
        [UnityEngine.SerializeField]
        public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();

        [UnityEngine.SerializeField]
        public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            // Infuse is listed only when at least one attribute is added, and removed attributes
            // add no terms. With an empty add list the result is an empty list.
            if (attributesToAdd.Count > 0) terms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
            foreach (SpecialAttribute attribute in attributesToAdd)
            {
                terms.Add(attribute.GetDefinedTerm());
            }

            return terms;
        }

        public override int GetPriorityOrder()
        {
            // Matches the rune-based infusion: three below the attribute-infusing group.
            return PriorityGroups.Buffing_InfusingAttribute - 3;
        }
    }
}
