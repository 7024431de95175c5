/*
 * Requires the player to pick one card in hand, shown with the exile prompt and tied to the owning
 * sigil, and sorts with discarding effects.
 */
using RenreDor.Combat;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using Sirenix.OdinInspector;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class ExhaustCardAndSplitEffect : SigilEffect {
		public override SelectionTarget GetSelectionRequirement()
		{
			
			return new SingleCardInHandTarget {
				source = _sigil, 
				localizedPrompt = ScriptLocalization.SelectionSegments_DiscardCard.Exile
			};
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.BadEffects_Discarding;
		}
	}
}
