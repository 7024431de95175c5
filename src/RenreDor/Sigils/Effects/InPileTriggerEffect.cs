/*
 * Pairs a trigger kind with an inner effect and forwards every query the combat system makes,
 * including reversibility, ordering, parameters, glossary terms and targeting, to that inner
 * effect. Because of this the wrapper reports the same values as the effect it holds.
 * UpdateInnerEffect must run before the inner effect is used, so that it shares this wrapper's
 * sigil and pose.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class InPileTriggerEffect : SigilEffect
    {
        /// <summary>
        /// Reuses the trigger kinds declared on OnBoardTriggerEffect, so a value added to that enum
        /// is also available here.
        /// </summary>
        public OnBoardTriggerEffect.TriggerType trigger;
        public SigilEffect effectToTrigger;

        /// <summary>
        /// Copies the owning sigil and pose into the inner effect, because this wrapper does not
        /// pass them on anywhere else.
        /// </summary>
        public void UpdateInnerEffect()
        {
            effectToTrigger.Sigil = Sigil;
            effectToTrigger.sigilPose = sigilPose;
        }
        
        /// <summary>
        /// Every override below dereferences effectToTrigger without a null check, so the field
        /// must be assigned.
        /// </summary>
        public override void SourceSigilUpdated()
        {
            effectToTrigger.SourceSigilUpdated();
        }

        public override bool GetReversibility()
        {
            return effectToTrigger.GetReversibility();
        }

        public override bool GetCanOccurBeforeTargetEffect()
        {
            return effectToTrigger.GetCanOccurBeforeTargetEffect();
        }

        public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = null)
        {
            return effectToTrigger.GetCombatParameters(selfSigil);
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return effectToTrigger.GetDefinedTerms(sourceSigil);
        }
        
        public override SelectionTarget GetSelectionRequirement()
        {
            return effectToTrigger.GetSelectionRequirement();
        }
        
        public override int GetPriorityOrder()
        {
            return effectToTrigger.GetPriorityOrder();
        }
        
    }
}
