/*
 * Infuses attributes into a card in hand, chosen by the player unless selectRandomly is set. Its
 * stored flags cover removing attributes, copying this card's attributes and discarding afterward.
 * GetSelectionRequirement builds its prompt from how many attributes are added, and
 * GetDefinedTerms lists them for tooltips.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using RenreDor.Geometry;


namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class ChangeTargetedCardPropertiesEffect : SigilEffect
	{
		[UnityEngine.SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
        [UnityEngine.SerializeField]
        public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();
        [UnityEngine.SerializeField]
        public bool infuseThisCardsAttributes;
        [UnityEngine.SerializeField]
        public bool discardAfterward;
        [UnityEngine.SerializeField]
        public CombatPileType discardDestination = CombatPileType.DiscardPile;
        [UnityEngine.SerializeField]
        public bool selectRandomly;
		/// <summary>
		/// Random selection returns null, so no player choice is requested. With one added
		/// attribute the prompt names it, and the ThenDiscard wording is used when discardAfterward
		/// is set.
		/// </summary>
		public override SelectionTarget GetSelectionRequirement()
		{
			if (selectRandomly)
				return null;

			if(attributesToAdd.Count == 1)
			{
				if (discardAfterward)
				{
					return new SingleCardInHandTarget
					{
						source = _sigil,
						localizedPrompt =
#pragma warning disable CS0618 // Type or member is obsolete
							string.Format(I2.Loc.ScriptLocalization.SelectionSegments_InfuseCard_AttributeSingle.ThenDiscard,
								RichTextHelpers.AttributeFormatter(attributesToAdd[0], true, false)),
#pragma warning restore CS0618 // Type or member is obsolete
					};
				}

				return new SingleCardInHandTarget
				{
					source    = _sigil,
					localizedPrompt = 
#pragma warning disable CS0618 // Type or member is obsolete
						string.Format(I2.Loc.ScriptLocalization.SelectionSegments_InfuseCard.AttributeSingle,
							RichTextHelpers.AttributeFormatter(attributesToAdd[0], true, false)),
#pragma warning restore CS0618 // Type or member is obsolete
				};
			}

			// With two added attributes the prompt names both. For example, two attributes with
			// discardAfterward still use AttributeMany, which has no discard wording.
			if (attributesToAdd.Count == 2)
			{
				return new SingleCardInHandTarget
				{
					source = _sigil,

					localizedPrompt =
#pragma warning disable CS0618 // Type or member is obsolete
						string.Format(I2.Loc.ScriptLocalization.SelectionSegments_InfuseCard.AttributeMany,
							RichTextHelpers.AttributeFormatter(attributesToAdd[0], true, false),
							RichTextHelpers.AttributeFormatter(attributesToAdd[1], true, false)),
#pragma warning restore CS0618 // Type or member is obsolete
				};
			}

			// Zero, or three or more, added attributes fall through to a placeholder prompt.
			return new SingleCardInHandTarget
			{
				source = _sigil,

				localizedPrompt = 
					"NO LOC!"
					
			};
			
		}

		/// <summary>
		/// Infuse is listed once, only when something is added, followed by each added attribute's
		/// term. Removed attributes give none.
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
		/// One above the attribute-infusing group value, which places it after the group and
		/// this-card variants.
		/// </summary>
		public override int GetPriorityOrder()
		{
			return PriorityGroups.Buffing_InfusingAttribute + 1;
		}

	}
}
