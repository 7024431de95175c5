/*
 * Describes turning one special attribute into another. It needs no player selection, lists the
 * defined terms of both attributes, and sorts into the board-infusing priority group.
 */
using System.Collections.Generic;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class ConvertAttributesOnBoardEffect : SigilEffect {
		public SpecialAttribute.attributeType attributeBeforeConversion;
		public SpecialAttribute attributeAfterConversion;

		public override SelectionTarget GetSelectionRequirement()
		{
			return null;
		}

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// Only the type is stored for the before-side, so a throwaway SpecialAttribute wraps
			// it to get its term; null terms are left out.
			DefinedTerm beforeTerm = new SpecialAttribute { type = attributeBeforeConversion }.GetDefinedTerm();
			if (beforeTerm != null) {
				descTerms.Add(beforeTerm);
			}
			
			DefinedTerm afterTerm = attributeAfterConversion.GetDefinedTerm();
			if (afterTerm != null) {
				descTerms.Add(afterTerm);
			}

			return descTerms;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.Buffing_InfusingBoard;
		}
	}
}
