/*
 * Re-runs trigger effects of sigils that are on the board. No player selection is requested when
 * triggerAll is set or preTargetedSigil is already assigned. Otherwise the player picks one board
 * sigil, and SigilHasAnyTriggerEffects checks the pick. GetDefinedTerms turns the configured
 * triggers into description terms.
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

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ActivateOnBoardTriggersEffect : SigilEffect
    {
        public List<SigilTrigger.SigilTriggerType> triggers = new List<SigilTrigger.SigilTriggerType>();
        public bool affectHostile = false;
        public bool activateRuneEffects = false;
        public SigilDefinition preTargetedSigil = null;
        public bool triggerAll = true;

        public override SelectionTarget GetSelectionRequirement()
        {
            // Returning null means no selection is needed. triggerAll is checked first, so when it
            // is set the value of preTargetedSigil does not matter here.
            if (triggerAll)
            {
                return null;
            }

            if (preTargetedSigil != null)
            {
                return null;
            }

            return new SingleSigilOnBoardTarget
            {
                source = Sigil,
                localizedPrompt = ScriptLocalization.SelectionSegments_ActivateSigil.StandardSingle,
                validation = SigilHasAnyTriggerEffects
            };
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> termsList = new List<DefinedTerm>();
            // A trigger type with no case below adds no term, and a trigger listed twice adds its
            // term twice.
            foreach (SigilTrigger.SigilTriggerType trigger in triggers)
            {
                switch (trigger)
                {
                    case SigilTrigger.SigilTriggerType.OnSpread:
                        termsList.Add(new DefinedTerm(DefinedTerm.Term.OnSpread));
                        break;
                    case SigilTrigger.SigilTriggerType.OnExpire:
                        termsList.Add(new DefinedTerm(DefinedTerm.Term.OnExpire));
                        break;
                    case SigilTrigger.SigilTriggerType.OnTurnStart:
                        termsList.Add(new DefinedTerm(DefinedTerm.Term.TurnStart));
                        break;
                    case SigilTrigger.SigilTriggerType.OnTurnEnd:
                        termsList.Add(new DefinedTerm(DefinedTerm.Term.TurnEnd));
                        break;
                    case SigilTrigger.SigilTriggerType.OnBoardFilled:
                        termsList.Add(new DefinedTerm(DefinedTerm.Term.BoardFillTrigger));
                        break;
                }
            }
            return termsList;
        }

        /// <summary>
        /// Validates candidates for the board selection. With activateRuneEffects, a sigil for
        /// which IsEntirely(Default) is false passes without any trigger check. Otherwise the sigil
        /// needs at least one effect under some configured trigger in the on-board context. Unlike
        /// ActivateFromSetTriggerEffect, results made up only of exhaust effects count here.
        /// </summary>
        bool SigilHasAnyTriggerEffects(SigilDefinition sigil)
        {

            // This is a reference check against the source sigil, so the effect can never select
            // the sigil it belongs to.
            if (sigil == Sigil)
            {
                return false;
            }

            if (activateRuneEffects && !sigil.IsEntirely(Tile.TileTypes.Default))
            {
                return true;
            }

            foreach (SigilTrigger.SigilTriggerType trigger in triggers)
            {
                var effects = sigil.GetEffects(new SigilTrigger
                {
                    type = trigger,
                    context = CombatPileType.OnBoard,
                }, null, null, null, false);

                if (effects.Count > 0)
                {
                    return true;
                }
            }

            return false;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Main_RepeatRunes;
        }
    }
}
