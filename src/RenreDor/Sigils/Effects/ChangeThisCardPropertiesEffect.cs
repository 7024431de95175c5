/*
 * Adds and removes attributes on this card. It also stores flags for rune-only cards, remembered
 * stack counts and reminder text. It lists terms for tooltips and sorts one below the
 * attribute-infusing group value.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using RenreDor.Shared.RichText;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class ChangeThisCardPropertiesEffect : SigilEffect
	{
		[SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
		[SerializeField]
		public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();
		[SerializeField]
		public bool onlyAffectCardsWithRunes;
		[SerializeField]
		public bool useStacksFromRememberedValue;
		[SerializeField]
		public bool includeReminderText;
		/// <summary>
		/// Unlike the targeted and group variants, removed attributes also add their terms after
		/// the added ones. Infuse appears once, only when something is added.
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
			foreach (var t in attributesToRemove)
			{
				terms.Add(t.GetDefinedTerm());
			}

			return terms;
		}

		public override int GetPriorityOrder()
		{
			return PriorityGroups.Buffing_InfusingAttribute - 1;
		}

	}
}
