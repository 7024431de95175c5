/*
 * Holds one sigil effect and reports an intent width of 1.
 */
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemySigilEffectToAllCardsEffect : EnemyEffect
	{
		/// <summary>
		/// SerializeReference lets Unity store a subclass instance of SigilEffect here and keep its
		/// concrete type.
		/// </summary>
		[SerializeReference]
		public SigilEffect allCardsEffect;

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
