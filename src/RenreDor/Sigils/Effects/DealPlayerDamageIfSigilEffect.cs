/*
 * Builds a player-damage hit from two SmartValues read against the owning sigil, paired with a
 * required sigil reference. Its terms name damage and that sigil, and it sorts two steps before
 * the plain player-damage group.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DealPlayerDamageIfSigilEffect : SigilEffect {
		[UnityEngine.SerializeField]
		private SmartValue damagePerHit;
		[UnityEngine.SerializeField] 
		private SmartValue numberOfHits = new SmartValue(1);

		[UnityEngine.SerializeField]
		public SigilDefinition.SigilReference requiredSigil;

		public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = default) {
			// The SmartValues are re-pointed at the owning sigil on every call, not only in
			// SourceSigilUpdated, so the hit uses the current sigil's values.
			this.damagePerHit.SetSelfSigil(Sigil);
			this.numberOfHits.SetSelfSigil(Sigil);
			return new List<CombatParameter> {
				new DamageInstance {
					damageAmount = this.damagePerHit.GetValue(selfSigil), 
					damageCount = this.numberOfHits.GetValue(selfSigil)
				}
			};
		}

		public override void SourceSigilUpdated()
		{
			this.damagePerHit.SetSelfSigil(Sigil);
			this.numberOfHits.SetSelfSigil(Sigil);
		}

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// Damage is listed only when both values come out positive; for example, 3 damage over
			// 0 hits lists nothing.
			if ((int)damagePerHit > 0 && (int)numberOfHits > 0)
				descTerms.Add(new DefinedTerm(DefinedTerm.Term.Damage));
      
			if (requiredSigil.GetSigilDefinition() != null)
				descTerms.Add(new DefinedTerm(requiredSigil));
			
			return descTerms;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.BadEffects_DealPlayerDamage - 2;
		}

	}
}
