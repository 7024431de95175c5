/*
 * Packages the configured status effect as a single ApplyEffectInstance combat parameter and
 * reports an intent width of 1; it also holds a target enemy reference.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyOtherGainStatus : EnemyEffect
	{
		public StatusEffect effect;
		public Enemy targetEnemy;

		public override List<CombatParameter> GetCombatParameters()
		{
			return new List<CombatParameter> { new ApplyEffectInstance {effect = effect} };
		}

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
