/*
 * Holds a clockwise spin amount and reports an intent width of 1 for any enemy.
 */
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyBoardSpinEffect : EnemyEffect
	{
		public int clockwiseSpinAmount;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
