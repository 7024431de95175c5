/*
 * Builds one DamageInstance aimed at the player. Its amount is the configured damage adjusted by
 * ascension level and act depth, and it is doubled when the current item set holds BerserkEnemies.
 */
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Enemies;
using RenreDor.Items;
using RenreDor.Ascension;
using UnityEngine;
using RenreDor.GameState;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyAttackEffect : EnemyEffect
	{
		public int attackDamage;
		public int attackCount;

		public override List<CombatParameter> GetCombatParameters()
		{
			ItemSet currentItemSet = ItemDataManager.GetCurrentItems();
			// The doubling comes after the ascension adjustment, and the hit count stays
			// unchanged.
			if(currentItemSet != null && currentItemSet.items.Contains(ItemKey.BerserkEnemies))
				return new List<CombatParameter> { new DamageInstance {damageAmount = CalculateAttackDamage() * 2, damageCount = attackCount, target = PlayerRepresentation.Instance} };

			return new List<CombatParameter> { new DamageInstance {damageAmount = CalculateAttackDamage(), damageCount = attackCount, target = PlayerRepresentation.Instance} };
		}

		/// <summary>
		/// Width is the base hit count plus the enemy's BuffAttackCount stacks, so 2 hits with 1
		/// stack gives 3.
		/// </summary>
		public override int IntentWidth(Enemy selfEnemy) => attackCount + selfEnemy.CountStacksOf(StatusEffect.Status.BuffAttackCount);

		private int CalculateAttackDamage()
		{
			int ascensionLevel = AscensionDataManager.GetData().ascensionLevel;
			int actDepth = CardSetManager.Instance.cardRewardManager.currentAct.actDepth;
			int ascensionAdjust = 0;

			// Deeper acts divide the ascension level by smaller numbers. In act 1 at ascension 7
			// this gives ceil(7/3)-1 = 2, ascension 0 gives -1, and depths outside 0 to 3 give 0.
			switch(actDepth){
				case 0:
					ascensionAdjust = (Mathf.CeilToInt(ascensionLevel / 4f)) - 1;
					break;
				case 1:
					ascensionAdjust = (Mathf.CeilToInt(ascensionLevel / 3f)) - 1;
					break;
				case 2:
					ascensionAdjust = (Mathf.CeilToInt(ascensionLevel / 2f)) - 1;
					break;
				case 3:
					ascensionAdjust = (Mathf.CeilToInt(ascensionLevel / 2f)) - 1;
					break;
			}

			// A base of 5 or less is never lowered by a negative adjustment, so 4 at ascension 0
			// stays 4, while 8 becomes 7.
			if(attackDamage <= 5 && ascensionAdjust <= 0)
				return attackDamage;

			return attackDamage + ascensionAdjust;
		}
	}
}
