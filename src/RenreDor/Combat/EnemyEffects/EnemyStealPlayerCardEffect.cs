/*
 * Picks the card to steal as the highest value factor across the draw and discard piles, or null
 * when both piles are empty. It also holds count and tracked-status settings, with an intent width
 * of 1.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyStealPlayerCardEffect : EnemyEffect
	{
		public enum StealCardLogic
		{
			BestCard
		}
		public StealCardLogic stealLogic;
		public int cardCount = 1;
		public bool useTrackedStolenCardStatus;
		public int trackedStolenCardStacks = 1;

		public override int IntentWidth(Enemy selfEnemy) => 1;

		public void GetStolenCard(out SigilDefinition stolenCard, out CombatPileType stolenFromPile){
			LinkedList<SigilDefinition> playPile = CombatManager.Instance.combatPiles[CombatPileType.DrawPile];
			LinkedList<SigilDefinition> discardPile = CombatManager.Instance.combatPiles[CombatPileType.DiscardPile];
	
			SigilDefinition bestPlayCard = null;
			SigilDefinition bestDiscardCard = null;
	
			int bestPlayValueBonus = int.MinValue;
			int bestDiscardValueBonus = int.MinValue;
	
			// Strict greater-than keeps the first card found when several in one pile share the
			// top value.
			foreach(SigilDefinition card in playPile){
				int valueBonus = card.GetValueFactor();
				if(valueBonus > bestPlayValueBonus){
					bestPlayValueBonus = valueBonus;
					bestPlayCard = card;
				}
			}
	
			foreach(SigilDefinition card in discardPile){
				int valueBonus = card.GetValueFactor();
				if(valueBonus > bestDiscardValueBonus){
					bestDiscardValueBonus = valueBonus;
					bestDiscardCard = card;
				}
			}

			// If both bests are still int.MinValue, both piles were empty; the out pile must still
			// be assigned before returning.
			if(bestPlayValueBonus == int.MinValue && bestDiscardValueBonus == int.MinValue){
				stolenCard = null;
				stolenFromPile = CombatPileType.DrawPile;
				return;
			}
			else if(bestPlayValueBonus >= bestDiscardValueBonus){
				stolenFromPile = CombatPileType.DrawPile;
				stolenCard = bestPlayCard;
			}
			else{
				stolenFromPile = CombatPileType.DiscardPile;
				stolenCard = bestDiscardCard;
			}
		}
	}
}
