/*
 * Fieldless effect that reports an intent width of 0 for any enemy.
 */
using RenreDor.Combat.Enemies;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyClearAllStatusEffect : EnemyEffect
	{
		public override int IntentWidth(Enemy selfEnemy) => 0;
	}
}
