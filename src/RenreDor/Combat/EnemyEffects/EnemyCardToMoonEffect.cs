/*
 * Holds a leftMoon flag and reports an intent width of 0 for any enemy, with no other behavior
 * defined here.
 */
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using UnityEngine;

//The player card moves to the moon

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyCardToMoonEffect : EnemyEffect
	{
		public bool leftMoon;

		public override int IntentWidth(Enemy selfEnemy) => 0;
	}
}
