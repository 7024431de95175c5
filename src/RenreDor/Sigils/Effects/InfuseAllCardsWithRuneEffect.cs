/*
 * Holds the settings for giving special attributes to cards, or taking them away, with a list of
 * rune types the cards are required to have. It also reports glossary terms and an ordering slot
 * for the effect.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class InfuseAllCardsWithRuneEffect : SigilEffect
    {
        /// <summary>
        /// Rune tile types that a card is required to have; this class only stores the list.
        /// </summary>
        public List<Tile.TileTypes> mustHaveTheseRunes = new List<Tile.TileTypes>();
        
        [UnityEngine.SerializeField]
        public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();

        [UnityEngine.SerializeField]
        public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            // Infuse heads the list only when something is added, and attributesToRemove
            // contributes no terms. Example: two added attributes give three terms, Infuse
            // followed by one term for each attribute.
            if (attributesToAdd.Count > 0) terms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
            foreach (SpecialAttribute attribute in attributesToAdd)
            {
                terms.Add(attribute.GetDefinedTerm());
            }

            return terms;
        }

        public override int GetPriorityOrder()
        {
            // Offset three below the attribute-infusing group value, the same slot the shape-based
            // infusion uses.
            return PriorityGroups.Buffing_InfusingAttribute - 3;
        }
    }
}
