/*
 * Describes adding and removing attributes on a group of cards: one target pile or all piles,
 * optionally this card, with an optional discard to a destination pile. SigilShouldBeChanged
 * leaves out cards that carry an excluded keyword, and GetDefinedTerms describes only what is
 * added.
 */
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using RenreDor.Geometry;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class ChangeCardGroupPropertiesEffect : SigilEffect
	{
		[SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
        [SerializeField]
        public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();
        [SerializeField]
        public CombatPileType targetPile = CombatPileType.InHand;
		[SerializeField]
		public bool allPiles;
		[SerializeField]
		public bool affectThisCard;
		[SerializeField]
		public bool discardAfterward;
		[SerializeField]
		public CombatPileType discardDestination = CombatPileType.DiscardPile;
		
		[SerializeField]
		public List<SpecialAttribute.attributeType> mustNotHaveTheseKeywords = new List<SpecialAttribute.attributeType>();
		/// <summary>
		/// Infuse appears once, ahead of the per-attribute terms, and only when something is added.
		/// Removed attributes contribute no terms.
		/// </summary>
		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
		{
			//Add a term for each attribute that would get added

			var terms = new List<DefinedTerm>();

			if (attributesToAdd.Count != 0)
			{
				terms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
			}
			foreach (var t in attributesToAdd)
			{
				terms.Add(t.GetDefinedTerm());
			}

			return terms;
		}

		/// <summary>
		/// Returns false as soon as the sigil has any listed keyword, using
		/// SpecialAttributeFilter.All. A null or empty list lets every sigil through.
		/// </summary>
		public bool SigilShouldBeChanged(SigilDefinition sigil)
		{
			if (mustNotHaveTheseKeywords != null && mustNotHaveTheseKeywords.Count > 0)
			{
				foreach (var attrType in mustNotHaveTheseKeywords)
				{
					if (sigil.HasAttribute(attrType, SpecialAttributeFilter.All))
					{
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Two below the attribute-infusing group value. This puts it before
		/// ChangeThisCardPropertiesEffect (one below) and ChangeTargetedCardPropertiesEffect (one
		/// above).
		/// </summary>
		public override int GetPriorityOrder()
		{
			return PriorityGroups.Buffing_InfusingAttribute - 2;
		}

	}
}
