/*
 * Configures discarding the whole hand to a pile, then drawing either as many cards as were
 * discarded or a fixed count.
 */
using RenreDor.Combat;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DiscardAllCardsThenDrawEffect : SigilEffect {
		public CombatPileType destinationPile = CombatPileType.DiscardPile;
		public bool drawAsManyCardsAsDiscarded = true;
		public int numberOfCardsToDraw;

		public override int GetPriorityOrder() {
			return PriorityGroups.Setup_DiscardAllThenDraw;
		}
	}
}
