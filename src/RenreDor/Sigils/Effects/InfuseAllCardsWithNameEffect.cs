/*
 * Configures adding and removing attributes on cards of one named sigil. It lists Infuse and the
 * added attributes' terms, then the named sigil, and sorts three steps before the
 * attribute-infusing group.
 */
using System.Collections.Generic;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class InfuseAllCardsWithNameEffect : SigilEffect {
		public SigilDefinition.SigilReference sigilToInfuse;
		[UnityEngine.SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
		[UnityEngine.SerializeField]
		public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			if (attributesToAdd.Count != 0) {
				descTerms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
			}
			foreach (var attribToAdd in attributesToAdd) {
				descTerms.Add(attribToAdd.GetDefinedTerm());
			}
			
			// The named sigil's term is appended last in every case, after any attribute terms.
			descTerms.Add(new DefinedTerm(sigilToInfuse.GetSigilDefinition()));

			return descTerms;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.Buffing_InfusingAttribute-3;
		}
	}
}
