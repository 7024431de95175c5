/*
 * Configures an instant kill that either picks one enemy or needs no selection, and places the
 * kill fifteen slots into the main attacking group.
 */
using System;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class InstantKillEffect : SigilEffect
    {
        public bool canAffectBoss;
        public bool affectsAll;

        public override SelectionTarget GetSelectionRequirement()
        {
            // A null requirement means no selection step; otherwise the player picks a single
            // enemy, with this sigil as the source.
            if (affectsAll) return null;
            return new SingleEnemyTarget() {source = _sigil, localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_AttackEnemy.Standard};
        }

        public override int GetPriorityOrder()
        {
            int offset = 15;

            return PriorityGroups.Main_Attacking + offset;
        }
    }
}
