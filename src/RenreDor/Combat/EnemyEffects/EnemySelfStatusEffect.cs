/*
 * Packages a configured status effect as one ApplyEffectInstance; intent width is 1.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemySelfStatusEffect : EnemyEffect
	{
		public StatusEffect effect;
		public bool setFixedValue;
		public bool instant;
		public SigilDefinition.SigilReference sigilRef;
		public bool useSigil;

		public override List<CombatParameter> GetCombatParameters()
		{
			// With useSigil set, sigilRef is cast to a SigilDefinition and stored on the effect
			// before packaging. Otherwise the effect's sigil is left as it is.
			if(useSigil){
				effect.sigil = (SigilDefinition)sigilRef;
			}
			return new List<CombatParameter> { new ApplyEffectInstance {effect = effect} };
		}

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
