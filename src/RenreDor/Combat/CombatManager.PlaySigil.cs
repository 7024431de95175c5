/*
 * Builds the ordered list of effects for placing a sigil and runs it through the shared effect
 * queue. The list starts with the sigil's OnPlayed effects and extra OnPlayed_OverAsh copies. It
 * then takes OnAdjacency effects from neighbouring sigils and adds repeat and Resonate copies.
 * Fixed default effects are wrapped around everything before it is appended to SigilEffectBuffer.
 * The currentlyPlayingSigil flag and the SelectionManager before/after hooks bracket the whole
 * await.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using RenreDor.Shared;
using QFSW.QC;
using Sirenix.Serialization;
using Sirenix.Utilities;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;


namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// The fromHand flag picks the pile used as trigger context: InHand after the card is moved
        /// to PlayArea, otherwise OnBoard. The pose is passed to every effect lookup and stamped on
        /// every queued effect.
        /// </summary>
        public async UniTask PlaySigil(
            SigilDefinition sigil,
            Pose pose, 
            bool fromHand, 
            bool triggerPlacementEffects)
        {
            if (!sigil._internalName.IsNullOrWhitespace())
            {
                Debug.Log($"Place:{sigil._internalName}");
            }

            SelectionManager.Instance.OnBeforeSigilPlaced();
            OnBeforeSigilPlaced.Invoke();
            currentlyPlayingSigil = true;
            
            CombatPileType oldPile;
            if (fromHand)
            {
                oldPile = CombatPileType.InHand;
                await MoveCard(sigil, oldPile, CombatPileType.PlayArea, true);
            }
            else
            {
                oldPile = CombatPileType.OnBoard;
            }
            var placeEffects = new List<SigilEffect>();
            if (triggerPlacementEffects)
            {
                placeEffects = sigil.GetEffects(new SigilTrigger { context = oldPile, type = SigilTrigger.SigilTriggerType.OnPlayed }, mainBoard, pose);
            }
            // Works on a list owned by this call, so the Add and Insert calls below never touch
            // the list GetEffects returned.
            placeEffects = new List<SigilEffect>(placeEffects);
            // Dupe
            if (triggerPlacementEffects && BonusFromAshPlacement(sigil, pose))
            {
                // Sums numberOfAdditionalTriggers over every matching dupe effect on the board.
                // The loop below runs bonusTriggers + 1 times, so two dupes granting 1 and 2
                // produce four OnPlayed_OverAsh batches.
                var bonusTriggers = 0;
                foreach (var sig in mainBoard.ToList())
                {
                    foreach (var effect in sig.onBoardEffects)
                    {
                        if (effect is DuplicateTriggersWhileOnBoardEffect dupe &&
                            dupe.triggerType == SigilTrigger.SigilTriggerType.OnPlayed_OverAsh)
                        {
                            bonusTriggers += dupe.numberOfAdditionalTriggers;
                        }
                    }
                }

                for (int i = 0; i < bonusTriggers + 1; i++)
                {
                    var dupeEffects = sigil.GetEffects(new SigilTrigger { context = oldPile, type = SigilTrigger.SigilTriggerType.OnPlayed_OverAsh }, mainBoard ,pose);
                    placeEffects.AddRange(dupeEffects);
                }
            }

            var adjacentEffects = new List<SigilEffect>();
            // Effects are taken from each neighbour with the placed sigil's pose; for an Ash sigil
            // the break exits on the first neighbour, so none are collected.
            foreach (var adjacentSigil in sigil.FindAdjacentSigils(mainBoard, pose).AdjacentObjects)
            {
                // No OnAdjacency Effects for Ash
                if (sigil.IsAshSigil()) break;
                
                var shapeEffects = adjacentSigil.GetEffects(new SigilTrigger { context = oldPile, type = SigilTrigger.SigilTriggerType.OnAdjacency }, mainBoard, pose);
                adjacentEffects.AddRange(shapeEffects);
            }
            
            placeEffects.AddRange(adjacentEffects);
            foreach (var shapeEffect in new List<SigilEffect>(adjacentEffects))
            {
                // The snapshot includes the adjacency effects and copies added by earlier repeat
                // effects. Each other effect in it is re-added repeatCount times, skipping types
                // in nonDuplicationEffects, and everything is skipped when Validate fails.
                var currentPlaceEffects = new List<SigilEffect>(placeEffects);
                // Repeat for Selection Adjacency
                if (shapeEffect is RepeatEffectsAdjacentEffect repeatA)
                {
                    for (int i = 0; i < repeatA.repeatCount; i++)
                    {
                        foreach (var effect in currentPlaceEffects)
                        {
                            if (RepeatEffectsAdjacentEffect.nonDuplicationEffects.Contains(effect.GetType())
                                || !repeatA.Validate(sigil)) continue;
                            placeEffects.Add(effect);
                        }
                    }
                }
            }
            
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Resonate))
            {
                // Copies are taken from a snapshot, so with 3 copyable effects and 2 Resonate
                // stacks, 6 are added for 9 in total.
                var currentEffects = new List<SigilEffect>(placeEffects);
                for (int i = 0; i < sigil.GetAttributeStacks(SpecialAttribute.attributeType.Resonate, true); i++)
                {
                    // copy all placement effects
                    foreach (var effect in currentEffects)
                    {
                        if (RepeatEffectsAdjacentEffect.nonDuplicationEffects.Contains(effect.GetType())) continue;
                        placeEffects.Add(effect);
                    }
                }
            }
            placementHasBeenCanceled = false;
            SigilTryTargetingEffect targetingEffect = new SigilTryTargetingEffect();
            // Only the sigil's own first effect can set the selection type, and only when it
            // reports itself reversible; this check runs before the defaults occupy index 0.
            if(placeEffects.Count > 0 && placeEffects[0].GetReversibility())
                targetingEffect.selectionType = placeEffects[0]?.GetSelectionRequirement();
            
            // Add default effects
            placeEffects.Insert(0, new SigilPreplacementEffect());
            placeEffects.Insert(1, targetingEffect);
            placeEffects.Insert(2, new SigilPlacementEffect(){fromHand = fromHand});
            placeEffects.Insert(3, new SigilApplyShieldEffect());
            placeEffects.Insert(4, new SigilApplyTileDamageEffect());
            
            if(sigil.HasAttribute(SpecialAttribute.attributeType.Cursed))
                placeEffects.Add(new DealPlayerDamageEffect(1));
            if(sigil.HasAttribute(SpecialAttribute.attributeType.Burn))
                placeEffects.Add(new BurnEffect());

            // Added after the Cursed and Burn effects, so it is always the last entry.
            placeEffects.Add(new SigilPlacementCompleteEffect());
            
            // set poses and sigils
            for (int i = 0; i < placeEffects.Count; i++)
            {
                // Defaults and copied effects alike receive the same pose and sigil.
                placeEffects[i].sigilPose = pose;
                placeEffects[i].Sigil = sigil;
            }

            // From the SigilPlacementEffect onward, every effect, including itself, goes into its
            // postPlacementEffects. Because it sits at index 2, that covers everything except the
            // preplacement and targeting effects. A later SigilPlacementEffect would start a fresh
            // list and take the remaining effects.
            var hasFoundPlacementEffect = false;
            SigilPlacementEffect placementEffect = null;
            foreach (var effect in placeEffects)
            {
                if (effect is SigilPlacementEffect)
                {
                    placementEffect = effect as SigilPlacementEffect;
                    placementEffect.postPlacementEffects = new();
                    hasFoundPlacementEffect = true;
                }

                if (hasFoundPlacementEffect)
                {
                    placementEffect.postPlacementEffects.Add(effect);
                }
            }
            
            foreach (var effect in placeEffects)
            {
                // AddLast appends the batch in order behind anything already buffered.
                SigilEffectBuffer.AddLast(effect);
            }
            
            await ProcessEffectQueue();
            
            // The flag is cleared and the after hooks fire only once the queue has been fully
            // processed.
            currentlyPlayingSigil = false;
            
            SelectionManager.Instance.OnAfterSigilPlaced();
            OnAfterSigilPlaced.Invoke();
        }
    }
}
