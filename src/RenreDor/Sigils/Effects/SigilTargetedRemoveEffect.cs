/*
 * Removes board sigils chosen by the player. Validate filters the choices: it excludes the
 * removing sigil itself, Unyielding sigils, sigils without all the required attributes, and enemy
 * sigils unless hostile removal is allowed. The count is a SmartValue bound to the owning sigil,
 * and it selects the singular or plural prompt. The glossary lists SigilRemove followed by one
 * term for each required attribute.
 */
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using System;
using System.Collections.Generic;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilTargetedRemoveEffect : SigilEffect
    {
        public bool canRemoveHostileSigils;

        /// <summary>
        /// Defaults to one sigil; it is bound to the sigil in SourceSigilUpdated.
        /// </summary>
        public SmartValue removeCount = new SmartValue(1, null);

        public List<SpecialAttribute.attributeType> mustHaveAttributes = new List<SpecialAttribute.attributeType>();
        
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            // SigilRemove always comes first; a null attribute list leaves it as the only term.
            terms.Add(new DefinedTerm(DefinedTerm.Term.SigilRemove));

            if (mustHaveAttributes != null)
            {
                foreach (SpecialAttribute.attributeType attribute in mustHaveAttributes)
                {
                    terms.Add(new SpecialAttribute(){ type = attribute}.GetDefinedTerm());
                }
            }
            
            return terms;
        }

        /// <summary>
        /// Gives no description text for this effect.
        /// </summary>
        public override string GetLocalizedDescription(SigilStats appliedStats)
        {
            return "";
        }

        public override SelectionTarget GetSelectionRequirement()
        {
            // A count of one uses the singular prompt. Any other count formats the plural prompt
            // with removeCount, so 3 gives the many-sigils text filled with 3. Both branches build
            // the same kind of single-sigil target with the same filter.
            if (removeCount == 1)
            {
                return new SingleSigilOnBoardTarget()
                {
                    source = _sigil,
                    localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_RemoveSigil.StandardSingle,
                    validation = Validate
                };
            }

            return new SingleSigilOnBoardTarget()
            {
                source = _sigil,
                localizedPrompt = string.Format(I2.Loc.ScriptLocalization.SelectionSegments_RemoveSigil.StandardMany, removeCount),
                validation = Validate
            };
        }

        /// <summary>
        /// The checks run in order and the first failure returns false: the source sigil itself,
        /// then hostility, then Unyielding, then the required attributes.
        /// </summary>
        public bool Validate(SigilDefinition sigil)
        {
            if (sigil == Sigil) return false;
            if (!canRemoveHostileSigils && sigil.IsEnemySigil()) return false;
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Unyielding)) return false;
            // A null or empty list skips this check. Otherwise the sigil needs every listed
            // attribute; for example, [A, B] rejects a sigil that has only A.
            if (mustHaveAttributes is { Count: > 0 })
            {
                foreach (SpecialAttribute.attributeType attribute in mustHaveAttributes)
                {
                    if (!sigil.HasAttribute(attribute)) return false;
                }
            }
            return true;
        }

        public override void SourceSigilUpdated()
        {
            // Rebinds removeCount to the current sigil so the count is resolved against it.
            removeCount.SetSelfSigil(Sigil);
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.SigilUpdates_Removal;
        }
    }
}
