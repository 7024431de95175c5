/*
 * Describes removing all sigils that carry one keyword attribute. Its glossary term comes from
 * that attribute, and it sits in the removal priority group.
 */
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using System.Collections.Generic;

namespace RenreDor.Sigils.Effects
{
    public class RemoveAllSigilsWithKeywordEffect : SigilEffect
    {
        public SpecialAttribute.attributeType keyword;
  
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            var terms = new List<DefinedTerm>();
            // A temporary SpecialAttribute with only its type set is built, so that the
            // attribute's own term lookup can be reused.
            terms.Add(new SpecialAttribute { type = keyword }.GetDefinedTerm());
            return terms;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.SigilUpdates_Removal;
        }
    }
}
