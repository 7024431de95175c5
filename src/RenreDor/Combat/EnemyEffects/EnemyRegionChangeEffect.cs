/*
 * Holds the newSect list of rotations and reports an intent width of 0 for any enemy.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Geometry;
using RenreDor.GameState;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyRegionChangeEffect : EnemyEffect
	{
		public List<Rotation> newSect;

		public override int IntentWidth(Enemy selfEnemy) => 0;
	}
}
