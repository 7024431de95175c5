/*
 * Holds the sigil definition to remove and a removeAll flag, and reports an intent width of 1.
 */
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using RenreDor.Sigils.Definitions;
using UnityEngine.Serialization;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyRemoveSigilEffect : EnemyEffect
	{
		public SigilDefinition toRemove;
		public bool removeAll;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
