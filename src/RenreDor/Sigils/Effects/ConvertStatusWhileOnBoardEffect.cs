/*
 * Holds a status-to-status conversion and lists the defined terms of both statuses, the source
 * status first.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class ConvertStatusWhileOnBoardEffect : SigilEffect {
		public StatusEffect.Status ConvertFrom;
		public StatusEffect.Status ConvertTo;

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// Unlike the attribute conversion, null terms are not filtered here, so both entries
			// are added every time.
			descTerms.Add(new StatusEffect { type = ConvertFrom }.GetDefinedTerm());
			descTerms.Add(new StatusEffect { type = ConvertTo }.GetDefinedTerm());

			return descTerms;
		}
	}
}
