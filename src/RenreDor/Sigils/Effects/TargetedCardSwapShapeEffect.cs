/*
 * Defines a shape-swap effect. The player must pick exactly two cards in hand, the effect sorts at
 * offset 2 from the urgent priority base, and it reports the Shape Infuse term.
 */
using System.Collections.Generic;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    public class TargetedCardSwapShapeEffect : SigilEffect
    {
        public override SelectionTarget GetSelectionRequirement()
        {
            return new MultiCardInHandTarget()
            {
                source = _sigil,
                numberToSelect = 2
            };
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Urgent + 2;
        }
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return new List<DefinedTerm>()
            {
                new DefinedTerm(DefinedTerm.Term.ShapeInfuse)
            };
        }
    }
}
