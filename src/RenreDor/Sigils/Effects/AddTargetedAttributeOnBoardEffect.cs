/*
 * Has the player choose a single sigil on the board for attributeToAdd. mustHaveAttributeAlready
 * picks the prompt wording. It reports the attribute's defined term and sorts right after the
 * untargeted board-infusing effect.
 */
using System;
using RenreDor.Interface;
using RenreDor.Combat;
using UnityEngine;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using I2.Loc;
using RenreDor.Shared.RichText;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class AddTargetedAttributeOnBoardEffect : SigilEffect
    {
        public SpecialAttribute attributeToAdd;
        public bool mustHaveAttributeAlready = false;

        public override SelectionTarget GetSelectionRequirement()
        {
            // Both branches build the same target type and differ only in the prompt.
            // RequireExisting formats the attribute twice, first with the second formatter flag
            // false and then true, while AddAny uses only the true form.
            if (mustHaveAttributeAlready)
            {
                return new SingleSigilOnBoardTarget()
                {
                    source = Sigil,
                    localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_AddAttributeOnBoard.RequireExisting,
                        RichTextHelpers.AttributeFormatter(attributeToAdd,false,false),
                        RichTextHelpers.AttributeFormatter(attributeToAdd,true,false))
                };
            }
            else
            {
                return new SingleSigilOnBoardTarget()
                {
                    source = Sigil,
                    localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_AddAttributeOnBoard.AddAny, RichTextHelpers.AttributeFormatter(attributeToAdd,true,false))
                };
            }
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> termsList = new List<DefinedTerm>();
            // Only the attribute type is carried into the temporary SpecialAttribute, so other
            // settings on attributeToAdd do not change the term.
            var attributeTerm = new SpecialAttribute{ type = attributeToAdd.type}.GetDefinedTerm();
            if (attributeTerm != null)
            {
                termsList.Add(attributeTerm);
            }
            return termsList;
        }

        public override int GetPriorityOrder()
        {
            // The value 54001 sits one step after AddAttributesOnBoardEffect's
            // Buffing_InfusingBoard (54000) and well below the next group.
            return PriorityGroups.Buffing_InfusingBoard+1;
        }
    }
}
