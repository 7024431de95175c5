/*
 * Holds a heal amount with healSelf (on by default), healOthers and damageInstead flags; intent
 * width is 1.
 */
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using UnityEngine.Serialization;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyHealEffect : EnemyEffect
	{
		public int healAmount;
		public bool healSelf = true;
		public bool healOthers;
		public bool damageInstead;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
