/*
 * Lets the player pick a sigil from one combat pile, the trash pile by default, whose effects
 * answer a configured trigger. GetSelectionRequirement filters the pile's sigils and returns them
 * as a fixed option list. When mustBeSmall is set, the options are limited to small sigils and the
 * Small term is listed.
 */
using System;
using System.Linq;
using RenreDor.Interface;
using RenreDor.Combat;
using UnityEngine;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using I2.Loc;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ActivateInPileTriggerEffect : SigilEffect
    {
        public SigilTrigger.SigilTriggerType trigger = SigilTrigger.SigilTriggerType.OnTurnStart;
        public CombatPileType pile = CombatPileType.TrashPile;
        public bool mustBeSmall = false;

        public override SelectionTarget GetSelectionRequirement()
        {


            Func<SigilDefinition, bool> filterFunction = (SigilDefinition sigil) =>
            {
                return true;
            };

            filterFunction = (SigilDefinition sigil) =>
            {
                // A sigil read from another pile still qualifies by its effects in the on-board
                // context, so it passes only if that trigger yields at least one effect, exhaust
                // effects included.
                if (sigil.GetEffects(new SigilTrigger
                {
                    type = trigger,
                    context = CombatPileType.OnBoard,
                }, null, null, null, true).Count == 0) {
                    return false;
                }

                if (mustBeSmall && !sigil.IsSmall())
                {
                    return false;
                }

                return true;
            };

            // ToList fixes the options to the pile's contents at the moment of this call.
            var pileSigils = CombatManager.Instance.GetPileSigils(pile).Where(filterFunction).ToList();
            return new SigilFromSetSelection()
            {
                sigilOptions = pileSigils,
                localizedPrompt = ScriptLocalization.SelectionSegments_ActivateCard.StandardSingle
            };
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> termsList = new List<DefinedTerm>();
            // The Small term is added only when the filter actually checks size.
            if (mustBeSmall)
            {
                termsList.Add(new DefinedTerm(DefinedTerm.Term.Small));
            }
            return termsList;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Main_RepeatRunes;
        }
    }
}
