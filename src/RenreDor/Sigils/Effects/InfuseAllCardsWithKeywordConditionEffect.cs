/*
 * Configures adding and removing attributes on cards filtered by required and forbidden
 * attributes. Only added attributes appear as terms, and it sorts three steps before the
 * attribute-infusing group.
 */
using System.Collections.Generic;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class InfuseAllCardsWithKeywordConditionEffect : SigilEffect {
		public List<SpecialAttribute.attributeType> mustHaveTheseAttributes = new List<SpecialAttribute.attributeType>();
		public List<SpecialAttribute.attributeType> mustNotHaveTheseAttributes = new List<SpecialAttribute.attributeType>();

		[UnityEngine.SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
		[UnityEngine.SerializeField]
		public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// Infuse leads the list only when at least one attribute is added, followed by one
			// term per added attribute; removed attributes add none.
			if (attributesToAdd.Count != 0) {
				descTerms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
			}
			foreach (SpecialAttribute attribToAdd in attributesToAdd) {
				descTerms.Add(attribToAdd.GetDefinedTerm());
			}

			return descTerms;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.Buffing_InfusingAttribute-3;
		}
	}
}
