/*
 * Configures creating cards from a referenced sigil, or from the source sigil's first remembered
 * target, in a scaling quantity sent to a pile that defaults to hand. With selectSigilFromHand
 * set, it asks for one card in hand instead of the base requirement. Its terms start with Fragile
 * when localizeAsShard is set, then name the created sigil and add that sigil's own keyword terms.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using Sirenix.Utilities;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class CreateCardEffect : SigilEffect {
		public SigilDefinition.SigilReference toCreateSigil;
		public List<SpecialAttribute.attributeType> attributesToInherit = new List<SpecialAttribute.attributeType>();
		public bool useRememberedTargetSigil;
		public bool selectSigilFromHand;
		public bool localizeAsShard;

		public CombatPileType destinationPile = CombatPileType.InHand;
		public SmartValue quantity = new SmartValue(1);

		public override void SourceSigilUpdated() {
			this.quantity.SetSelfSigil(Sigil);
		}

		public override SelectionTarget GetSelectionRequirement()
		{
			if (!selectSigilFromHand)
				return base.GetSelectionRequirement();
			else
			{
				return new SingleCardInHandTarget();
			}
		}
		
		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			if(localizeAsShard)
				descTerms.Add(new DefinedTerm(DefinedTerm.Term.Fragile));
			
			// In the remembered-target case only the first remembered sigil is named, and nothing
			// is added when that list is null or empty.
			if (!useRememberedTargetSigil) {
				descTerms.Add(new DefinedTerm(toCreateSigil));
				
				SigilDefinition sigilDef = toCreateSigil.GetSigilDefinition();
				if (sigilDef != null) {
					// Iterate on sigil definition if it is not itself
					if (sigilDef._internalName != sourceSigil?._internalName) {
						foreach (DefinedTerm newTerm in sigilDef.GetDefinedTerms()) {
							// Terms that point at a sigil are skipped, and a keyword term is kept
							// only if no term of the same kind is already listed; for example, a
							// Fragile from the created sigil is dropped when localizeAsShard
							// already added one.
							bool noTermOnlySigilPresent = newTerm.sigilTerm == null;
							bool noExistingDescriptionPresent = !descTerms.Any(existingTerm => existingTerm.term == newTerm.term);
							
							if (noTermOnlySigilPresent && noExistingDescriptionPresent)
								descTerms.Add(newTerm);
						}
					}
				}
			}
			else if (!sourceSigil.rememberedTargetSigils.IsNullOrEmpty())
				descTerms.Add(new DefinedTerm(sourceSigil.rememberedTargetSigils[0]));

			return descTerms;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.Setup_CardGain;
		}
	}
}
