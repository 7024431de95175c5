/*
 * Adds and removes attributes on a sigil on the board, either this sigil or one the player picks.
 * Its terms cover both added and removed attributes. When it targets another sigil, it builds the
 * selection prompt from those lists.
 */
using System.Collections.Generic;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using I2.Loc;

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class ChangeSigilOnBoardPropertiesEffect : SigilEffect
	{
		[UnityEngine.SerializeField]
		public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
		[UnityEngine.SerializeField]
		public List<SpecialAttribute.attributeType> attributesToRemove = new List<SpecialAttribute.attributeType>();
		[UnityEngine.SerializeField]
		public bool targetsSelf = true;
		/// <summary>
		/// Removed attribute types are wrapped in a temporary SpecialAttribute to get their terms.
		/// No Infuse term is added.
		/// </summary>
		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
		{
			var terms = new List<DefinedTerm>();
			foreach (var attr in attributesToAdd)
			{
				terms.Add(attr.GetDefinedTerm());
			}
			foreach (var attr in attributesToRemove)
			{
				terms.Add(new SpecialAttribute { type = attr }.GetDefinedTerm());
			}

			return terms;
		}

		/// <summary>
		/// Targeting self needs no selection, so null is returned. Otherwise the prompt names the
		/// single removed attribute or the single added attribute. If both lists hold exactly one,
		/// the add prompt is written last and wins. Other counts keep the placeholder text.
		/// </summary>
		public override SelectionTarget GetSelectionRequirement()
		{
			if (targetsSelf)
			{
				return null;
			}

			string prompt = "NOT LOC";
			if (attributesToRemove != null && attributesToRemove.Count == 1)
			{

				prompt = string.Format(ScriptLocalization.SelectionSegments_RemoveAttribute.Targeted
#pragma warning disable CS0618 // Type or member is obsolete  
					, new SpecialAttribute { type = attributesToRemove[0] }.GetLocalization(false, false));
#pragma warning restore CS0618 // Type or member is obsolete

			}
			if (attributesToAdd != null && attributesToAdd.Count == 1)
			{


				prompt = string.Format(ScriptLocalization.SelectionSegments_AddAttribute.Targeted
#pragma warning disable CS0618 // Type or member is obsolete  
					, new SpecialAttribute { type = attributesToAdd[0].type }.GetLocalization(false, false));
#pragma warning restore CS0618 // Type or member is obsolete
			}

			return new SingleSigilOnBoardTarget()
			{
				source              = _sigil,
				localizedPrompt = prompt,

			};
		}

		public override int GetPriorityOrder()
		{
			return PriorityGroups.Buffing_InfusingBoard;
		}

	}
}
