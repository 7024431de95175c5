/*
 * Holds optional size and attribute conditions for forcing a sigil to expire. SigilMeetsConditions
 * checks them, and the required attributes are listed as terms.
 */
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using RenreDor.Interface;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class ForceSigilExpireEffect : SigilEffect {
		public bool sigilGreaterThanOrEqualSizeCondition;
		public int sigilSize = 5;

		public bool sigilHasAttributesCondition;
		public List<SpecialAttribute.attributeType> requiredAttributes = new List<SpecialAttribute.attributeType>();

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			if (requiredAttributes != null) {
				foreach (var attribType in requiredAttributes) {
					descTerms.Add(new SpecialAttribute { type = attribType }.GetDefinedTerm());

				}
			}

			return descTerms;
		}

		public bool SigilMeetsConditions(SigilDefinition sigil) {
			// A sigil passes when every enabled check holds. For example, with the size check on
			// and sigilSize 5, a four-tile sigil fails, and with the attribute check on the sigil
			// must have each listed attribute.
			if (sigilGreaterThanOrEqualSizeCondition && sigil.CountTiles() < sigilSize)
				return false;
			else if (sigilHasAttributesCondition && requiredAttributes != null) {
				foreach (var attribType in requiredAttributes) {
					if (!sigil.HasAttribute(attribType))
						return false;
				}
			}

			return true;
		}
	}
}
