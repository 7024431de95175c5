/*
 * Removes a number of tiles from sigils, aimed at the sigil itself, one chosen sigil, or all of
 * them, optionally skipping sigils that carry any of the listed attributes. Only the single-target
 * mode asks for a selection, and that selection is filtered through AppliesToSigil.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilChipEffect : SigilEffect
    {
        public enum ChipTarget
        {
            Self,
            SingleTarget,
            Universal,
        }

        public ChipTarget target;
        /// <summary>
        /// Defaults to removing one tile.
        /// </summary>
        public int tilesToRemove = 1;
        
        public List<SpecialAttribute.attributeType> mustNotHaveTheseAttributes = new List<SpecialAttribute.attributeType>();

        public override SelectionTarget GetSelectionRequirement()
        {
            // SingleTarget is the only mode that returns a requirement. Self, Universal and any
            // unlisted value fall to null, which means no selection step.
            switch (target)
            {
                case ChipTarget.SingleTarget:
                    // The filter calls AppliesToSigil at the time of selection, so it uses
                    // whatever the attribute list holds at that moment.
                    return new SingleSigilOnBoardTarget()
                    {
                        validation = (sigil) => { return AppliesToSigil(sigil); }
                    };
                case ChipTarget.Self:
                default:
                case ChipTarget.Universal:
                    return null;
            }
        }

        public bool AppliesToSigil(SigilDefinition sigil)
        {
            // A null or empty exclusion list admits any sigil. Otherwise, the first listed
            // attribute the sigil has rejects it.
            if (mustNotHaveTheseAttributes == null || mustNotHaveTheseAttributes.Count == 0) return true;
            foreach (var attribute in mustNotHaveTheseAttributes)
            {
                if (sigil.HasAttribute(attribute)) return false;
            }
            return true;
        }
    }
}
