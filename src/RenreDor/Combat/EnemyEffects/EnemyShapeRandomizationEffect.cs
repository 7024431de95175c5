/*
 * Offers the card set manager's enemyRandomizedShapes as randomization options whatever enemy is
 * passed, and reports an intent width of 1.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.GameState;
using RenreDor.Geometry;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyShapeRandomizationEffect : EnemyEffect
	{
		public List<Shape> GetRandomizationOptions(Enemy selfEnemy)
		{
			return CardSetManager.Instance.enemyRandomizedShapes.GetShapes();
		}

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
