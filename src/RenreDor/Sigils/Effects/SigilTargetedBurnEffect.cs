/*
 * Burns one chosen board sigil. The selection is filtered by Validate, which excludes the burning
 * sigil itself, Unyielding sigils, and enemy sigils unless hostile burning is allowed.
 */
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;
using System;
using System.Linq;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilTargetedBurnEffect : SigilEffect
    {
        /// <summary>
        /// Only stored here.
        /// </summary>
        public bool rememberTarget;

        public bool canBurnHostile = true;
        
        public override SelectionTarget GetSelectionRequirement()
        {
            // Validate is passed as a method group, so it reads the flags at the moment it is
            // called.
            return new SingleSigilOnBoardTarget()
            {
                source = _sigil,
                localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_BurnSigil.Single,
                validation = Validate,
            };
        }

        public bool Validate(SigilDefinition sigil)
        {
            // A sigil is never able to burn itself.
            if (sigil == Sigil) return false;
            // With canBurnHostile off, enemy sigils are rejected.
            if (!canBurnHostile && sigil.IsEnemySigil()) return false;
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Unyielding)) return false;
            return true;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.SigilUpdates_Burning;
        }
    }
}
