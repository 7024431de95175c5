/*
 * Holds a reference to the sigil whose cards are targeted and reports an intent width of 1.
 */
using RenreDor.Combat.Enemies;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyExhaustAllOfCardEffect : EnemyEffect
	{
		public SigilDefinition.SigilReference sigil;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
