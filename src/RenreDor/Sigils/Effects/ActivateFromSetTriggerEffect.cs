/*
 * Builds a pool of distinct sigils drawn at random from the card set and offers it to the player
 * as a choice. A sigil is kept only if at least one configured trigger gives it an effect other
 * than an exhaust effect. GetSelectionRequirement hands over GetSigils as a getter rather than a
 * finished list, so the pool is built only when that getter is called. The effect reports no
 * defined terms and uses the repeat-rune priority group.
 */
using System;
using System.Linq;
using RenreDor.Interface;
using RenreDor.Combat;
using UnityEngine;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.GameState;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using I2.Loc;
using RenreDor.Shared;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ActivateFromSetTriggerEffect : SigilEffect
    {
        public List<SigilTrigger.SigilTriggerType> triggers;
        public SigilArchetype sigilArchetype;
        public int choiceCount = 3;
        /// <summary>
        /// Keeps requesting sigils until choiceCount of them qualify. A rejected sigil leaves its
        /// slot open for a later round, and that round requests only the sigils still missing.
        /// </summary>
        public List<SigilDefinition> GetSigils()
        {
            // Rare gets one tenth of the weight of Common or Uncommon, out of a total weight of
            // 21.
            WeightedRandom<SigilDefinition.Rarity.rarityType> randomizer = new WeightedRandom<SigilDefinition.Rarity.rarityType>(null);
            randomizer.AddWeight(SigilDefinition.Rarity.rarityType.Common,10f);
            randomizer.AddWeight(SigilDefinition.Rarity.rarityType.Uncommon,10f);
            randomizer.AddWeight(SigilDefinition.Rarity.rarityType.Rare,1f);
            var finalSigilOptions = new List<SigilDefinition>();

            while (finalSigilOptions.Count < choiceCount)
            {
                // Requests only the shortfall. For example, with choiceCount 3 and one sigil
                // already kept, this asks for 2.
                var sigils = CardSetManager.Instance.GetSigils(
                    randomizer,
                    sigilArchetype,
                    choiceCount - finalSigilOptions.Count,
                    CardRewardManager.RandomnessTypes.Combat_Other
                );
                foreach (var sigil in sigils)
                {
                    // Compares by _internalName so a second copy of the same definition cannot
                    // fill another choice slot.
                    if (finalSigilOptions.Any(resultSigil => resultSigil._internalName == sigil._internalName))
                    {
                        continue;
                    }

                    bool hasValidTriggerEffect = false;
                    foreach (SigilTrigger.SigilTriggerType trigger in triggers)
                    {

                        // Each trigger is tested in the on-board context, so a sigil qualifies by
                        // what it would do once placed.
                        var effects = sigil.GetEffects(new SigilTrigger
                        {
                            type = trigger,
                            context = CombatPileType.OnBoard,
                        }, null, null, null, true);

                        // Exhaust effects alone do not count
                        if (effects.Where(effect => !(effect is SigilExhaustEffect)).Count() > 0)
                        {
                            // One qualifying trigger is enough, so the remaining triggers are not
                            // checked.
                            hasValidTriggerEffect = true;
                            break;
                        }
                    }

                    if (!hasValidTriggerEffect)
                    {
                        continue;
                    }

                    finalSigilOptions.Add(sigil);
                }
            }

            return finalSigilOptions;
        }

        public override SelectionTarget GetSelectionRequirement()
        {
            return new SigilFromSetSelection()
            {
                sigilOptionsGetter = GetSigils,
                localizedPrompt = ScriptLocalization.SelectionSegments_ActivateCard.StandardSingle
            };
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return new List<DefinedTerm>();
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Main_RepeatRunes;
        }
    }
}
