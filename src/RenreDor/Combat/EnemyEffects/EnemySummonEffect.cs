/*
 * Lists encounter enemies to summon, with inhertHealth, inhertStatus and readied-intent flags and
 * a nonInheritedEffects list; intent width is 1.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Encounters;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemySummonEffect : EnemyEffect
	{
		public List<SingleEncounterEnemy> toSummon;
		public List<StatusEffect> nonInheritedEffects = new List<StatusEffect>();
		public bool inhertHealth;
		public bool inhertStatus;
		public bool startWithIntentReadied;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
