/*
 * Describes removing sigils by rune, with options to infuse the source sigil with an attribute for
 * each removed attack rune or shield rune. It reports the glossary terms for those options and
 * sits in the removal priority group.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    public class RemoveAllSigilsWithRuneEffect : SigilEffect
    {
        /// <summary>
        /// When this is true, attributeToInfusePerAttack must be set, because GetDefinedTerms calls
        /// it without a null check.
        /// </summary>
        public bool infuseSelfWithAttributePerRemovedAttackRune;
        public SpecialAttribute attributeToInfusePerAttack;
        
        /// <summary>
        /// The same rule applies here to attributeToInfusePerShield.
        /// </summary>
        public bool infuseSelfWithAttributePerRemovedShieldRune;
        public SpecialAttribute attributeToInfusePerShield;
        
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            if (infuseSelfWithAttributePerRemovedAttackRune)
            {
                terms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
                terms.Add(attributeToInfusePerAttack.GetDefinedTerm());
            }

            if (infuseSelfWithAttributePerRemovedShieldRune)
            {
                // Infuse is added at most once. Example: with both flags on, the terms are
                // [Infuse, attack attribute, shield attribute]; with both off, the list is empty.
                if (!terms.Any(term => term.term == DefinedTerm.Term.Infuse)) terms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
                terms.Add(attributeToInfusePerShield.GetDefinedTerm());
            }

            return terms;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.SigilUpdates_Removal;
        }
    }
}
