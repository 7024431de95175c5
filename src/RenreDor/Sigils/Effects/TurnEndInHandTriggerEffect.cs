/*
 * Wraps another effect and passes every query on to it: reversibility, ordering, combat
 * parameters, terms and selection. For all of these the wrapper answers exactly as the inner
 * effect does. The inner effect must be assigned, because each member dereferences it.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TurnEndInHandTriggerEffect : SigilEffect
    {
        public SigilEffect effectToTrigger;

        /// <summary>
        /// Copies the owning sigil and pose into the inner effect. SourceSigilUpdated only forwards
        /// the notification and does not copy them, so this must run before the inner effect can
        /// see the current sigil.
        /// </summary>
        public void UpdateInnerEffect()
        {
            effectToTrigger.Sigil = Sigil;
            effectToTrigger.sigilPose = sigilPose;
        }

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
