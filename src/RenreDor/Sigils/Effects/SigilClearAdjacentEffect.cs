/*
 * Clears the cells next to a sigil. It gives no description, is not reversible, and sits two above
 * the removal priority group.
 */
using System;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilClearAdjacentEffect : SigilEffect
    {
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }

        public override bool GetReversibility()
        {
            return false;
        }

        public override int GetPriorityOrder()
        {
            // Two above the base removal group.
            return PriorityGroups.SigilUpdates_Removal + 2;
        }
    }
}
