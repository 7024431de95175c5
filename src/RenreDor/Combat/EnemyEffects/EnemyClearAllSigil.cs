/*
 * Holds the sigil definition to target and reports an intent width of 1; no clearing logic is
 * defined in this class.
 */
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyClearAllSigil : EnemyEffect
	{
		public SigilDefinition targetSigil;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
