/*
 * Builds a selection request that picks sigils from a configured pile by copying its pile, count,
 * randomness and filter settings into the selection. The count is a SmartValue that is bound again
 * to the owning sigil when the source sigil changes. The effect adds no defined terms and sorts in
 * the top-of-pile setup priority group.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;
using RenreDor.Interface;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TopOfDrawPileEffect : SigilEffect
    {

        public override SelectionTarget GetSelectionRequirement()
        {
            var toReturn = new SigilFromSetSelection()
            {
                sourcePile = sourcePile,
                numberOfSigils = numberOfSigilsToSelect,
                canSelectFewer = canSelectFewer_NOT_IMPLEMENTED,
                sigilFilter = filter,
                selectRandomly = selectRandomly,
                localizedPrompt = "NO LOC!",
            };
            // Only a single pick from the discard pile gets a localized prompt. Every other pile
            // or count keeps the default placeholder text.
            if (this.sourcePile == CombatPileType.DiscardPile && this.numberOfSigilsToSelect == 1)
            {
                toReturn.localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_TopOfPile.DiscardSingle;
            }
                    // The source is attached after the prompt is chosen, and it points to the
                    // sigil that owns this effect.
                    toReturn.source = _sigil;
        
            return toReturn;
        }

        public override void SourceSigilUpdated()
        {
            numberOfSigilsToSelect.SetSelfSigil(Sigil);
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return new List<DefinedTerm>();
        }

        [UnityEngine.SerializeField]
        public CombatPileType sourcePile = CombatPileType.DrawPile;
    
        [UnityEngine.SerializeField]
        public CombatPileType destinationPile = CombatPileType.DrawPile;

        [UnityEngine.SerializeField] public SmartValue numberOfSigilsToSelect = new SmartValue(1);

        [UnityEngine.SerializeField] public bool canSelectFewer_NOT_IMPLEMENTED = false;

        [UnityEngine.SerializeField] public bool selectRandomly = false;
        
        /// <summary>
        /// Reuses the tutor filter, so the same must-have and excluded keyword rules apply here.
        /// </summary>
        [UnityEngine.SerializeField] public TutorEffect.SigilFilter filter = new TutorEffect.SigilFilter();

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Setup_TopOfPile;
        }
    }
}
