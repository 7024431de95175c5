using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using UnityEngine;

//Adds instances of a card to the player playpile (the player draw pile).

namespace RenreDor.Combat.EnemyEffects
{
	/// <summary>
	/// Adds cardCount copies of a card to the target pile, shuffled by default.
	/// </summary>
	public class EnemyGivePlayerCardEffect : EnemyEffect
	{
		public SigilDefinition card;
		public int cardCount = 1;
		public CombatPileType targetPile = CombatPileType.DrawPile;
		public bool shuffle = true;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
