/*
 * Removes every board sigil that passes Validate, with no player choice. Validate filters by
 * hostility, required attributes, forbidden attributes and an ash requirement. Only the required
 * attributes appear in the glossary terms, and the effect sits in the removal priority group.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilUniversalRemoveEffect : SigilEffect
    {
        public bool canRemoveHostileSigils;
        
        /// <summary>
        /// When true, Validate rejects any sigil that IsAshSigil reports as not ash.
        /// </summary>
        public bool mustBeAsh;

        public List<SpecialAttribute.attributeType> mustHaveAttributes = new List<SpecialAttribute.attributeType>();
        /// <summary>
        /// Sigils with any of these attributes fail Validate; these attributes add no glossary
        /// terms.
        /// </summary>
        public List<SpecialAttribute.attributeType> mustNotHaveAttributes = new List<SpecialAttribute.attributeType>();
        
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            // A null list gives an empty term list; duplicates in the list produce duplicate
            // terms.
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
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }

        /// <summary>
        /// The checks run in order and the first failure returns false: hostility, then every
        /// required attribute, then no forbidden attribute, then ash. No check is made here for the
        /// source sigil itself or for Unyielding.
        /// </summary>
        public bool Validate(SigilDefinition sigil)
        {
            if (!canRemoveHostileSigils && sigil.IsEnemySigil()) return false;
            // A null or empty list skips the required-attribute check.
            if (mustHaveAttributes is { Count: > 0 })
            {
                foreach (SpecialAttribute.attributeType attribute in mustHaveAttributes)
                {
                    if (!sigil.HasAttribute(attribute)) return false;
                }
            }
            
            // Example: with a forbidden list of [A], a sigil that has A is rejected even if it has
            // all the required attributes.
            if (mustNotHaveAttributes is { Count: > 0 })
            {
                foreach (SpecialAttribute.attributeType attribute in mustNotHaveAttributes)
                {
                    if (sigil.HasAttribute(attribute)) return false;
                }
            }
            
            if (mustBeAsh && !sigil.IsAshSigil()) return false;
            
            return true;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.SigilUpdates_Removal;
        }
    }
}
