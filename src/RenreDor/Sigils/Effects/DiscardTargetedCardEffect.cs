/*
 * Configures discarding one card from hand into a target pile, picked by the player or at random,
 * with an option to remember it. The selection prompt is chosen from the destination pile, the
 * description text is empty, and Exhaust becomes a term when the card goes to the trash pile.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using Sirenix.OdinInspector;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DiscardTargetedCardEffect : SigilEffect {
		public SmartValue discardCount_NOTIMPLEMENTED = new SmartValue(1);
		public bool rememberTarget;
		public bool selectRandomly;
		
		public CombatPileType targetPile = CombatPileType.DiscardPile;

		// We don't use this for the Discard Sigil either, so this is empty
		public override string GetLocalizedDescription(SigilStats appliedStats = default) {
			return "";
		}
		
		public override SelectionTarget GetSelectionRequirement() {
			// Random picking needs no player input, so no selection target is returned.
			if (selectRandomly)
				return null;

			// Each known pile gets its own prompt: discard, top of deck, or exile. Any other pile
			// falls through to a target with no prompt.
			if (targetPile == CombatPileType.DiscardPile)
				return new SingleCardInHandTarget {
					source = _sigil, 
					localizedPrompt = ScriptLocalization.SelectionSegments_DiscardCard.Standard
				};
			
			if (targetPile == CombatPileType.DrawPile)
				return new SingleCardInHandTarget {
					source = _sigil, 
					localizedPrompt = ScriptLocalization.SelectionSegments_DiscardCard.TopDeck
				};
			
			if (targetPile == CombatPileType.TrashPile)
				return new SingleCardInHandTarget {
					source = _sigil, 
					localizedPrompt = ScriptLocalization.SelectionSegments_DiscardCard.Exile
				};

			return new SingleCardInHandTarget { source = _sigil };
		}

		public override void SourceSigilUpdated() {
			this.discardCount_NOTIMPLEMENTED.SetSelfSigil(Sigil);
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.BadEffects_Discarding;
		}

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();
			
			if (targetPile == CombatPileType.TrashPile)
				descTerms.Add(new DefinedTerm(DefinedTerm.Term.Exhaust));

			return descTerms;
		}
	}
}
