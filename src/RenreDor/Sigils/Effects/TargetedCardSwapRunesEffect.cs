/*
 * Defines a rune-swap effect that asks for one card in hand and sorts ten steps into the
 * rune-infusing priority group.
 */
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    public class TargetedCardSwapRunesEffect : SigilEffect
    {
        public override SelectionTarget GetSelectionRequirement()
        {
            
            // When targetSelf is set, the effect names no selection target instead of a card in
            // hand.
            if (targetSelf)
            {
                return null;
            }
            return new SingleCardInHandTarget()
            {
                source = _sigil
            };
        }

        public bool targetSelf = false;

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Buffing_InfusingRune + 10;
        }
    }
}
