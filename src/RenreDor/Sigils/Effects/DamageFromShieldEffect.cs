/*
 * Produces one hit with zero base damage, flagged to be increased by shield and with processing
 * and min/max damage allowed; it sorts as a main attack.
 */
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DamageFromShieldEffect : SigilEffect {
		public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = default) {
			return new List<CombatParameter> {
				new DamageInstance {
					damageAmount = 0,
					damageCount = 1,
					allowProcessing = true,
					allow_minMaxDamage = true,
					damageIncreasedByShield = true
				}
			};
		}

		public override int GetPriorityOrder() {
			int normalPriority = 0;
			return PriorityGroups.Main_Attacking + normalPriority;
		}
	}
}
