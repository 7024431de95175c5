/*
 * Marks the removal of every rune from the card itself, ordered four below the rune-infusing
 * group.
 */
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    public class SelfCardRemoveAllRunesEffect : SigilEffect
    {

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Buffing_InfusingRune - 4;
        }
    }
}
