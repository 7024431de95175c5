/*
 * Holds settings for adding randomly picked sigils, drawn from a sigil list or a card pack, to a
 * pile in a scaling quantity. Its terms name only the attributes to localize, and it sorts with
 * card-gain effects.
 */
using System.Collections.Generic;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class CreateRandomSigilEffect : SigilEffect {
		public List<SpecialAttribute.attributeType> attributesToLocalize = new List<SpecialAttribute.attributeType>();

		public bool useCardPackInstead;
		public List<SigilDefinition> sigilsToPickFrom = new List<SigilDefinition>();
		public CardPack cardPack;
		public CombatPileType destinationPile = CombatPileType.InHand;
		public SmartValue quantity = new SmartValue(1);
		public bool getRandomMulticlassRareInstead;

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			List<DefinedTerm> descTerms = new List<DefinedTerm>();

			// A null attribute list gives an empty term list instead of failing.
			if (attributesToLocalize != null) {
				foreach (var attrib in attributesToLocalize) {
					descTerms.Add(new SpecialAttribute { type = attrib }.GetDefinedTerm());
				}
			}

			return descTerms;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.Setup_CardGain;
		}
	}
}
