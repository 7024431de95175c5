/*
 * Configures copying the card itself into a destination pile, by default the hand, with a
 * SmartValue copy count. It gives no description, needs no selection, and is ordered just below
 * the card-gain setup group.
 */
using System;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SelfCardCloneEffect : SigilEffect
    {
        public CombatPileType destinationPile = CombatPileType.InHand;
        public SmartValue copyCount = new SmartValue(1, null);
        
        /// <summary>
        /// Gives no description text for this effect.
        /// </summary>
        public override string GetLocalizedDescription(SigilStats appliedStats)
        {
            return "";
        }

        public override SelectionTarget GetSelectionRequirement()
        {
            // No selection step; the copy needs no chosen target.
            return null;
        }

        public override void SourceSigilUpdated()
        {
            // Binds copyCount to the current sigil so the count is resolved against it.
            copyCount.SetSelfSigil(Sigil);
        }

        public override int GetPriorityOrder()
        {
            // One below the card-gain setup group.
            return PriorityGroups.Setup_CardGain - 1;
        }
    }
}
