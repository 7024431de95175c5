/*
 * Fieldless effect that reports an intent width of 1 for any enemy.
 */
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyStunnedEffect : EnemyEffect
	{
		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
