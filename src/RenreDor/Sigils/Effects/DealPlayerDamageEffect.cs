using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using static RenreDor.Interface.DefinedTerm;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DealPlayerDamageEffect : SigilEffect {
		[UnityEngine.SerializeField]
		private SmartValue damagePerHit;
		[UnityEngine.SerializeField] 
		private SmartValue numberOfHits = new SmartValue(1);
		public bool dealMaxHealthDamage;
		public bool showReminderTextIfGhost;
		/// <summary>
		/// Damage and hit count are wrapped as fixed SmartValues; numberOfHits defaults to one.
		/// </summary>
		public DealPlayerDamageEffect(int damagePerHit, int numberOfHits = 1) {
			this.damagePerHit = new SmartValue(damagePerHit);
			this.numberOfHits = new SmartValue(numberOfHits);
		}

		// The Null Damage sigil shows the damage of this effect instead of the Null Damage effect itself
		public SmartValue GetDamagePerHit_LOCONLY() => this.damagePerHit;

		/// <summary>
		/// allowProcessing is false, so this damage skips the processing that
		/// DamageFromShieldEffect allows.
		/// </summary>
		public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = default) {
			return new List<CombatParameter> {
				new DamageInstance {
					damageAmount = this.damagePerHit.GetValue(selfSigil), 
					damageCount = this.numberOfHits.GetValue(selfSigil),
					allowProcessing = false,
					dealMaxHealthDamage = dealMaxHealthDamage
				}
			};
		}

		/// <summary>
		/// Always empty, so no damage term is shown for this effect.
		/// </summary>
		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			return new List<DefinedTerm>();
		}

		public override void SourceSigilUpdated() {
			this.damagePerHit.SetSelfSigil(Sigil);
			this.numberOfHits.SetSelfSigil(Sigil);
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.BadEffects_DealPlayerDamage;
		}

		// DO NOT REMOVE ELSE NULL DAMAGE SIGIL BREAKS || LOC ONLY
		internal int GetDamagePerHit_LocOnly_ForcedSigil(SigilDefinition sourceSigil)
		{
			// Swap Sigils to get localized description of new sigil
			SigilDefinition og = damagePerHit.GetSelfSigil();
			// Temporarily rebinds damagePerHit to sourceSigil so the implicit int conversion reads
			// that sigil's value.
			damagePerHit.SetSelfSigil(sourceSigil);
			int val = damagePerHit;
			
			// NEVER remove this reset.
			damagePerHit.SetSelfSigil(og);

			// Returned only after the original binding is restored, leaving this effect tied to
			// its own sigil.
			return val;
		}
	}
}
