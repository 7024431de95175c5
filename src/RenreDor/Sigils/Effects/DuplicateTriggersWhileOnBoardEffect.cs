/*
 * Holds a trigger type, a count of extra triggers and whether hostile sigils are affected. Its
 * only logic maps the trigger type to a matching keyword term.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DuplicateTriggersWhileOnBoardEffect : SigilEffect {
		public SigilTrigger.SigilTriggerType triggerType = SigilTrigger.SigilTriggerType.OnTurnStart;
		public int numberOfAdditionalTriggers = 1;
		public bool affectHostile = false;

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// Only spread, expire, turn start and turn end have terms; any other trigger type
			// gives an empty list.
			switch (triggerType) {
				case SigilTrigger.SigilTriggerType.OnSpread:
					descTerms.Add(new DefinedTerm(DefinedTerm.Term.OnSpread));
					break;
				case SigilTrigger.SigilTriggerType.OnExpire:
					descTerms.Add(new DefinedTerm(DefinedTerm.Term.OnExpire));
					break;
				case SigilTrigger.SigilTriggerType.OnTurnStart:
					descTerms.Add(new DefinedTerm(DefinedTerm.Term.TurnStart));
					break;
				case SigilTrigger.SigilTriggerType.OnTurnEnd:
					descTerms.Add(new DefinedTerm(DefinedTerm.Term.TurnEnd));
					break;
			}

			return descTerms;
		}
	}
}
