/*
 * Wraps an inner effect with an event trigger and conditions for skipping it, and forwards the
 * combat queries to that inner effect. The glossary terms are the one exception: a Small term may
 * come first, followed by the inner effect's own terms. UpdateInnerEffect shares this sigil and
 * pose with the inner effect, and should be called before the inner effect is queried or run.
 */
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class OnBoardTriggerEffect : SigilEffect
    {
        /// <summary>
        /// Events that can fire the inner effect. InPileTriggerEffect reuses this enum, so adding
        /// or reordering values affects both classes.
        /// </summary>
        public enum TriggerType
        {
            CardDrawn,
            AdditionalCardDrawn,
            FirstSigilPlayedThisTurn,
            CardExhausted,
            CardLeftExhaustPile,
            NonHostileSigilSpread,
            EnemyReceiveStatusFromPlayer,
            SigilPlayed,
            FragileRemoved,
            SmallSigilPlayed,
            BoardFilled,
            TakeDamage,
            SpecificEnemyDied,
        }

        public TriggerType trigger;
        public SigilEffect effectToTrigger;

        /// <summary>
        /// Flags and the list below are only stored here; no code in this class reads them.
        /// </summary>
        public bool bypassForHostileSigils;

        public bool bypassForSpecificSigils;
        /// <summary>
        /// Sigils named by reference for the specific-sigil bypass.
        /// </summary>
        public List<SigilDefinition.SigilReference> bypassForSigils = new List<SigilDefinition.SigilReference>();

        //For when the player is fighting a specific enemy with a specific name
        public string internalEnemyName = "";

        /// <summary>
        /// Copies the owning sigil and pose into the inner effect so that it acts on behalf of the
        /// same sigil.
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

        /// <summary>
        /// Like the other forwarding methods, this dereferences effectToTrigger without a null
        /// check, so the field must be set.
        /// </summary>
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
            List<DefinedTerm> terms = new List<DefinedTerm>();
            // Only the SmallSigilPlayed trigger adds its own term, and that term comes before the
            // inner terms. Example: with inner terms [Spread], the result is [Small, Spread].
            if (trigger == TriggerType.SmallSigilPlayed) terms.Add(new DefinedTerm(DefinedTerm.Term.Small));

            // Terms are copied one by one into a fresh list, so the list the inner effect returns
            // is not changed.
            List<DefinedTerm> effectTerms = effectToTrigger.GetDefinedTerms(sourceSigil);
            foreach (DefinedTerm term in effectTerms)
            {
                terms.Add(term);
            }
            
            return terms;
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
