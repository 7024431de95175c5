/*
 * Holds special attribute lists to add and to remove, and reports an intent width of 1 for any
 * enemy.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyInfuseAllCardsEffect : EnemyEffect
	{
		[SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
		[SerializeField]
		public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();

		public override int IntentWidth(Enemy selfEnemy) => 1;
	}
}
