/*
 * Builds the display text for a sigil's effect chain as a list of ActionSlotData slots.
 * UnsafeGetLocalization walks the chain's effects in order and picks a Localize helper by each
 * effect's runtime type. That helper appends slot text formatted from I2 ScriptLocalization
 * templates. A shared combatParameterIndex, passed by ref, walks the chain's parallel
 * DefaultCombatParameters and PreviewedCombatParameters lists. Helpers that read damage, status or
 * draw values advance it past their block, so effects must be visited in chain order. Each
 * effect's defined terms attach to the newest slot, and after the loop a trigger term goes in
 * front of every slot's terms.
 */
using System;
using System.Collections.Generic;
using Sirenix.Utilities;
using Sirenix.Serialization;
using I2.Loc;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using RenreDor.Sigils.Effects;
using RenreDor.Geometry;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using static I2.Loc.ScriptLocalization;
using SigilTriggerType = RenreDor.Sigils.Definitions.SigilTrigger.SigilTriggerType;
using Helpers = RenreDor.Combat.Helpers;

namespace RenreDor.Sigils.Definitions.LocalizationSegments
{
    /// <summary>
    /// Declares no fields of its own. All working state lives in the locals of
    /// UnsafeGetLocalization and reaches the helpers through ref parameters and the shared output
    /// list, so one instance can be reused for any number of sigils and chains.
    /// </summary>
    public class SimpleLocalizationSegment : LocalizationSegment
    {
        /// <summary>
        /// Builds and returns a new list on every call, with slots in the same order as the effects
        /// that produced them. The helpers cast parameter entries at fixed offsets from the running
        /// index to DamageInstance, ApplyEffectInstance or DrawInstance. A chain whose parameter
        /// lists do not line up with its effects therefore throws an InvalidCastException or an
        /// index exception part way through instead of returning text. The effectType argument only
        /// affects the trigger terms added after the loop, never the slot text.
        /// </summary>
        public override List<ActionSlotData> UnsafeGetLocalization(SigilDefinition sourceSigil, SigilEffectChain effectChain, SigilEffectType effectType)
        {
            // Cursor into the two parallel parameter lists, starting at 0. It is advanced only by
            // helpers that consume parameters: attack, player damage, conditional player damage,
            // draw, tutor, shield damage and the damage form of the turn-end-in-hand trigger.
            // Every other helper leaves it where it is. Example: if a draw effect reports two
            // parameters and an attack follows it, the attack starts reading at index 2.
            int combatParameterIndex = 0;
            List<ActionSlotData> returned = new List<ActionSlotData>();
            // i is passed by ref to the helpers so an effect can swallow the one after it. In the
            // code here only SkipEffectIfShuffle moves it, by exactly one, and the loop's own
            // increment then steps past the swallowed effect.
            for(int i = 0; i < effectChain.effects.Count; i++)
            {
                SigilEffect effect = effectChain.effects[i];

                // Type tests run top to bottom, and the first match wins through continue. Because
                // `as` also succeeds for derived classes, a subclass of a tested type that appears
                // below its base is rendered by the base's branch. A new effect type must
                // therefore be inserted above any base type it inherits from.
                AttackEffect attackEffect = effect as AttackEffect;
                if (attackEffect != null)
                {
                    LocalizeAttackEffect(effectChain, ref combatParameterIndex, returned, ref i, attackEffect, sourceSigil);
                    // AddDefinedTerms always writes to the last slot in the list, so it relies on
                    // the helper just called having appended one. When a helper appends nothing
                    // for a configuration it does not describe, these terms land on the previous
                    // effect's slot instead.
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                DealPlayerDamageEffect dealPlayerDamageEffect = effect as DealPlayerDamageEffect;
                if (dealPlayerDamageEffect != null)
                {
                    LocalizeDealPlayerDamageEffect(effectChain, ref combatParameterIndex, returned, ref i, dealPlayerDamageEffect, sourceSigil);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // This helper reads one DamageInstance at the current index and advances the index
                // by exactly one, not by the effect's parameter count.
                DealPlayerDamageIfSigilEffect dealDamageIfSigilEffect = effect as DealPlayerDamageIfSigilEffect;
                if (dealDamageIfSigilEffect != null)
                {
                    LocalizeDealDamageIfSigilEffect(effectChain, ref combatParameterIndex, returned, ref i, dealDamageIfSigilEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // The draw helper reads the entry at the current index and the entry after it
                // before choosing any text, then advances by the effect's own parameter count.
                DrawCardEffect drawEffect = effect as DrawCardEffect;
                if (drawEffect != null)
                {
                    LocalizeDrawEffect(effectChain, ref combatParameterIndex, returned, ref i, drawEffect);

                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                DrawCardUntilThresholdEffect drawUntilThresholdEffect = effect as DrawCardUntilThresholdEffect;
                if (drawUntilThresholdEffect != null)
                {
                    LocalizeDrawUntilThresholdEffect(effectChain, ref combatParameterIndex, returned, ref i, drawUntilThresholdEffect);

                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }


                DiscardTargetedCardEffect discardEffect = effect as DiscardTargetedCardEffect;
                if(discardEffect != null)
                {
                    LocalizeDiscardEffect(effectChain, ref combatParameterIndex, returned, ref i, discardEffect);

                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // Tutor is the first of two effect types that look one step ahead for a shuffle of
                // the pile they put cards into.
                TutorEffect tutorEffect = effect as TutorEffect;
                if (tutorEffect != null)
                {
                    LocalizeTutorEffect(effectChain, ref combatParameterIndex, returned, ref i, tutorEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);

                    // Runs after the tutor slot and its terms are recorded. When the very next
                    // effect shuffles the tutor's destination pile, i is bumped past it. For a
                    // chain of a tutor into DrawPile followed by a DrawPile shuffle, the loop
                    // emits one slot, and the shuffle gets neither a slot nor its own defined
                    // terms. The bool result is discarded here.
                    SkipEffectIfShuffle(effectChain, ref i, tutorEffect.destinationPile);
                    continue;
                }

                

                // Only shuffles that were not swallowed by a preceding tutor or create-card effect
                // reach this branch. Each one gets its own slot naming the pile.
                ShufflePileEffect shuffleEffect = effect as ShufflePileEffect;
                if (shuffleEffect != null)
                {
                    LocalizeShuffleEffect(effectChain, ref combatParameterIndex, returned, ref i, shuffleEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                CreateCardEffect createCardEffect = effect as CreateCardEffect;
                if (createCardEffect != null)
                {
                    LocalizeCreateCardEffect(effectChain, ref combatParameterIndex, returned, ref i, createCardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    // Same pairing rule as for tutor effects: a following shuffle of the created
                    // card's destination pile is folded into this slot. A shuffle of a different
                    // pile stays in the chain and gets its own slot on the next iteration.
                    SkipEffectIfShuffle(effectChain, ref i, createCardEffect.destinationPile);
                    continue;
                }

                TransformEffect transformEffect = effect as TransformEffect;
                if (transformEffect != null)
                {
                    LocalizeTransformEffect(effectChain, ref combatParameterIndex, returned, ref i, transformEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ChangeThisCardPropertiesEffect changeThisCardPropertiesEffect = effect as ChangeThisCardPropertiesEffect;
                if (changeThisCardPropertiesEffect != null)
                {
                    // This is the only change-properties helper that also receives the source
                    // sigil, which it needs to decide whether reminder text applies.
                    LocalizeChangeThisCardPropertiesEffect(effectChain, ref combatParameterIndex, returned, ref i, changeThisCardPropertiesEffect, sourceSigil);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ChangeTargetedCardPropertiesEffect changeTargetedCardPropertiesEffect = effect as ChangeTargetedCardPropertiesEffect;
                if (changeTargetedCardPropertiesEffect != null)
                {
                    LocalizeChangeTargetedCardPropertiesEffect(effectChain, ref combatParameterIndex, returned, ref i, changeTargetedCardPropertiesEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }


                ChangeTargetedCardShapeEffect changeTargetedCardShapeEffect = effect as ChangeTargetedCardShapeEffect;
                if(changeTargetedCardShapeEffect != null)
                {
                    LocalizeChangeTargetedCardShapeEffect(effectChain, ref combatParameterIndex, returned, ref i, changeTargetedCardShapeEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                TileTypeAdjacentEffect tileTypeAdjacentEffect = effect as TileTypeAdjacentEffect;
                if (tileTypeAdjacentEffect != null)
                {
                    LocalizeTileTypeAdjacentEffect(effectChain, ref combatParameterIndex, returned, ref i, tileTypeAdjacentEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SigilTargetedRemoveEffect removeEffect = effect as SigilTargetedRemoveEffect;
                if (removeEffect != null)
                {
                    LocalizeTargetedRemoveEffect(effectChain, ref combatParameterIndex, returned, ref i, removeEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                RemoveAllSigilsWithKeywordEffect universalRemoveEffect = effect as RemoveAllSigilsWithKeywordEffect;
                if (universalRemoveEffect != null)
                {
                    LocalizeUniversalRemoveEffect(effectChain, ref combatParameterIndex, returned, ref i, universalRemoveEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SigilUniversalRemoveEffect universalAshRemoveEffect = effect as SigilUniversalRemoveEffect;
                if (universalAshRemoveEffect != null)
                {
                    LocalizeUniversalAshRemoveEffect(effectChain, ref combatParameterIndex, returned, ref i, universalAshRemoveEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                RepeatEffectsAdjacentEffect repeatAdjacentEffect = effect as RepeatEffectsAdjacentEffect;
                if (repeatAdjacentEffect != null)
                {
                    LocalizeRepeatAdjacentEffect(effectChain, ref combatParameterIndex, returned, ref i, repeatAdjacentEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }


                SigilSpreadEffect spreadEffect = effect as SigilSpreadEffect;
                if (spreadEffect != null)
                {
                    LocalizeSpreadEffect(effectChain, ref combatParameterIndex, returned, ref i, spreadEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                

                ConvertAttributesOnBoardEffect convertOnBoardEffect = effect as ConvertAttributesOnBoardEffect;
                if(convertOnBoardEffect != null)
                {
                    LocalizeConvertAttributesOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, convertOnBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                AddAttributesOnBoardEffect addOnBoardEffect = effect as AddAttributesOnBoardEffect;
                if (addOnBoardEffect != null)
                {
                    LocalizeAddAttributesOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, addOnBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                AddTargetedAttributeOnBoardEffect addTargetedAttributeOnBoardEffect = effect as AddTargetedAttributeOnBoardEffect;
                if (addTargetedAttributeOnBoardEffect != null)
                {
                    LocalizeAddTargetedAttributeOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, addTargetedAttributeOnBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SelfCardCloneEffect selfCardCloneEffect = effect as SelfCardCloneEffect;
                if(selfCardCloneEffect != null)
                {
                    LocalizeSelfCardCloneEffect(effectChain, ref combatParameterIndex, returned, ref i, selfCardCloneEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                BuffDamageWhileOnBoardEffect buffDamageWhileOnBoardEffect = effect as BuffDamageWhileOnBoardEffect;
                if (buffDamageWhileOnBoardEffect != null)
                {
                    LocalizeBuffDamageWhileOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, buffDamageWhileOnBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                BuffStatusWhileOnBoardEffect buffStatusWhileOnBoardEffect = effect as BuffStatusWhileOnBoardEffect;
                if (buffStatusWhileOnBoardEffect != null)
                {
                    LocalizeBuffStatusWhileOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, buffStatusWhileOnBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ReduceShieldWhileOnBoardEffect reduceShieldWhileOnBoardEffect = effect as ReduceShieldWhileOnBoardEffect;
                if (reduceShieldWhileOnBoardEffect != null)
                {
                    LocalizeReduceShieldWhileOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, reduceShieldWhileOnBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ChangeSigilOnBoardPropertiesEffect changeSigilPropertiesEffect = effect as ChangeSigilOnBoardPropertiesEffect;
                if (changeSigilPropertiesEffect != null)
                {
                    LocalizeChangeSigilPropertiesEffect(effectChain, ref combatParameterIndex, returned, ref i, changeSigilPropertiesEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                DiscardAllCardsThenDrawEffect discardAllCardsAndDrawEffect = effect as DiscardAllCardsThenDrawEffect;
                if (discardAllCardsAndDrawEffect != null)
                {
                    LocalizeDiscardAllCardsAndDrawEffect(effectChain, ref combatParameterIndex, returned, ref i, discardAllCardsAndDrawEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ApplyRunesEffect applyRunesEffect = effect as ApplyRunesEffect;
                if (applyRunesEffect != null)
                {
                    LocalizeApplyRunesEffect(effectChain, ref combatParameterIndex, returned, ref i, applyRunesEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                TargetedCardAddRunesEffect infuseRuneEffect = effect as TargetedCardAddRunesEffect;
                if (infuseRuneEffect != null)
                {
                    LocalizeCardAddRunesEffect(effectChain, ref combatParameterIndex, returned, ref i, infuseRuneEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                InfuseAllCardsWithNameEffect infuseAllWithNameEffect = effect as InfuseAllCardsWithNameEffect;
                if (infuseAllWithNameEffect != null)
                {
                    LocalizeInfuseAllCardsWithNameEffect(effectChain, ref combatParameterIndex, returned, ref i, infuseAllWithNameEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ActivateOnBoardTriggersEffect onBoardTriggersEffect = effect as ActivateOnBoardTriggersEffect;
                if (onBoardTriggersEffect != null)
                {
                    LocalizeActivateOnBoardTriggersEffect(effectChain, ref combatParameterIndex, returned, ref i, onBoardTriggersEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // Tested after ActivateOnBoardTriggersEffect as a separate branch. This one covers
                // an effect that wraps a single inner effect fired by a board event, and its text
                // depends on that inner effect's type.
                OnBoardTriggerEffect onBoardTriggerEffect = effect as OnBoardTriggerEffect;
                if (onBoardTriggerEffect != null)
                {
                    LocalizeOnBoardTriggerEffect(effectChain, ref combatParameterIndex, returned, ref i, onBoardTriggerEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                TutorThisCardOnEventEffect tutorOnEventEffect = effect as TutorThisCardOnEventEffect;
                if (tutorOnEventEffect != null)
                {
                    LocalizeTutorOnEventEffect(effectChain, ref combatParameterIndex, returned, ref i, tutorOnEventEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // The turn-end-in-hand helper advances the index by one only when it wraps player
                // damage; the card-creation form reads no parameters.
                TurnEndInHandTriggerEffect turnEndInHandTriggerEffect = effect as TurnEndInHandTriggerEffect;
                if (turnEndInHandTriggerEffect != null)
                {
                    LocalizeTurnEndInHandTriggerEffect(effectChain, ref combatParameterIndex, returned, ref i, turnEndInHandTriggerEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                DuplicateTriggersWhileOnBoardEffect duplicateTriggersEffect = effect as DuplicateTriggersWhileOnBoardEffect;
                if (duplicateTriggersEffect != null)
                {
                    LocalizeDuplicateOnBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, duplicateTriggersEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ChangeCardGroupPropertiesEffect changeCardGroupPropertiesEffect = effect as ChangeCardGroupPropertiesEffect;
                if (changeCardGroupPropertiesEffect != null)
                {
                    LocalizeChangeCardGroupPropertiesEffect(effectChain, ref combatParameterIndex, returned, ref i, changeCardGroupPropertiesEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ForceSigilExpireEffect forceExpireEffect = effect as ForceSigilExpireEffect;
                if (forceExpireEffect != null)
                {
                    LocalizeForceExpireEffect(effectChain, ref combatParameterIndex, returned, ref i, forceExpireEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }
                
                ActivateInPileTriggerEffect inPileTriggerEffect = effect as ActivateInPileTriggerEffect;
                if (inPileTriggerEffect != null)
                {
                    LocalizeActivateInPileTriggerEffect(effectChain, ref combatParameterIndex, returned, ref i, inPileTriggerEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                InfuseAllCardsWithRuneEffect infuseAllWithRuneEffect = effect as InfuseAllCardsWithRuneEffect;
                if(infuseAllWithRuneEffect != null)
                {
                    LocalizeInfuseAllWithRuneEffect(effectChain, ref combatParameterIndex, returned, ref i, infuseAllWithRuneEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                TargetedCardSwapRunesEffect swapRunesEffect = effect as TargetedCardSwapRunesEffect;
                if(swapRunesEffect != null)
                {
                    LocalizeSwapRunesEffect(effectChain, ref combatParameterIndex, returned, ref i, swapRunesEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                OnBoardReinfuseRunesEffect reinfuseRunesEffect = effect as OnBoardReinfuseRunesEffect;
                if (reinfuseRunesEffect != null)
                {
                    LocalizeReinfuseRunesOnBoard(effectChain, ref combatParameterIndex, returned, ref i, reinfuseRunesEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ExhaustCardAndSplitEffect splitEffect = effect as ExhaustCardAndSplitEffect;
                if(splitEffect != null)
                {
                    LocalizeSplitEffect(effectChain, ref combatParameterIndex, returned, ref i, splitEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // Shield damage reads one DamageInstance at the current index and then advances by
                // the effect's own parameter count.
                DamageFromShieldEffect shieldDamageEffect = effect as DamageFromShieldEffect;
                if(shieldDamageEffect != null)
                {
                    LocalizeShieldDamageEffect(effectChain, ref combatParameterIndex, returned, ref i, shieldDamageEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                RemoveAllSigilsWithRuneEffect removeSigilsWithRuneEffect = effect as RemoveAllSigilsWithRuneEffect;
                if (removeSigilsWithRuneEffect != null)
                {
                    LocalizeRemoveRuneSigilsEffect(effectChain, ref combatParameterIndex, returned, ref i, removeSigilsWithRuneEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SigilChipEffect sigilChipEffect = effect as SigilChipEffect;
                if (sigilChipEffect != null)
                {
                    LocalizeSigilChipEffect(effectChain, ref combatParameterIndex, returned, ref i, sigilChipEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                BuffBossDefenseWhileOnBoardEffect buffBossDefenseEffect = effect as BuffBossDefenseWhileOnBoardEffect;
                if (buffBossDefenseEffect != null)
                {
                    LocalizeBuffBossDefenseEffect(effectChain, ref combatParameterIndex, returned, ref i, buffBossDefenseEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SigilTargetedBurnEffect targetedBurnEffect = effect as SigilTargetedBurnEffect;
                if(targetedBurnEffect != null)
                {
                    LocalizeSigilTargetedBurnEffect(effectChain, ref combatParameterIndex, returned, ref i, targetedBurnEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                CreateRandomSigilEffect createRandomEffect = effect as CreateRandomSigilEffect;
                if (createRandomEffect != null)
                {
                    LocalizeCreateRandomEffect(effectChain, ref combatParameterIndex, returned, ref i, createRandomEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ConvertStatusWhileOnBoardEffect convertStatusEffect = effect as ConvertStatusWhileOnBoardEffect;
                if (convertStatusEffect != null)
                {
                    LocalizeConvertStatusEffect(effectChain, ref combatParameterIndex, returned, ref i, convertStatusEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                InfuseAllCardsWithShapeEffect infuseAllWithShapeEffect = effect as InfuseAllCardsWithShapeEffect;
                if (infuseAllWithShapeEffect != null)
                {
                    LocalizeInfuseAllCardsWithShapeEffect(effectChain, ref combatParameterIndex, returned, ref i, infuseAllWithShapeEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                RotateBoardEffect rotateBoardEffect = effect as RotateBoardEffect;
                if (rotateBoardEffect != null)
                {
                    LocalizeRotateBoardEffect(effectChain, ref combatParameterIndex, returned, ref i, rotateBoardEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                InstantKillEffect instantKillEffect = effect as InstantKillEffect;
                if (instantKillEffect != null)
                {
                    LocalizeInstantKillEffect(effectChain, ref combatParameterIndex, returned, ref i, instantKillEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SelfCardAddRunesEffect selfCardRuneEffect = effect as SelfCardAddRunesEffect;
                if (selfCardRuneEffect != null)
                {
                    LocalizeSelfAddCardRunesEffect(effectChain, ref combatParameterIndex, returned, ref i, selfCardRuneEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                GainDustEffect gainDustEffect = effect as GainDustEffect;
                if (gainDustEffect != null)
                {
                    LocalizeGainDustEffect(effectChain, ref combatParameterIndex, returned, ref i, gainDustEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                ActivateFromSetTriggerEffect triggerFromSetEffect = effect as ActivateFromSetTriggerEffect;
                if(triggerFromSetEffect != null)
                {
                    LocalizeTriggerFromSetEffect(effectChain, ref combatParameterIndex, returned, ref i, triggerFromSetEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                SigilExhaustEffect exhaustEffect = effect as SigilExhaustEffect;
                if (exhaustEffect != null)
                {
                    LocalizeExhaustEffect(effectChain, ref combatParameterIndex, returned, ref i, exhaustEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                TargetedCardSwapShapeEffect cardSwapShapeEffect = effect as TargetedCardSwapShapeEffect;
                if (cardSwapShapeEffect != null)
                {
                    LocalizeCardSwapShapeEffect(effectChain, ref combatParameterIndex, returned, ref i, cardSwapShapeEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                GrowSigilShapeSpiralEffect growSpiralEffect = effect as GrowSigilShapeSpiralEffect;
                if (growSpiralEffect != null)
                {
                    LocalizeGrowSpiralEffect(effectChain, ref combatParameterIndex, returned, ref i, growSpiralEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                RemoveSigilSpiralEffect removeSpiralEffect = effect as RemoveSigilSpiralEffect;
                if (removeSpiralEffect != null)
                {
                    LocalizeRemoveSpiralEffect(effectChain, ref combatParameterIndex, returned, ref i, removeSpiralEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                RemoveSigilsWithinRangeEffect removeWithinRangeEffect = effect as RemoveSigilsWithinRangeEffect;
                if (removeWithinRangeEffect != null)
                {
                    LocalizeRemoveInRangeEffect(effectChain, ref combatParameterIndex, returned, ref i, removeWithinRangeEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }
                
                SigilObliterateEffect obliterateEffect = effect as SigilObliterateEffect;
                if (obliterateEffect != null)
                {
                    // The obliterate helper reads none of its arguments except the output list, so
                    // what is passed in the chain and index positions has no effect on the text.
                    LocalizeObliterateEffect(effectChain, ref combatParameterIndex, returned, ref effectChain, obliterateEffect);
                    AddDefinedTerms(sourceSigil, returned, effect);
                    continue;
                }

                // Effects matching no branch produce no slot, and their defined terms are appended
                // to whatever slot the previous effect left last. If the first effect of the chain
                // is unmatched, the list is still empty and Count - 1 is -1, so the List indexer
                // throws ArgumentOutOfRangeException.
                AddDefinedTerms(sourceSigil, returned, effect);
            }

            // Runs once after all effects, so the trigger term lands at position 0 of every slot,
            // ahead of the effect-specific terms that AddDefinedTerms appended during the loop.
            AddEffectTypeDefinedTerms(sourceSigil, returned, effectType);

            return returned;
        }

        /// <summary>
        /// Emits one fixed slot for any obliterate effect. No property of the effect or the chain
        /// changes the text.
        /// </summary>
        private void LocalizeObliterateEffect(SigilEffectChain effectChain1, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref SigilEffectChain effectChain2, SigilObliterateEffect obliterateEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_Obliterate.ThisCard, SigilEffectType.None, 1));
        }

        /// <summary>
        /// The removed sigil's formatted name is the only template argument and fills {0}. The
        /// range itself is not passed to the template.
        /// </summary>
        private void LocalizeRemoveInRangeEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, RemoveSigilsWithinRangeEffect removeWithinRangeEffect)
        {
            string removedSigilName = RichTextHelpers.CardNameFormatter(removeWithinRangeEffect.sigilToRemove);
                
            outputSlots.Add(new ActionSlotData(string.Format(Segments_RemoveSigil_WithinRange.WithName, removedSigilName), SigilEffectType.None, 1));
        }

        /// <summary>
        /// Template arguments are positional: {0} is removalCount and {1} the formatted name, so
        /// translations of this template must keep those indices. The Multiple template is used
        /// even when removalCount is 1.
        /// </summary>
        private void LocalizeRemoveSpiralEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, RemoveSigilSpiralEffect removeSpiralEffect)
        {
            string removedSigilName = RichTextHelpers.CardNameFormatter(removeSpiralEffect.sigilToRemove);

            outputSlots.Add(new ActionSlotData(string.Format(Segments_RemoveSigil_WithName.Multiple, removeSpiralEffect.removalCount, removedSigilName), SigilEffectType.None, 1));
        }

        /// <summary>
        /// additionalTiles fills {0}. No singular variant is chosen here, so a count of 1 uses the
        /// same template.
        /// </summary>
        private void LocalizeGrowSpiralEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, GrowSigilShapeSpiralEffect growSpiralEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments_ChangeShape.SelfGrowSpiral, growSpiralEffect.additionalTiles), SigilEffectType.None, 1));

        }

        /// <summary>
        /// A fixed template for every TargetedCardSwapShapeEffect; none of its fields reach the
        /// text.
        /// </summary>
        private void LocalizeCardSwapShapeEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TargetedCardSwapShapeEffect cardSwapShapeEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_ShapeSwap_InHand.Two, SigilEffectType.None, 1));
        }

        /// <summary>
        /// Fixed text; the exhaust effect's own settings are not read.
        /// </summary>
        private void LocalizeExhaustEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SigilExhaustEffect exhaustEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_GeneratedEffect.Exhaust, SigilEffectType.None, 1));

        }
        /// <summary>
        /// Reads triggers[0] and triggers[1] unconditionally, so the effect must list at least two
        /// triggers or List indexing throws. A third or later trigger is never shown. Argument
        /// order: {0} is the archetype name from PlayerClass.NameOnlyFromArchetype, {1} and {2} are
        /// the two trigger labels built by SigilTriggerToString.
        /// </summary>
        private void LocalizeTriggerFromSetEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ActivateFromSetTriggerEffect triggerFromSetEffect)
        {
            string archetypeName = PlayerClass.NameOnlyFromArchetype(triggerFromSetEffect.sigilArchetype);
            outputSlots.Add(new ActionSlotData(string.Format(Segments_TriggerFromSetEffects_SingleCharacter_TwoEffects.ThreeCards, archetypeName, SigilTriggerToString(triggerFromSetEffect.triggers[0]), SigilTriggerToString(triggerFromSetEffect.triggers[1])), SigilEffectType.None, 1));
        }

        /// <summary>
        /// Fixed text regardless of the effect's settings.
        /// </summary>
        private void LocalizeUniversalAshRemoveEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SigilUniversalRemoveEffect universalAshRemoveEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments.RemoveAshSigils, SigilEffectType.None, 1));

        }
        /// <summary>
        /// Fixed text; no amount is read from the effect, so the template takes no arguments.
        /// </summary>
        private void LocalizeGainDustEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, GainDustEffect gainDustEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments.GainDustEffect, SigilEffectType.None, 1));
        }

        /// <summary>
        /// Only a single Damage rune has a localized template. Any other tile type, or a count
        /// other than 1 such as two Damage runes, emits the fixed literal string in place of a
        /// localized term.
        /// </summary>
        private void LocalizeSelfAddCardRunesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SelfCardAddRunesEffect selfCardRuneEffect)
        {
            if(selfCardRuneEffect.addedTileType == Tile.TileTypes.Damage && selfCardRuneEffect.addedTileCount == 1)
            {
                outputSlots.Add(new ActionSlotData( Segments_InfuseThisCardWithRune_Attack.Single, SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData("LocalizeSelfAddCardRunesEffect: NOT LOC", SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// One fixed template. The NonBoss variant is the only one selected here, whatever the
        /// effect's fields hold.
        /// </summary>
        private void LocalizeInstantKillEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, InstantKillEffect instantKillEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_InstantKill.NonBoss, SigilEffectType.None, 1));
        }

        /// <summary>
        /// Always uses the clockwise template; the effect's fields are not read.
        /// </summary>
        private void LocalizeRotateBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, RotateBoardEffect rotateBoardEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_SpinMoon.Clockwise,  SigilEffectType.None, 1));
        }

        /// <summary>
        /// Only attributesToAdd[0] is shown, so the list must be non-empty, and later entries are
        /// ignored. A fresh SpecialAttribute carrying that entry's type and stacks is localized.
        /// useThisShape picks the template that refers to the card's own shape and takes the
        /// attribute as {0}. Otherwise tileCount is {0} and the attribute text {1}.
        /// </summary>
        private void LocalizeInfuseAllCardsWithShapeEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, InfuseAllCardsWithShapeEffect infuseAllWithShapeEffect)
        {
            if(infuseAllWithShapeEffect.useThisShape)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.AllWithThisSize, new SpecialAttribute() { type = infuseAllWithShapeEffect.attributesToAdd[0].type, stacks = infuseAllWithShapeEffect.attributesToAdd[0].stacks }.GetLocalization()), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_AllWithSize.Single, infuseAllWithShapeEffect.tileCount, new SpecialAttribute() { type = infuseAllWithShapeEffect.attributesToAdd[0].type, stacks = infuseAllWithShapeEffect.attributesToAdd[0].stacks }.GetLocalization()), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Each status is wrapped in a new StatusEffect with only its type set before formatting.
        /// {0} is the status converted from and {1} the status converted to.
        /// </summary>
        private void LocalizeConvertStatusEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ConvertStatusWhileOnBoardEffect convertStatusEffect)
        {
            string beforeStatus = RichTextHelpers.StatusEffectFormatter(new StatusEffect() { type = convertStatusEffect.ConvertFrom });
            string afterStatus = RichTextHelpers.StatusEffectFormatter(new StatusEffect() { type = convertStatusEffect.ConvertTo });

            outputSlots.Add(new ActionSlotData(string.Format(Segments.ConvertStatusWhileOnBoard, beforeStatus, afterStatus), SigilEffectType.None, 1));
        } 

        /// <summary>
        /// Branches are tried in order. The first needs the multiclass-rare flag and more than one
        /// copy; with the flag set and quantity 1 it falls to the next test. The second needs
        /// exactly one attribute, a hand destination and quantity 1. There `?.Count == 1` is false
        /// for a null list, so a null attributesToLocalize skips that branch without throwing.
        /// Anything else yields the fixed literal slot.
        /// </summary>
        private void LocalizeCreateRandomEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, CreateRandomSigilEffect createRandomEffect)
        {
            if(createRandomEffect.getRandomMulticlassRareInstead && createRandomEffect.quantity > 1)
            {
                // {0} is the quantity and {1} the destination pile's defined-term title, wrapped
                // by parameterFormatting.
                outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardRandom_Rare.ManyToPile, createRandomEffect.quantity, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(createRandomEffect.destinationPile).GetTitle())), SigilEffectType.None, 1));
            }
            else if(createRandomEffect.attributesToLocalize?.Count == 1 && createRandomEffect.destinationPile == CombatPileType.InHand && createRandomEffect.quantity == 1)
            {
                // Only the first attribute's type is named, localized through
                // GetLocalization(false) on a SpecialAttribute built from the type alone.
                outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardRandom_WithKeyword_CommonOrUncommon.Single, new SpecialAttribute() { type = createRandomEffect.attributesToLocalize[0] }.GetLocalization(false)), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData("LOC ERROR: LocalizeCreateRandomEffect", SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// canBurnHostile picks between the template for any target and the one limited to
        /// non-hostile sigils. No count or other field is shown.
        /// </summary>
        private void LocalizeSigilTargetedBurnEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SigilTargetedBurnEffect targetedBurnEffect)
        {
            if (targetedBurnEffect.canBurnHostile)
            {
                outputSlots.Add(new ActionSlotData(Segments_Burn_TargetedSingle.Any, SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(Segments_Burn_TargetedSingle.NonHostile, SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// precentDefenseBoost is passed as {0} with no conversion, so whatever formatting the
        /// number needs comes from the template.
        /// </summary>
        private void LocalizeBuffBossDefenseEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, BuffBossDefenseWhileOnBoardEffect buffBossDefenseEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments.ReduceBossDamageWhileOnBoard, buffBossDefenseEffect.precentDefenseBoost), SigilEffectType.None, 1));
        }

        /// <summary>
        /// Picks a template by target, then by whether exactly one tile is removed. Example: Self
        /// with tilesToRemove 3 gives the Self Multiple template with {0} = 3; with 1 it gives the
        /// Self Single template, which takes no arguments.
        /// </summary>
        private void LocalizeSigilChipEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SigilChipEffect sigilChipEffect)
        {
            switch(sigilChipEffect.target)
            {
                case SigilChipEffect.ChipTarget.Self:
                    if(sigilChipEffect.tilesToRemove == 1)
                    {
                        outputSlots.Add(new ActionSlotData(Segments_Diminish_Self.Single, SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Diminish_Self.Multiple, sigilChipEffect.tilesToRemove), SigilEffectType.None, 1));
                    }
                    break;
                case SigilChipEffect.ChipTarget.SingleTarget:
                    if (sigilChipEffect.tilesToRemove == 1)
                    {
                        outputSlots.Add(new ActionSlotData(Segments_Diminish_Other.Single, SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Diminish_Other.Multiple, sigilChipEffect.tilesToRemove), SigilEffectType.None, 1));
                    }
                    break;
                case SigilChipEffect.ChipTarget.Universal:
                    // For Universal, a list of excluded attributes takes priority. Only its first
                    // attribute is named, and tilesToRemove is not shown, even when it is greater
                    // than 1.
                    if(!sigilChipEffect.mustNotHaveTheseAttributes.IsNullOrEmpty())
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Diminish_All_WithoutKeyword.Single, new SpecialAttribute() { type = sigilChipEffect.mustNotHaveTheseAttributes[0] }.GetLocalization(false)), SigilEffectType.None, 1));
                    }
                    else
                    {
                        if (sigilChipEffect.tilesToRemove == 1)
                        {
                            outputSlots.Add(new ActionSlotData(Segments_Diminish_All.Single, SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_Diminish_All.Multiple, sigilChipEffect.tilesToRemove), SigilEffectType.None, 1));
                        }
                    }

                    break;
                // ChipTarget values other than the three handled add no slot, so the chip's
                // defined terms attach to the previous slot.
                default:
                    break;

            }
        }

        /// <summary>
        /// Both per-rune infusion flags must be set for the infusing template. With only one set,
        /// the generic text is used and neither attribute is named. {0} is the attribute gained per
        /// removed attack rune and {1} the one per removed shield rune.
        /// </summary>
        private void LocalizeRemoveRuneSigilsEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, RemoveAllSigilsWithRuneEffect removeSigilsWithRuneEffect)
        {
            if(removeSigilsWithRuneEffect.infuseSelfWithAttributePerRemovedAttackRune && removeSigilsWithRuneEffect.infuseSelfWithAttributePerRemovedShieldRune)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_UniversalClearBoardSigil_WithRune.InfuseKeyword, removeSigilsWithRuneEffect.attributeToInfusePerAttack.GetLocalization(), removeSigilsWithRuneEffect.attributeToInfusePerShield.GetLocalization()), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(Segments_UniversalClearBoardSigil.WithRune, SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Reads one block starting at the current index, whose first entry must be a
        /// DamageInstance in both lists. The damage text is wrapped twice, first in the
        /// SmartValueResult damage subsegment and then by SmartTextResultFormatter, before it fills
        /// the Universal template's {0}.
        /// </summary>
        private void LocalizeShieldDamageEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DamageFromShieldEffect shieldDamageEffect)
        {
            string dmg = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_ShieldAmount.Universal, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmg))), SigilEffectType.None, 1));
            // Checked against the same entry before the index moves on, so any notice describes
            // this effect's damage.
            LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
            // Advances by the effect's own parameter count rather than by 1, keeping later effects
            // aligned even if this effect owns more than the single entry read here.
            combatParameterIndex += shieldDamageEffect.GetCombatParameters().Count;
        }

        /// <summary>
        /// Fixed text; no field of the split effect is read.
        /// </summary>
        private void LocalizeSplitEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ExhaustCardAndSplitEffect splitEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_ExileCard_Single.MakeSplitCopies, SigilEffectType.None, 1));
        }

        /// <summary>
        /// Fixed text for every reinfuse effect.
        /// </summary>
        private void LocalizeReinfuseRunesOnBoard(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, OnBoardReinfuseRunesEffect reinfuseRunesEffect)
        {
            outputSlots.Add(new ActionSlotData(Segments_OnBoardTrigger.ReinfuseExhaustedRunes, SigilEffectType.None, 1));
        }

        /// <summary>
        /// Only the self-targeting form has a template. A swap aimed at another card yields the
        /// fixed literal slot.
        /// </summary>
        private void LocalizeSwapRunesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TargetedCardSwapRunesEffect swapRunesEffect)
        {
            if(swapRunesEffect.targetSelf)
            {
                outputSlots.Add(new ActionSlotData(Segments_SwapRunes.Self, SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData("<LOC ERROR - LocalizeSwapRunesEffect>", SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Produces a slot only when the effect requires exactly one rune, adds exactly one
        /// attribute and removes none, and that rune is Shield or Damage. Every other configuration
        /// returns without a slot, so its defined terms attach to the previous effect's slot. The
        /// Count reads on all three lists run without null checks.
        /// </summary>
        private void LocalizeInfuseAllWithRuneEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, InfuseAllCardsWithRuneEffect infuseAllWithRuneEffect)
        {
            if (infuseAllWithRuneEffect.mustHaveTheseRunes.Count == 1 && infuseAllWithRuneEffect.attributesToAdd.Count == 1 && infuseAllWithRuneEffect.attributesToRemove.Count == 0)
            {
                // The single required rune chooses the template, and
                // attributesToAdd[0].GetLocalization() fills {0} in both; returning from each case
                // ends the method right after the slot is added.
                switch (infuseAllWithRuneEffect.mustHaveTheseRunes[0])
                {
                    case Tile.TileTypes.Shield:
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_AllWithRune.Shield, infuseAllWithRuneEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                        return;
                    case Tile.TileTypes.Damage:
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_AllWithRune.Attack, infuseAllWithRuneEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                        return;
                }
                
            }
        }

        /// <summary>
        /// Only Shield and Damage tile types produce text; other tile types add no slot. Within
        /// each, a count of exactly 1 selects the fixed Single template, and any other count, 0
        /// included, fills {0} of Multiple.
        /// </summary>
        private void LocalizeCardAddRunesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TargetedCardAddRunesEffect infuseRuneEffect)
        {
            switch(infuseRuneEffect.addedTileType)
            {
                case Tile.TileTypes.Shield:
                    {
                        if (infuseRuneEffect.addedTileCount == 1)
                        {
                            outputSlots.Add(new ActionSlotData(Segments_InfuseCardInHandWithRune_Shield.Single, SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_InfuseCardInHandWithRune_Shield.Multiple, infuseRuneEffect.addedTileCount), SigilEffectType.None, 1));
                        }
                        break;
                    }
                case Tile.TileTypes.Damage:
                    {
                        if (infuseRuneEffect.addedTileCount == 1)
                        {
                            outputSlots.Add(new ActionSlotData(Segments_InfuseCardInHandWithRune_Attack.Single, SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_InfuseCardInHandWithRune_Attack.Multiple, infuseRuneEffect.addedTileCount), SigilEffectType.None, 1));
                        }
                        break;
                    }

            }
        }

        /// <summary>
        /// The keyword is wrapped in a SpecialAttribute with only its type set and localized with
        /// GetLocalization(false). Code throughout this class uses that same call pattern to name a
        /// keyword from a bare attribute type.
        /// </summary>
        private static void LocalizeUniversalRemoveEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, RemoveAllSigilsWithKeywordEffect removeEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments_UniversalClearBoardSigil.WithKeyword, new SpecialAttribute() { type = removeEffect.keyword }.GetLocalization(false)), SigilEffectType.None, 1));
        }

        /// <summary>
        /// Conditions are checked in a fixed priority: a size condition wins over an attribute
        /// condition. Only requiredAttributes[0] is named, so with both flags set the attribute
        /// requirement never appears in the text. Example: a size condition with sigilSize 4 gives
        /// the GreaterThanSize template with {0} = 4.
        /// </summary>
        private static void LocalizeForceExpireEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ForceSigilExpireEffect forceExpireEffect)
        {
            if(forceExpireEffect.sigilGreaterThanOrEqualSizeCondition)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_SelfClearBoardSigil.GreaterThanSize, forceExpireEffect.sigilSize), SigilEffectType.None, 1));
            }
            else if(forceExpireEffect.sigilHasAttributesCondition)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_SelfClearBoardSigil.WithSingleKeyword, new SpecialAttribute() { type = forceExpireEffect.requiredAttributes[0] }.GetLocalization(false)), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(Segments_SelfClearBoardSigil.Unconditional, SigilEffectType.None, 1));

            }
        }

        /// <summary>
        /// Appends to the term list of the last slot only. It needs at least one slot in the list,
        /// and that slot's termList must already exist, since AddRange is called on it directly.
        /// </summary>
        private void AddDefinedTerms(SigilDefinition sourceSigil, List<ActionSlotData> outputSlots, SigilEffect effect)
        {
            outputSlots[outputSlots.Count - 1].termList.AddRange(effect.GetDefinedTerms(sourceSigil));
        }

        /// <summary>
        /// Inserts at index 0 of each slot's term list, so the trigger term comes first, ahead of
        /// anything AddDefinedTerms added. With an empty slot list the loops do nothing. InPile and
        /// any type not listed add no term.
        /// </summary>
        private void AddEffectTypeDefinedTerms(SigilDefinition sourceSigil, List<ActionSlotData> outputSlots, SigilEffectType effectType)
        {
            switch (effectType)
            {
                case SigilEffectType.OnAdjacency:
                    // Ghost sigils get the Overlap term instead of Adjacent for adjacency
                    // triggers. The choice comes from the source sigil's attributes, not from any
                    // effect in the chain.
                    if(sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost))
                    {
                        for(int i = 0; i < outputSlots.Count; i++)
                        {
                            outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.Overlap));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < outputSlots.Count; i++)
                        {
                            outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.Adjacent));
                        }
                    }
                    break;
                // Each remaining case inserts one term of its own kind in the same front position;
                // the mapping is one effect type to one term.
                case SigilEffectType.TurnStart:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.TurnStart));
                    }
                    break;
                case SigilEffectType.TurnEnd:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.TurnEnd));
                    }
                    break;
                case SigilEffectType.OnBoard:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.OnBoard));
                    }
                    break;
                case SigilEffectType.OnSpread:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.OnSpread));
                    }
                    break;
                case SigilEffectType.OnExpire:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.OnExpire));
                    }
                    break;
                case SigilEffectType.Ashen:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.AshenTrigger));
                    }
                    break;
                case SigilEffectType.BoardFill:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.BoardFillTrigger));
                    }
                    break;
                case SigilEffectType.PlayerTakeDamage:
                    for (int i = 0; i < outputSlots.Count; i++)
                    {
                        outputSlots[i].termList.Insert(0, new DefinedTerm(DefinedTerm.Term.PlayerTakeDamage));
                    }
                    break;
                case SigilEffectType.InPile:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Looks one effect ahead. It moves curEffectIndex forward by exactly one only when a next
        /// effect exists, is a ShufflePileEffect, and shuffles targetPile; otherwise the index is
        /// untouched and false is returned. Example: at index 2 of a five-effect chain with a
        /// DrawPile shuffle at index 3 and targetPile DrawPile, the index becomes 3 and the result
        /// is true.
        /// </summary>
        private static bool SkipEffectIfShuffle(SigilEffectChain effectChain, ref int curEffectIndex, CombatPileType targetPile)
        {
            // The bounds check keeps the look-ahead from indexing past the end when the current
            // effect is last in the chain.
            if(effectChain.effects.Count > curEffectIndex+1)
            {
                ShufflePileEffect nextShuffleEffect = effectChain.effects[curEffectIndex + 1] as ShufflePileEffect;
                if (nextShuffleEffect != null)
                {
                    if (nextShuffleEffect.pileToShuffle == targetPile)
                    {
                        curEffectIndex++;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Three outcomes. Requiring the attribute to be present already uses RequireMatch, with
        /// the bare keyword name as {0} and the full attribute text as {1}. Otherwise a turn-start
        /// requirement picks the trigger-type templates. With neither, a single template takes the
        /// attribute text as {0}.
        /// </summary>
        private void LocalizeAddAttributesOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, AddAttributesOnBoardEffect addOnBoardEffect)
        {
            if(!addOnBoardEffect.mustHaveThisAttributeAlready)
            {
                // For the trigger-type templates, {0} is the turn-start trigger label from
                // SigilTriggerToString and {1} the attribute text. affectsSelf picks the All
                // template; otherwise Other is used.
                if (addOnBoardEffect.mustHaveTurnStartEffect)
                {
                    if(addOnBoardEffect.affectsSelf)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_AddAttributesOnBoard_RequireTriggerType.All, SigilTriggerToString(SigilTriggerType.OnTurnStart), addOnBoardEffect.attributeToAdd.GetLocalization()), SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_AddAttributesOnBoard_RequireTriggerType.Other, SigilTriggerToString(SigilTriggerType.OnTurnStart), addOnBoardEffect.attributeToAdd.GetLocalization()), SigilEffectType.None, 1));
                    }
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddAttributesOnBoard.NoRestriction, addOnBoardEffect.attributeToAdd.GetLocalization()), SigilEffectType.None, 1));
                }
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_AddAttributesOnBoard.RequireMatch, new SpecialAttribute() { type = addOnBoardEffect.attributeToAdd.type }.GetLocalization(false), addOnBoardEffect.attributeToAdd.GetLocalization()), SigilEffectType.None, 2));
            }
        }

        /// <summary>
        /// RequireMatch receives three arguments: the keyword name as {0}, its stack count as {1},
        /// and the keyword name again as {2}. Both names come from GetLocalization(false) on the
        /// same attribute.
        /// </summary>
        private void LocalizeAddTargetedAttributeOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, AddTargetedAttributeOnBoardEffect addTargetedAttributeOnBoardEffect)
        {
            if (addTargetedAttributeOnBoardEffect.mustHaveAttributeAlready)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_AddAttributesOnBoard_Targeted.RequireMatch,
                    addTargetedAttributeOnBoardEffect.attributeToAdd.GetLocalization(false),
                    addTargetedAttributeOnBoardEffect.attributeToAdd.stacks,
                    addTargetedAttributeOnBoardEffect.attributeToAdd.GetLocalization(false)), SigilEffectType.None, 2));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_AddAttributesOnBoard_Targeted.NoRestriction,
                    addTargetedAttributeOnBoardEffect.attributeToAdd.GetLocalization()), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Removal is checked before addition, and each needs exactly one entry. An effect that
        /// both removes one attribute and adds one is described only by its removal. Null lists
        /// skip their branch, and any other shape falls back to a literal slot.
        /// </summary>
        private void LocalizeChangeSigilPropertiesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ChangeSigilOnBoardPropertiesEffect changeSigilPropertiesEffect)
        {
            if(changeSigilPropertiesEffect.attributesToRemove != null && changeSigilPropertiesEffect.attributesToRemove.Count == 1)
            {
                // targetsSelf is tested with opposite polarity in the two branches, but each maps
                // self to the Self template and otherwise to the targeted one.
                if (!changeSigilPropertiesEffect.targetsSelf)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_RemoveAttributesOnBoard_Targeted.NoRestriction, new SpecialAttribute() { type = changeSigilPropertiesEffect.attributesToRemove[0] }.GetLocalization(false)), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_RemoveAttributesOnBoard_Self.NoRestriction, new SpecialAttribute() { type = changeSigilPropertiesEffect.attributesToRemove[0] }.GetLocalization(false)), SigilEffectType.None, 1));
                }
            }
            else if(changeSigilPropertiesEffect.attributesToAdd != null && changeSigilPropertiesEffect.attributesToAdd.Count == 1)
            {
                if (changeSigilPropertiesEffect.targetsSelf)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.Self, changeSigilPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.TargetedSingle, changeSigilPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                }
            }
            else
            {
                outputSlots.Add(new ActionSlotData("ERROR: LocalizeChangeSigilPropertiesEffect", SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// The target sigil's formatted name is the only argument, {0}.
        /// </summary>
        private void LocalizeTransformEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TransformEffect transformEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments.TransformCard, RichTextHelpers.CardNameFormatter(transformEffect.toTransformSigil)), SigilEffectType.None, 1));
        }

        /// <summary>
        /// {0} is the bare keyword name of the attribute converted from, and {1} the full text of
        /// the attribute it becomes.
        /// </summary>
        private void LocalizeConvertAttributesOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ConvertAttributesOnBoardEffect convertOnBoardEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments_ConvertAttributesOnBoard.Universal, new SpecialAttribute() { type = convertOnBoardEffect.attributeBeforeConversion }.GetLocalization(false), convertOnBoardEffect.attributeAfterConversion.GetLocalization()), SigilEffectType.None, 2));
        }

        /// <summary>
        /// Only the plain bonus-damage case is localized. Any extra hits or an effect on enemy
        /// damage yields the literal slot; otherwise bonusDamage fills {0} as stored.
        /// </summary>
        private void LocalizeBuffDamageWhileOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, BuffDamageWhileOnBoardEffect buffDamageWhileOnBoardEffect)
        {
            if(buffDamageWhileOnBoardEffect.bonusHits != 0 || buffDamageWhileOnBoardEffect.affectEnemyDamage)
            {
                outputSlots.Add(new ActionSlotData("NEEDS LOC", SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments.BuffDamageWhileOnBoard, buffDamageWhileOnBoardEffect.bonusDamage), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// bonusStatus goes into {0} through string.Format, so the text shows its string
        /// conversion.
        /// </summary>
        private void LocalizeBuffStatusWhileOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, BuffStatusWhileOnBoardEffect buffStatusWhileOnBoardEffect)
        {
            outputSlots.Add(new ActionSlotData( string.Format(Segments.BuffStatusWhileOnBoard, buffStatusWhileOnBoardEffect.bonusStatus), SigilEffectType.None, 1));
        }

        /// <summary>
        /// reducedShield fills {0} as stored.
        /// </summary>
        private void LocalizeReduceShieldWhileOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ReduceShieldWhileOnBoardEffect reduceShieldWhileOnBoardEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments.ReduceShieldWhileOnBoard, reduceShieldWhileOnBoardEffect.reducedShield), SigilEffectType.None, 1));
        }

        /// <summary>
        /// A hand destination and other piles use separate templates, and each splits on copyCount
        /// being exactly 1. Example: copyCount 3 to DiscardPile gives the pile Many template with
        /// {0} = 3 and {1} the pile title.
        /// </summary>
        private void LocalizeSelfCardCloneEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SelfCardCloneEffect selfCardCloneEffect)
        {
            if(selfCardCloneEffect.destinationPile == CombatPileType.InHand)
            {
                if(selfCardCloneEffect.copyCount == 1)
                {
                    // string.Format with no arguments still parses the template, so the Single
                    // template must contain no placeholders or a FormatException is thrown.
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardSelfCloneHand.Single), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardSelfCloneHand.Many, selfCardCloneEffect.copyCount), SigilEffectType.None, 1));
                }
            }
            else
            {
                if(selfCardCloneEffect.copyCount == 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardSelfClonePile.Single, Helpers.CombatPileTypeToDefinedTerm(selfCardCloneEffect.destinationPile).GetTitle()), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardSelfClonePile.Many, selfCardCloneEffect.copyCount, Helpers.CombatPileTypeToDefinedTerm(selfCardCloneEffect.destinationPile).GetTitle()), SigilEffectType.None, 1));
                }
            }
        }

        /// <summary>
        /// Three families of text: targeted spreads, spreads onto a named sigil, and the sigil
        /// spreading itself. Targeted single spreads that activate rune effects name only
        /// triggersToActivate[0].
        /// </summary>
        private void LocalizeSpreadEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SigilSpreadEffect spreadEffect)
        {
            if(spreadEffect.isTargeted)
            {
                if(spreadEffect.spreadAmount == 1)
                {
                    if (spreadEffect.activateRuneEffects && spreadEffect.triggersToActivate != null && spreadEffect.triggersToActivate.Count > 0)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading_BoardTargetedSingle.ActivateEffects,
                            SigilTriggerToString(spreadEffect.triggersToActivate[0])), SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(Segments_Spreading.BoardTargetedSingle, SigilEffectType.None, 2));
                    }
                }
                else if (spreadEffect.spreadAmount != 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading.BoardTargetedMany, spreadEffect.spreadAmount), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData("LOC ERROR", SigilEffectType.None, 1));
                }
            }
            else
            {
                // A non-null definition from spreadTarget selects the named-target templates,
                // where {0} is the formatted name and, in the many form, {1} is spreadAmount.
                if(spreadEffect.spreadTarget.GetSigilDefinition() != null)
                {
                    if (spreadEffect.spreadAmount == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading.TargetedSingle, RichTextHelpers.CardNameFormatter(spreadEffect.spreadTarget)), SigilEffectType.None, 2));
                    }
                    else if (spreadEffect.spreadAmount != 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading.TargetedMany, RichTextHelpers.CardNameFormatter(spreadEffect.spreadTarget), spreadEffect.spreadAmount), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData("LOC ERROR", SigilEffectType.None, 1));
                    }
                }
                else //spreading self
                {
                    // For self spreads spreadMax wins over spreadAmount. With an amount of 1,
                    // removeIfCertainSize switches to the template that also shows the removal
                    // size as {0}. Example: spreadAmount 2 with spreadMax false gives
                    // SelfSpreadMany with {0} = 2.
                    if(spreadEffect.spreadMax)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading.SelfSpreadMax), SigilEffectType.None, 2));
                    }
                    else if(spreadEffect.spreadAmount == 1)
                    {
                        if(spreadEffect.removeIfCertainSize)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading_SelfSpreadSingle.ThenRemoveIfSize, spreadEffect.removeSize), SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading.SelfSpreadSingle), SigilEffectType.None, 1));
                        }
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_Spreading.SelfSpreadMany, spreadEffect.spreadAmount), SigilEffectType.None, 1));
                    }
                }
            }
        }

        /// <summary>
        /// The trigger label is always OnPlayed, whatever the adjacent sigils' triggers.
        /// mustBeSmall is only honored for repeatCount 1. For other counts the Multiple template
        /// gets the label as {0} and the count as {1}.
        /// </summary>
        private void LocalizeRepeatAdjacentEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, RepeatEffectsAdjacentEffect repeatAdjacentEffect)
        {
            if(repeatAdjacentEffect.repeatCount == 1)
            {
                if(repeatAdjacentEffect.mustBeSmall)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_RepeatEffectsAdjacent_Single.Small, SigilTriggerToString(SigilTriggerType.OnPlayed)), SigilEffectType.None, 1));

                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_RepeatEffectsAdjacent.Single, SigilTriggerToString(SigilTriggerType.OnPlayed)), SigilEffectType.None, 1));
                }
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_RepeatEffectsAdjacent.Multiple, SigilTriggerToString(SigilTriggerType.OnPlayed), repeatAdjacentEffect.repeatCount), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// One required attribute takes priority, and the attribute's full localization fills {0};
        /// the hostile flag and removeCount are ignored in that case. Otherwise hostility picks the
        /// template pair, and removeCount 1 versus any other value picks Single versus Many. A null
        /// mustHaveAttributes is handled by `?.Count`.
        /// </summary>
        private void LocalizeTargetedRemoveEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, SigilTargetedRemoveEffect removeEffect)
        {
            if(removeEffect.mustHaveAttributes?.Count == 1)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_TargetedClearBoardSigil.SingleWithKeyword, new SpecialAttribute() { type = removeEffect.mustHaveAttributes[0] }.GetLocalization()), SigilEffectType.None, 1));
            }
            else
            {
                if (removeEffect.canRemoveHostileSigils)
                {
                    if (removeEffect.removeCount == 1)
                    {
                        outputSlots.Add(new ActionSlotData(Segments_TargetedClearBoardSigil.Single, SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_TargetedClearBoardSigil.Many, removeEffect.removeCount), SigilEffectType.None, 1));
                    }
                }
                else
                {
                    if (removeEffect.removeCount == 1)
                    {
                        outputSlots.Add(new ActionSlotData(Segments_TargetedClearBoardSigil.SingleNonHostile, SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_TargetedClearBoardSigil.ManyNonHostile, removeEffect.removeCount), SigilEffectType.None, 1));
                    }
                }
            }
        }

        /// <summary>
        /// With a Shield requirement, only the Damage override has text and any other override adds
        /// no slot. Without it, Default, Shield and Damage overrides each have a template, and any
        /// other tile type adds nothing.
        /// </summary>
        private static void LocalizeTileTypeAdjacentEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TileTypeAdjacentEffect tileTypeAdjacentEffect)
        {
            if(tileTypeAdjacentEffect.requiredTileType == Tile.TileTypes.Shield)
            {
                if(tileTypeAdjacentEffect.overrideTileType == Tile.TileTypes.Damage)
                {
                    // {0} is the shield term name and {1} the damage tile term name, both wrapped
                    // by parameterFormatting.
                    outputSlots.Add(new ActionSlotData(string.Format(Segments.ReplaceAllTiles_ShieldToAttack, RichTextHelpers.parameterFormatting.ApplyToString((ScriptLocalization.DefinedTerm_Shield.Name)), RichTextHelpers.parameterFormatting.ApplyToString(ScriptLocalization.DefinedTerm_DamageTile.Name)), SigilEffectType.None, 1));
                }
            }
            else
            {
                switch (tileTypeAdjacentEffect.overrideTileType)
                {
                    case Tile.TileTypes.Default:
                        outputSlots.Add(new ActionSlotData(string.Format(Segments.ReplaceAllTilesWithDefault), SigilEffectType.None, 1));
                        break;
                    case Tile.TileTypes.Shield:
                        outputSlots.Add(new ActionSlotData(string.Format(Segments.ReplaceAllTiles, RichTextHelpers.parameterFormatting.ApplyToString((ScriptLocalization.DefinedTerm_Shield.Name))), SigilEffectType.None, 1));
                        break;
                    case Tile.TileTypes.Damage:
                         outputSlots.Add(new ActionSlotData(string.Format(Segments.ReplaceAllTiles, RichTextHelpers.parameterFormatting.ApplyToString(ScriptLocalization.DefinedTerm_DamageTile.Name)), SigilEffectType.None, 1));
                        break;
                    default:
                        break;
                }
            }
            
        }


        /// <summary>
        /// The source and destination from GetShapeSource() and GetShapeDestination() are compared
        /// pair by pair. Only self, board or hand copied onto a hand card are described, and any
        /// other pair adds no slot. These templates are formatted with no arguments, so they must
        /// contain no placeholders.
        /// </summary>
        private static void LocalizeChangeTargetedCardShapeEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ChangeTargetedCardShapeEffect changeTargetedCardShapeEffect)
        {
            if(changeTargetedCardShapeEffect.GetShapeSource() == ChangeTargetedCardShapeEffect.ChangeTarget.Self && changeTargetedCardShapeEffect.GetShapeDestination() == ChangeTargetedCardShapeEffect.ChangeTarget.Hand)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_ChangeShape.SelfToHand), SigilEffectType.None, 2));
            }
            else if(changeTargetedCardShapeEffect.GetShapeSource() == ChangeTargetedCardShapeEffect.ChangeTarget.Board && changeTargetedCardShapeEffect.GetShapeDestination() == ChangeTargetedCardShapeEffect.ChangeTarget.Hand)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_ChangeShape.BoardToHand), SigilEffectType.None, 2));
            }
            else if (changeTargetedCardShapeEffect.GetShapeSource() == ChangeTargetedCardShapeEffect.ChangeTarget.Hand && changeTargetedCardShapeEffect.GetShapeDestination() == ChangeTargetedCardShapeEffect.ChangeTarget.Hand)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_ChangeShape.HandToHand), SigilEffectType.None, 2));
            }
        }

        /// <summary>
        /// infuseThisCardsAttributes wins over any attributesToAdd. Only lists of exactly one or
        /// two entries have text; null, empty or longer lists add nothing.
        /// </summary>
        private static void LocalizeChangeTargetedCardPropertiesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ChangeTargetedCardPropertiesEffect changeTargetedCardPropertiesEffect)
        {

            if (changeTargetedCardPropertiesEffect.infuseThisCardsAttributes)
            {
                outputSlots.Add(new ActionSlotData(Segments_GainAttribute_Hand.AllOnThisCard, SigilEffectType.None, 1));
            }
            else if (changeTargetedCardPropertiesEffect.attributesToAdd != null && changeTargetedCardPropertiesEffect.attributesToAdd.Count == 1)
            {
                if (changeTargetedCardPropertiesEffect.discardAfterward)
                {
                    // A discard destination other than DiscardPile adds an extra literal slot
                    // before the real one. The effect then yields two slots, and its defined terms
                    // go only to the second.
                    if(changeTargetedCardPropertiesEffect.discardDestination != CombatPileType.DiscardPile)
                    {
                        outputSlots.Add(new ActionSlotData("ChangeTargetedCardPropertiesEffect: Unlocalized discard destination", SigilEffectType.None, 1));
                    }
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_Hand.ThenDiscard, changeTargetedCardPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.Hand, changeTargetedCardPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                }

            }
            else if (changeTargetedCardPropertiesEffect.attributesToAdd != null && changeTargetedCardPropertiesEffect.attributesToAdd.Count == 2)
            {
                if (changeTargetedCardPropertiesEffect.discardAfterward)
                {
                    if (changeTargetedCardPropertiesEffect.discardDestination != CombatPileType.DiscardPile)
                    {
                        outputSlots.Add(new ActionSlotData("ChangeTargetedCardPropertiesEffect: Unlocalized discard destination", SigilEffectType.None, 1));
                    }
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute2_Hand.ThenDiscard, changeTargetedCardPropertiesEffect.attributesToAdd[0].GetLocalization(), changeTargetedCardPropertiesEffect.attributesToAdd[1].GetLocalization()), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute2.Hand, changeTargetedCardPropertiesEffect.attributesToAdd[0].GetLocalization(), changeTargetedCardPropertiesEffect.attributesToAdd[1].GetLocalization()), SigilEffectType.None, 2));
                }
            }
        }

        /// <summary>
        /// useStacksFromRememberedValue is tested first and reads attributesToAdd[0] without a
        /// count check, so the list must be non-empty in that case. Then two attributes use the Two
        /// template, one attribute uses SelfInfuse or its reminder variant, and other counts add no
        /// slot.
        /// </summary>
        private static void LocalizeChangeThisCardPropertiesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ChangeThisCardPropertiesEffect changeThisCardPropertiesEffect, SigilDefinition sourceSigil)
        {
            if (changeThisCardPropertiesEffect.useStacksFromRememberedValue)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_SelfInfuse.PerRemovedStack, changeThisCardPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
            }
            else if (changeThisCardPropertiesEffect.attributesToAdd != null && changeThisCardPropertiesEffect.attributesToAdd.Count == 2)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_SelfInfuse.Two, changeThisCardPropertiesEffect.attributesToAdd[0].GetLocalization(), changeThisCardPropertiesEffect.attributesToAdd[1].GetLocalization()), SigilEffectType.None, 1));
            }
            else if (changeThisCardPropertiesEffect.attributesToAdd != null && changeThisCardPropertiesEffect.attributesToAdd.Count == 1)
            {
                string actualString = Segments_GainAttribute.SelfInfuse;
                // The reminder variant is used only when the effect asks for it, when the current
                // language's WithReminder string is non-empty, and when the source sigil exists
                // and does not already carry the attribute type. Otherwise the plain SelfInfuse
                // template stays, so an empty translation falls back to it.
                if (changeThisCardPropertiesEffect.includeReminderText && !string.IsNullOrEmpty(ScriptLocalization.Segments_GainAttribute_SelfInfuse.WithReminder) && sourceSigil != null && !sourceSigil.HasAttribute(changeThisCardPropertiesEffect.attributesToAdd[0].type))
                {
                    actualString = ScriptLocalization.Segments_GainAttribute_SelfInfuse.WithReminder;
                }
                outputSlots.Add(new ActionSlotData(string.Format(actualString, changeThisCardPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
            }
        }

        private static void LocalizeCreateCardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, CreateCardEffect createCardEffect)
        {
            // Shown in place of a name when no sigil definition can be resolved below.
            string cardName = "<LOC ERROR>";

            SigilDefinition def = createCardEffect.toCreateSigil;
            // In remembered-target mode the first remembered sigil replaces toCreateSigil. If none
            // is remembered, a single copy to hand gets the PreviouslyExhausted text and returns
            // early. Any other quantity or pile keeps toCreateSigil and continues.
            if (createCardEffect.useRememberedTargetSigil)
            {
                if(createCardEffect.Sigil.rememberedTargetSigils != null && createCardEffect.Sigil.rememberedTargetSigils.Count > 0) 
                {
                    def = createCardEffect.Sigil.rememberedTargetSigils[0];
                }
                else if(createCardEffect.destinationPile == CombatPileType.InHand && createCardEffect.quantity == 1)
                {
                    outputSlots.Add(new ActionSlotData(Segments_AddCardHand.PreviouslyExhausted, SigilEffectType.None, 1));
                    return;
                }
            }

            if (def != null)
            {
                cardName = RichTextHelpers.CardNameFormatter(def);
            }
            
            if(createCardEffect.destinationPile == CombatPileType.InHand)
            {
                // For non-fixed quantities, fixedQuantity holds the current value from GetValue()
                // wrapped as a copies result. Only FragileSigilsOnBoard and SelfSigilSize have
                // templates; any other smart type adds no slot.
                if(createCardEffect.quantity.type != SmartValue.ValueType.Fixed)
                {
                    string fixedQuantity = RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Copies, createCardEffect.quantity.GetValue()));

                    switch (createCardEffect.quantity.type)
                    {
                        case SmartValue.ValueType.FragileSigilsOnBoard:
                            outputSlots.Add(new ActionSlotData(string.Format(ScriptLocalization.Segments_AddCardHand_SmartNumber.FragileInPlay, cardName, new SpecialAttribute() { type = SpecialAttribute.attributeType.Fragile }.GetLocalization(false), fixedQuantity), SigilEffectType.None, 1));
                            break;
                        case SmartValue.ValueType.SelfSigilSize:
                            // SelfSigilSize passes an empty string as {1}, so no computed count
                            // appears in this text.
                            outputSlots.Add(new ActionSlotData(string.Format(ScriptLocalization.Segments_AddCardHand_SmartNumber.SigilSize, cardName, ""), SigilEffectType.None, 1));
                            break;
                    }
                }
                else
                {
                    // For a fixed quantity of one, selecting a hand card wins over a single
                    // inherited keyword, which wins over the plain name. Inheritance needs exactly
                    // one entry in attributesToInherit.
                    if(createCardEffect.quantity == 1)
                    {
                        if (createCardEffect.selectSigilFromHand)
                        {
                            outputSlots.Add(new ActionSlotData(Segments_AddCardHand_SingleCopy.HandCard, SigilEffectType.None, 1));
                        }
                        else if(createCardEffect.attributesToInherit != null && createCardEffect.attributesToInherit.Count == 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardHand_Single.Inherit, cardName, new SpecialAttribute() { type = createCardEffect.attributesToInherit[0] }.GetLocalization(false)), SigilEffectType.None, 2));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardHand.Single, cardName), SigilEffectType.None, 2));
                        }
                    }
                    else
                    {
                        if (createCardEffect.attributesToInherit != null && createCardEffect.attributesToInherit.Count == 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardHand_Many.Inherit, createCardEffect.quantity, cardName, new SpecialAttribute() { type = createCardEffect.attributesToInherit[0] }.GetLocalization(false)), SigilEffectType.None, 2));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardHand.Many, createCardEffect.quantity, cardName), SigilEffectType.None, 2));
                        }
                    }
                }
            }
            else
            {
                // Non-hand destinations ignore the smart type and inheritance. Example: quantity 2
                // into DrawPile gives the pile Many template with {0} = 2, {1} the name and {2}
                // the pile title.
                if(createCardEffect.quantity == 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardPile.Single, cardName, Helpers.CombatPileTypeToDefinedTerm(createCardEffect.destinationPile).GetTitle()), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_AddCardPile.Many, createCardEffect.quantity, cardName, Helpers.CombatPileTypeToDefinedTerm(createCardEffect.destinationPile).GetTitle()), SigilEffectType.None, 2));
                }
            }
        }

        /// <summary>
        /// The pile's defined-term title, wrapped by parameterFormatting, fills {0}.
        /// </summary>
        private static void LocalizeShuffleEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ShufflePileEffect shufflePileEffect)
        {
            string pileName = RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(shufflePileEffect.pileToShuffle).GetTitle());
            outputSlots.Add(new ActionSlotData(string.Format(Segments_ShufflePile.Pile, pileName), SigilEffectType.None, 1));
        }

        /// <summary>
        /// Splits formatting from index advancement. The inner method reads the block at the
        /// current index, then the index moves past all of the tutor's parameters even when the
        /// inner method added no slot.
        /// </summary>
        private static void LocalizeTutorEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TutorEffect tutorEffect)
        {
            LocalizeTutorEffectInner(effectChain, ref combatParameterIndex, outputSlots, ref effectIndex, tutorEffect);
            combatParameterIndex += tutorEffect.GetCombatParameters().Count;

        }

        /// <summary>
        /// Branches run in order: no filter and not random, then no filter and random, then
        /// filtered variants. The filtered variants need a non-null, non-restrictive filter whose
        /// first attribute is set. Selecting more than 999 cards is the "all" form.
        /// </summary>
        private static void LocalizeTutorEffectInner(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TutorEffect tutorEffect)
        {
            string destPileName = RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(tutorEffect.destinationPile).GetTitle());

            string sourcePileName = RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(tutorEffect.sourcePile).GetTitle());

            // The tutor's parameter block must start with a DrawInstance in both lists. These
            // values are only used by the fallback-draw text below, but the casts run for every
            // tutor.
            DrawInstance drawDuds = (DrawInstance)effectChain.DefaultCombatParameters[combatParameterIndex];
            DrawInstance drawPrev = (DrawInstance)effectChain.PreviewedCombatParameters[combatParameterIndex];

            if (tutorEffect.filter.IsEmpty() && !tutorEffect.selectRandomly)
            {
                // Example: numberOfSigilsToSelect 1000 to hand gives MoveAllCardsToHand with {0}
                // the source pile. Exactly 999 is not "all" here and takes the Many branch with
                // {0} = 999.
                if (tutorEffect.numberOfSigilsToSelect > 999)
                {
                    if (tutorEffect.destinationPile == CombatPileType.InHand)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveAllCardsToHand.NoFilter, sourcePileName), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveAllCardsToPile.NoFilter, sourcePileName, destPileName), SigilEffectType.None, 2));
                    }
                }
                else if (tutorEffect.numberOfSigilsToSelect > 1)
                {
                    if (tutorEffect.destinationPile == CombatPileType.InHand)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHandMany.NoFilter, tutorEffect.numberOfSigilsToSelect, sourcePileName), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPileMany.NoFilter, tutorEffect.numberOfSigilsToSelect, sourcePileName, destPileName), SigilEffectType.None, 2));
                    }
                }
                else
                {
                    // For a single card to hand, one attribute to add wins over
                    // infuseWithThisShape. A draw-pile destination uses the NoFilterTop template.
                    // The trash pile with one attribute names the pile and keyword. Any other pile
                    // uses the generic NoFilter text with source then destination.
                    if (tutorEffect.destinationPile == CombatPileType.InHand)
                    {
                        if (tutorEffect.attributesToAdd != null && tutorEffect.attributesToAdd.Count == 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand_NoFilter.AndInfuseWithKeyword, sourcePileName, tutorEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                        }
                        else if (tutorEffect.infuseWithThisShape)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand.NoFilterAndInfuseWithShape, sourcePileName), SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand.NoFilter, sourcePileName), SigilEffectType.None, 1));

                        }
                    }
                    else if (tutorEffect.destinationPile == CombatPileType.DrawPile)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPile.NoFilterTop, sourcePileName, destPileName), SigilEffectType.None, 1));
                    }
                    else if (tutorEffect.destinationPile == CombatPileType.TrashPile && tutorEffect.attributesToAdd != null && tutorEffect.attributesToAdd.Count == 1)
                    {
                        string pileName = RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(tutorEffect.destinationPile).GetTitle());
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPile_NoFilter.AndInfuseWithKeyword, pileName, tutorEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPile.NoFilter, sourcePileName, destPileName), SigilEffectType.None, 2));

                    }
                }
            }
            else if (tutorEffect.filter.IsEmpty() && tutorEffect.selectRandomly)
            {
                // Random picks with no filter have no "all" form; any count above 1 uses the Many
                // templates.
                if (tutorEffect.numberOfSigilsToSelect > 1)
                {
                    if (tutorEffect.destinationPile == CombatPileType.InHand)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHandMany.NoFilterRand, tutorEffect.numberOfSigilsToSelect, sourcePileName), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPileMany.NoFilterRand, tutorEffect.numberOfSigilsToSelect, sourcePileName, destPileName), SigilEffectType.None, 2));
                    }
                }
                else
                {
                    if (tutorEffect.destinationPile == CombatPileType.InHand)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand.NoFilterRand, sourcePileName), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPile.NoFilterRand, sourcePileName, destPileName), SigilEffectType.None, 2));
                    }
                }
            }
            //Attribute filter + select ALL
            else if (tutorEffect.numberOfSigilsToSelect > 999 && tutorEffect.destinationPile == CombatPileType.InHand && tutorEffect.filter != null && !tutorEffect.filter.IsRestrictive() && tutorEffect.filter.GetFirstFilterAttribute().HasValue && tutorEffect.selectRandomly)
            {
                string attributeTypeName = RichTextHelpers.parameterFormatting.ApplyToString(new SpecialAttribute() { type = tutorEffect.filter.GetFirstFilterAttribute().Value }.GetLocalization(false));
                outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveAllCardsToHand.AttributeFilter, attributeTypeName, sourcePileName), SigilEffectType.None, 2));
            }
            else if (tutorEffect.numberOfSigilsToSelect < 999 && tutorEffect.destinationPile == CombatPileType.InHand && tutorEffect.filter != null && !tutorEffect.filter.IsRestrictive() && tutorEffect.filter.GetFirstFilterAttribute().HasValue && !tutorEffect.selectRandomly)
            {
                string attributeTypeName = RichTextHelpers.parameterFormatting.ApplyToString(new SpecialAttribute() { type = tutorEffect.filter.GetFirstFilterAttribute().Value }.GetLocalization(false));

                if (tutorEffect.numberOfSigilsToSelect == 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand.AttributeFilter, attributeTypeName, sourcePileName), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHandMany.AttributeFilter, tutorEffect.numberOfSigilsToSelect, attributeTypeName, sourcePileName), SigilEffectType.None, 2));
                }
            }
            else if (tutorEffect.numberOfSigilsToSelect < 999 && tutorEffect.destinationPile == CombatPileType.InHand && tutorEffect.filter != null && !tutorEffect.filter.IsRestrictive() && tutorEffect.filter.GetFirstFilterAttribute().HasValue && tutorEffect.selectRandomly)
            {
                string attributeTypeName = RichTextHelpers.parameterFormatting.ApplyToString(new SpecialAttribute() { type = tutorEffect.filter.GetFirstFilterAttribute().Value }.GetLocalization(false));

                // drawCardsIfCantTutor only changes the text for single picks. cardDrawCount 1
                // uses SingleDraw; otherwise MultiDraw shows the draw values read at the top as
                // {2}.
                if (tutorEffect.drawCardsIfCantTutor && tutorEffect.numberOfSigilsToSelect == 1)
                {
                    if (tutorEffect.cardDrawCount == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand_AttributeFilterRand.SingleDraw, attributeTypeName, sourcePileName), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand_AttributeFilterRand.MultiDraw, attributeTypeName, sourcePileName, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev)), SigilEffectType.None, 2));
                    }
                }
                else
                {
                    if (tutorEffect.numberOfSigilsToSelect == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHand.AttributeFilterRand, attributeTypeName, sourcePileName, destPileName), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToHandMany.AttributeFilterRand, tutorEffect.numberOfSigilsToSelect, attributeTypeName, sourcePileName, destPileName), SigilEffectType.None, 2));
                    }
                }
            }
            else if (tutorEffect.numberOfSigilsToSelect < 999 && tutorEffect.destinationPile != CombatPileType.InHand && tutorEffect.filter != null && !tutorEffect.filter.IsRestrictive() && tutorEffect.filter.GetFirstFilterAttribute().HasValue && !tutorEffect.selectRandomly)
            {
                string attributeTypeName = RichTextHelpers.parameterFormatting.ApplyToString(new SpecialAttribute() { type = tutorEffect.filter.GetFirstFilterAttribute().Value }.GetLocalization(false));

                if (tutorEffect.numberOfSigilsToSelect == 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPile.AttributeFilter, attributeTypeName, sourcePileName, destPileName), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPileMany.AttributeFilter, tutorEffect.numberOfSigilsToSelect, attributeTypeName, sourcePileName, destPileName), SigilEffectType.None, 2));
                }
            }
            // Attribute filter + non InHand destination, select random
            else if (tutorEffect.numberOfSigilsToSelect < 999 && tutorEffect.destinationPile != CombatPileType.InHand && tutorEffect.filter != null && !tutorEffect.filter.IsRestrictive() && tutorEffect.filter.GetFirstFilterAttribute().HasValue && tutorEffect.selectRandomly)
            {
                string attributeTypeName = RichTextHelpers.parameterFormatting.ApplyToString(new SpecialAttribute() { type = tutorEffect.filter.GetFirstFilterAttribute().Value }.GetLocalization(false));

                if (tutorEffect.numberOfSigilsToSelect == 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPile.AttributeFilterRand, attributeTypeName, sourcePileName, destPileName), SigilEffectType.None, 2));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_MoveCardToPileMany.AttributeFilterRand, tutorEffect.numberOfSigilsToSelect, attributeTypeName, sourcePileName, destPileName), SigilEffectType.None, 2));
                }
            }
        }

        /// <summary>
        /// The card count field is passed as stored. DiscardPile, TrashPile and DrawPile each have
        /// a Single and Many pair, and any other target pile yields a literal slot. The DrawPile
        /// pair also takes the formatted pile title as its last argument.
        /// </summary>
        private static void LocalizeDiscardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DiscardTargetedCardEffect discardEffect)
        {
            switch (discardEffect.targetPile)
            {
                case CombatPileType.DiscardPile:
                    if (discardEffect.discardCount_NOTIMPLEMENTED == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DiscardCard.Single), SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DiscardCard.Many, discardEffect.discardCount_NOTIMPLEMENTED), SigilEffectType.None, 1));
                    }
                    break;
                case CombatPileType.TrashPile:
                    if (discardEffect.discardCount_NOTIMPLEMENTED == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_ExileCard.Single), SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_ExileCard.Many, discardEffect.discardCount_NOTIMPLEMENTED), SigilEffectType.None, 1));
                    }
                    break;
                case CombatPileType.DrawPile:
                    if (discardEffect.discardCount_NOTIMPLEMENTED == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DiscardToPile.Single, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(discardEffect.targetPile).GetTitle())), SigilEffectType.None, 2));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DiscardToPile.Many, discardEffect.discardCount_NOTIMPLEMENTED, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(discardEffect.targetPile).GetTitle())), SigilEffectType.None, 2));
                    }
                    break;
                default:
                    outputSlots.Add(new ActionSlotData($"ERROR: Unlocalized target pile for discard effect.", SigilEffectType.None, 1));
                    break;
            }
        }

        /// <summary>
        /// Reads DrawInstance entries at the current index and the next one before branching. The
        /// draw effect's block must therefore hold at least two entries of that type even when no
        /// conditional draw is set.
        /// </summary>
        private static void LocalizeDrawEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DrawCardEffect drawEffect)
        {
            DrawInstance drawDuds = (DrawInstance)effectChain.DefaultCombatParameters[combatParameterIndex];
            DrawInstance drawPrev = (DrawInstance)effectChain.PreviewedCombatParameters[combatParameterIndex];

            DrawInstance additionalDrawDuds = (DrawInstance)effectChain.DefaultCombatParameters[combatParameterIndex + 1];
            DrawInstance additionalDrawPrev = (DrawInstance)effectChain.PreviewedCombatParameters[combatParameterIndex + 1];


            // Priority: duplicating drawn cards, then activating a trigger, then plain or
            // conditional draws with no attributes to add, then infusing drawn cards.
            if (drawEffect.duplicateCardsDrawn)
            {
                outputSlots.Add(new ActionSlotData(Segments_DrawCard_AndCreateCopy.Single, SigilEffectType.None, 1));
            }
            else if (drawEffect.activateTrigger)
            {
                if (drawEffect.attributesToAdd != null && drawEffect.attributesToAdd.Count > 0)
                {
                    outputSlots.Add(new ActionSlotData("LOC ERR: LocalizeDrawEffect in activate trigger", SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawCard_AndActivateEffects.Single, SigilTriggerToString(drawEffect.activateTriggerType)), SigilEffectType.None, 1));
                }
            }
            else if (drawEffect.attributesToAdd == null || drawEffect.attributesToAdd.Count == 0)
            {
                if (!drawEffect.drawAdditionalCardsConditionally)
                {
                    // Built before the switch but used only by the SelfRuneCount case. A previewed
                    // cardAmount of 1 picks the single-card wording inside it.
                    string valueStr = drawPrev.cardAmount == 1 ? RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.SingleCard, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev))) : RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Cards, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev)));

                    switch (drawEffect.DrawCount_LocalizationOnly().type)
                    {
                        case SmartValue.ValueType.Fixed:
                            // Plural is chosen from the previewed amount, so a card whose preview
                            // differs from its default can switch between Single and Many.
                            if(drawPrev.cardAmount == 1)
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawCard.Single), SigilEffectType.None, 1));
                            }
                            else
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawCard.Many, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev)), SigilEffectType.None, 1));
                            }
                            break;
                        case SmartValue.ValueType.SelfRuneCount:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawCard_SmartNumber.SelfRunes, valueStr), SigilEffectType.None, 1));
                            break;
                        default:
                            outputSlots.Add(new ActionSlotData("<LOC ERROR> - Unsupported Smart Number in LocalizeDrawEffect!", SigilEffectType.None, 1));
                            break;
                    }
                    
                    
                }
                else
                {
                    // Conditional extra draws are only described for exactly one required
                    // attribute; null or any other count gives the literal slot.
                    if (drawEffect.attributesRequired == null || drawEffect.attributesRequired.Count != 1)
                    {
                        outputSlots.Add(new ActionSlotData("MULTI-ATTRIBUTE CONDITIONAL DRAW NOT IMPLEMENTED", SigilEffectType.None, 1));
                    }
                    else
                    {
                        // Four templates cover each pairing of single and multiple cards for the
                        // base and extra draws. Example: a base preview of 1 and an extra preview
                        // of 3 picks SingleCard_MultipleCards with {0} the keyword and {1} the
                        // extra draw text. If either previewed amount is below 1, no branch
                        // matches and no slot is added.
                        if (drawPrev.cardAmount == 1 && additionalDrawPrev.cardAmount == 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawAndDrawConditionally_SingleCard_SingleCard.SingleKeyword, new SpecialAttribute() { type = drawEffect.attributesRequired[0] }.GetLocalization(false)), SigilEffectType.None, 2));
                        }
                        else if (drawPrev.cardAmount == 1 && additionalDrawPrev.cardAmount > 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawAndDrawConditionally_SingleCard_MultipleCards.SingleKeyword, new SpecialAttribute() { type = drawEffect.attributesRequired[0] }.GetLocalization(false), RichTextHelpers.CardDrawFormatter(additionalDrawDuds, additionalDrawPrev)), SigilEffectType.None, 2));
                        }
                        else if (drawPrev.cardAmount > 1 && additionalDrawPrev.cardAmount == 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawAndDrawConditionally_MultipleCards_SingleCard.SingleKeyword, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev), new SpecialAttribute() { type = drawEffect.attributesRequired[0] }.GetLocalization(false)), SigilEffectType.None, 2));
                        }
                        else if (drawPrev.cardAmount > 1 && additionalDrawPrev.cardAmount > 1)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawAndDrawConditionally_MultipleCards_MultipleCards.SingleKeyword, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev), new SpecialAttribute() { type = drawEffect.attributesRequired[0] }.GetLocalization(false), RichTextHelpers.CardDrawFormatter(additionalDrawDuds, additionalDrawPrev)), SigilEffectType.None, 2));

                        }
                    }
                }
            }
            else
            {
                // Only one attribute has text. The formatted attribute is the last argument, and
                // in the multiple-card form the draw text comes first.
                if (drawEffect.attributesToAdd.Count == 1)
                {
                    if (drawPrev.cardAmount == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawAndInfuseDrawnCards.SingleCardSingleKeyword, RichTextHelpers.AttributeFormatter(drawEffect.attributesToAdd[0])), SigilEffectType.None, 1));
                    }
                    else
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawAndInfuseDrawnCards.MultipleCardsSingleKeyword, RichTextHelpers.CardDrawFormatter(drawDuds, drawPrev), RichTextHelpers.AttributeFormatter(drawEffect.attributesToAdd[0])), SigilEffectType.None, 1));
                    }
                }
                else
                {
                    outputSlots.Add(new ActionSlotData("MULTI-ATTRIBUTE INFUSED DRAW NOT IMPLEMENTED", SigilEffectType.None, 1));
                }
            }
            // Advances by the draw effect's full parameter count after every branch, including the
            // literal and no-slot outcomes.
            combatParameterIndex += drawEffect.GetCombatParameters().Count;
        }

        /// <summary>
        /// One DamageInstance at the current index. {0} is the damage text and {1} the required
        /// sigil's name. The index advances by exactly one after the notice check.
        /// </summary>
        private static void LocalizeDealDamageIfSigilEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DealPlayerDamageIfSigilEffect dealPlayerDamageIfSigilEffect)
        {
            DamageInstance dmgDef = (DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex];
            DamageInstance dmgPrev = (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex];
            outputSlots.Add(new ActionSlotData(string.Format(Segments_TakeDamageIfSigilExists.PlayerDamage, RichTextHelpers.CardDamageFormatter(dmgDef, dmgPrev), RichTextHelpers.CardNameFormatter(dealPlayerDamageIfSigilEffect.requiredSigil)), SigilEffectType.None, 2));
            LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
            combatParameterIndex++;
        }

        /// <summary>
        /// A previewed damageAmount of 0 or more is damage to the player; a negative amount is
        /// shown as healing using the Inverted() values of both entries. Example: a previewed -4
        /// picks the player heal template. The index always advances by exactly one.
        /// </summary>
        private static void LocalizeDealPlayerDamageEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DealPlayerDamageEffect playerDamageEffect, SigilDefinition sourceSigil)
        {
            // Computed on every call, though only the SelfSigilSize template uses it.
            string beforeSmartValueStr = BeforeSmartValuesFormattedDamage(effectChain, combatParameterIndex, playerDamageEffect, 0, sourceSigil);
            string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
            if (((DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]).damageAmount >= 0)
            {
                switch (playerDamageEffect.GetDamagePerHit_LOCONLY().type)
                {
                    case SmartValue.ValueType.SelfSigilSize:
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_TakeDamage_PlayerDamageSmart.SelfSigilSize, beforeSmartValueStr, playerDamageEffect.GetDamagePerHit_LOCONLY().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                        break;
                    default:
                        // The ghost reminder applies only when the effect asks for it and the
                        // source sigil exists and has the Ghost attribute.
                        if(playerDamageEffect.showReminderTextIfGhost && sourceSigil != null && sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost))
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_TakeDamage_PlayerDamage.Ghost, RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex])), SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_TakeDamage.PlayerDamage, RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex])), SigilEffectType.None, 1));
                        }
                        break;
                }

            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_Heal.Player, RichTextHelpers.CardDamageFormatter(((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex]).Inverted(), ((DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]).Inverted())), SigilEffectType.None, 1));
            }
            combatParameterIndex++;
        }

        /// <summary>
        /// Reads three entries from the current index: a DamageInstance at +0, an
        /// ApplyEffectInstance at +1, and a DamageInstance at +2 for conditional extra damage. All
        /// are cast up front, so every attack's block must hold those types at those offsets even
        /// when a branch uses only one.
        /// </summary>
        private static void LocalizeAttackEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, AttackEffect attackEffect, SigilDefinition sourceSigil)
        {
            int visualBias = 0;
            // The visual bias applies when visualOnlyBias is non-zero and either no CombatManager
            // exists, or the sigil is off the board, is not the card being played from hand, and
            // is in the play area or hand pile.
            if (attackEffect.visualOnlyBias != 0 && (CombatManager.Instance == null || (!CombatManager.Instance.boardManager.SigilIsOnBoard(sourceSigil) && CombatManager.Instance.cardBeingPlayedFromHand != sourceSigil && (CombatManager.Instance.combatPiles[CombatPileType.PlayArea].Contains(sourceSigil) || CombatManager.Instance.combatPiles[CombatPileType.InHand].Contains(sourceSigil)))))
            {
                visualBias = (int)attackEffect.visualOnlyBias;
            }

            string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex], false, visualBias);
            // Any previewed stack count other than 1, including 0, selects the plural templates;
            // exactly 1 selects the singular ones.
            bool hasMultipleStatusEffects = ((ApplyEffectInstance)effectChain.PreviewedCombatParameters[combatParameterIndex + 1]).effect.stacks != 1;
            string effectStackStr = RichTextHelpers.CardEffectStackFormatter((ApplyEffectInstance)effectChain.DefaultCombatParameters[combatParameterIndex + 1], ((ApplyEffectInstance)effectChain.PreviewedCombatParameters[combatParameterIndex + 1]));
            // Compares the previewed and default status types, and the result is passed to the
            // formatter so it knows when the previewed status type differs.
            bool statusWasChanged = ((ApplyEffectInstance)effectChain.PreviewedCombatParameters[combatParameterIndex + 1]).effect.type != ((ApplyEffectInstance)effectChain.DefaultCombatParameters[combatParameterIndex + 1]).effect.type;
            string effectStr = RichTextHelpers.StatusEffectFormatter(((ApplyEffectInstance)effectChain.PreviewedCombatParameters[combatParameterIndex + 1]).effect, true, statusWasChanged);
            // Only the conditional-extra-hit templates use this string.
            string exhaustDmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex + 2], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex + 2]);


            // The damage version gets a visual bias of 0 while the status version gets visualBias,
            // so the before-smart damage text never includes the bias.
            string beforeSmartValueDamageStr = BeforeSmartValuesFormattedDamage(effectChain, combatParameterIndex, attackEffect, 0, sourceSigil);
            string beforeSmartValueStatusStacksStr = BeforeSmartValuesFormattedStatusStacks(effectChain, combatParameterIndex, attackEffect, visualBias, sourceSigil);

            // Removing a status takes precedence over applying one. The removed status's stacks
            // come from onHitRemoveStatusEffect, not from the parameter lists.
            if (attackEffect.dealDamage && attackEffect.removeStatusEffect)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageRemoveStatus.Multiple, dmgStr, attackEffect.onHitRemoveStatusEffect.stacks, RichTextHelpers.StatusEffectFormatter(attackEffect.onHitRemoveStatusEffect, true)), SigilEffectType.None, 1));
            }
            else if (attackEffect.dealDamage && !attackEffect.applyStatusEffect) //just damage
            {
                if (!attackEffect.hasConditionalExtraHit)
                {
                    switch (attackEffect.targetingMode)
                    {
                        case AttackEffect.AttackTargetingMode.Targeted:
                            // Targeted attacks pick a template per smart value type. Each smart
                            // template takes the before-smart damage text as {0}, lookupMult as
                            // {1} and the wrapped result last. Some add a keyword or pile titles
                            // in between. An unlisted smart type gives a literal slot.
                            switch (attackEffect.GetDamagePerHit_LocOnly().type)
                            {
                                case SmartValue.ValueType.Fixed:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.SingleTarget, dmgStr), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.SigilsPlayedTurn:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.SigilsPlayedTurn, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 2));
                                    break;
                                case SmartValue.ValueType.CardsWithGhostInAllZones:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.KeywordCardsInAllZones, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, new SpecialAttribute() { stacks = 1, type = SpecialAttribute.attributeType.Ghost }.GetLocalization(false), RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 2));
                                    break;
                                case SmartValue.ValueType.CardsDrawnTurn:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.CardsDrawnTurn, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 2));
                                    break;
                                case SmartValue.ValueType.CardsDrawnTurnExtra:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.CardsDrawnTurnExtra, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 2));
                                    break;
                                case SmartValue.ValueType.TotalRuneCountInAllZones:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.RunesInAllCards, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.SelfSigilSize:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.SelfSigilSize, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.CardsInExile:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.CardsInPile, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(CombatPileType.TrashPile).GetTitle()), RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.CardsTrashedEncounter:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.CardsTrashedEncounter, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.CardsCreatedEncounter:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.CardsCreatedEncounter, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.CardsInDrawDiscardHand:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.CardsInPiles, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, Helpers.CombatPileTypeToDefinedTerm(CombatPileType.DrawPile).GetTitle(), Helpers.CombatPileTypeToDefinedTerm(CombatPileType.DiscardPile).GetTitle(), RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.AstralGemCount:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValue.GemCount, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                default:
                                    outputSlots.Add(new ActionSlotData($"Unsupported smart value for AttackEffect", SigilEffectType.None, 1));
                                    break;
                            }
                            break;
                        case AttackEffect.AttackTargetingMode.Universal:
                            switch (attackEffect.GetDamagePerHit_LocOnly().type)
                            {
                                case SmartValue.ValueType.CardsInExile:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValueUniversal.CardsInPile, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(CombatPileType.TrashPile).GetTitle()), RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));

                                    break;
                                case SmartValue.ValueType.TurnStartSigilsOnBoard:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValueUniversal.TriggerTypeInPlay, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, SigilTriggerToString(SigilTriggerType.OnTurnStart), RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;

                                case SmartValue.ValueType.RememberedSigilSize:
                                    // This template gets an empty string as its last argument, so
                                    // no computed damage is shown.
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValueUniversal.RememberedSigilSize, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, ""), SigilEffectType.None, 1));
                                    break;
                                case SmartValue.ValueType.AshTilesOnBoard:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage_SmartValueUniversal.AshTilesInPlay, beforeSmartValueDamageStr, attackEffect.GetDamagePerHit_LocOnly().lookupMult, RichTextHelpers.SmartTextResultFormatter(string.Format(ScriptLocalization.Subsegments_SmartValueResult.Damage, dmgStr))), SigilEffectType.None, 1));
                                    break;
                                // Unlike targeted attacks, a fixed or unrecognized smart value on
                                // a universal attack falls back to the plain universal template.
                                default:
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.UniversalTarget, dmgStr), SigilEffectType.None, 1));
                                    break;
                            }
                            break;
                        // LowHealth, HighHealth, Boss and NotAttacking ignore the smart value type
                        // and show only the final damage text as {0}.
                        case AttackEffect.AttackTargetingMode.LowHealth:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.LowHealthTarget, dmgStr), SigilEffectType.None, 1));
                            break;
                        case AttackEffect.AttackTargetingMode.HighHealth:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.HighHealthTarget, dmgStr), SigilEffectType.None, 1));
                            break;
                        case AttackEffect.AttackTargetingMode.Boss:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.BossTarget, dmgStr), SigilEffectType.None, 1));
                            break;
                        case AttackEffect.AttackTargetingMode.NotAttacking:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.NotAttacking, dmgStr), SigilEffectType.None, 1));
                            break;
                    }
                }
                else if (attackEffect.mustHaveTheseAttributes != null && attackEffect.mustHaveTheseAttributes.Count == 1)
                {
                    switch (attackEffect.targetingMode)
                    {
                        case AttackEffect.AttackTargetingMode.Targeted:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageConditionalExtra.SingleTarget, dmgStr, new SpecialAttribute() { type = attackEffect.mustHaveTheseAttributes[0] }.GetLocalization(false), exhaustDmgStr), SigilEffectType.None, 2));
                            break;
                        case AttackEffect.AttackTargetingMode.Universal:
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageConditionalExtra.UniversalTarget, dmgStr, new SpecialAttribute() { type = attackEffect.mustHaveTheseAttributes[0] }.GetLocalization(false), exhaustDmgStr), SigilEffectType.None, 2));
                            break;
                        default:
                            break;
                    }
                }
                else if (attackEffect.mustHaveCardsInPiles != null && attackEffect.mustHaveCardsInPiles.Count == 1)
                {
                    if (attackEffect.targetingMode == AttackEffect.AttackTargetingMode.Targeted)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageConditionalExtra_CardsInPile.SingleTarget, dmgStr, attackEffect.mustHaveCardsInPiles[0].count, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(attackEffect.mustHaveCardsInPiles[0].pile).GetTitle()), exhaustDmgStr), SigilEffectType.None, 1));
                    }
                }
                else
                {
                    outputSlots.Add(new ActionSlotData("ERROR! Not localized for conditional extra damage with current requirements", SigilEffectType.None, 1));
                }

            }
            else if (!attackEffect.dealDamage && attackEffect.applyStatusEffect) //just status effect
            {
                // Status-only attacks. For Targeted and Universal, multiplyStatusEffect selects
                // the AndDouble family, and stack plurality then picks between the two templates
                // of each family.
                switch (attackEffect.targetingMode)
                {
                    case AttackEffect.AttackTargetingMode.Targeted:
                        if (!attackEffect.multiplyStatusEffect)
                        {
                            if (hasMultipleStatusEffects)
                            {
                                // Smart-value stacks are only supported for SelfSigilSize; other
                                // smart types give a literal slot.
                                if(attackEffect.useSmartValueForStacks)
                                {
                                    switch(attackEffect.smartValueStatusStacks.type)
                                    {
                                        case SmartValue.ValueType.SelfSigilSize:
                                            // This template takes four arguments, the pre-smart
                                            // stacks, the effect, the multiplier and the effect
                                            // again, and the singular version below passes the
                                            // same four.
                                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffect_SmartValueSingle.SelfSigilSize, beforeSmartValueStatusStacksStr, effectStr, attackEffect.GetStatusStacks_LocOnly().lookupMult, effectStr), SigilEffectType.None, 1));
                                            break;
                                        default:
                                            outputSlots.Add(new ActionSlotData("LOC ERROR: Smart value to apply for status effect unrecognized", SigilEffectType.None, 1));
                                            break;
                                    }
                                }
                                else
                                {
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffect.SingleTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                                }
                            }
                            else
                            {
                                if (attackEffect.useSmartValueForStacks)
                                {
                                    switch (attackEffect.smartValueStatusStacks.type)
                                    {
                                        case SmartValue.ValueType.SelfSigilSize:
                                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffect_SmartValueSingle.SelfSigilSize, beforeSmartValueStatusStacksStr, effectStr, attackEffect.GetStatusStacks_LocOnly().lookupMult, effectStr), SigilEffectType.None, 1));
                                            break;
                                        default:
                                            outputSlots.Add(new ActionSlotData("LOC ERROR: Smart value to apply for status effect unrecognized", SigilEffectType.None, 1));
                                            break;
                                    }
                                }
                                else
                                {
                                    outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectSingle.SingleTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                                }
                            }
                        }
                        else
                        {
                            if (hasMultipleStatusEffects)
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectAndDouble.SingleTarget, effectStackStr, effectStr), SigilEffectType.None, 2));
                            }
                            else
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectSingleAndDouble.SingleTarget, effectStackStr, effectStr), SigilEffectType.None, 2));
                            }

                        }
                        break;
                    case AttackEffect.AttackTargetingMode.Universal:
                        if (!attackEffect.multiplyStatusEffect)
                        {
                            if (hasMultipleStatusEffects)
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffect.UniversalTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                            }
                            else
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectSingle.UniversalTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                            }
                        }
                        else
                        {
                            if (hasMultipleStatusEffects)
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectAndDouble.UniversalTarget, effectStackStr, effectStr), SigilEffectType.None, 2));
                            }
                            else
                            {
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectSingleAndDouble.UniversalTarget, effectStackStr, effectStr), SigilEffectType.None, 2));
                            }
                        }
                        break;
                    // LowHealth, HighHealth and Boss ignore multiplyStatusEffect and smart stacks;
                    // only stack plurality changes the template.
                    case AttackEffect.AttackTargetingMode.LowHealth:
                        if (hasMultipleStatusEffects)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffect.LowHealthTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectSingle.LowHealthTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                        }
                        break;
                    case AttackEffect.AttackTargetingMode.HighHealth:
                        if (hasMultipleStatusEffects)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffect.HighHealthTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectSingle.HighHealthTarget, effectStackStr, effectStr), SigilEffectType.None, 1));
                        }
                        break;
                    case AttackEffect.AttackTargetingMode.Boss:
                        if (hasMultipleStatusEffects)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectToBoss.Multiple, effectStackStr, effectStr), SigilEffectType.None, 1));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_ApplyEffectToBoss.Single, effectStackStr, effectStr), SigilEffectType.None, 1));
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (attackEffect.dealDamage && attackEffect.applyStatusEffect) //deal damage && apply status
            {
                // Damage plus status is only described for Targeted and Universal, with {0} the
                // damage, {1} the stacks and {2} the status.
                switch (attackEffect.targetingMode)
                {
                    case AttackEffect.AttackTargetingMode.Targeted:
                        if (hasMultipleStatusEffects)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageApplyStatus.SingleTarget, dmgStr, effectStackStr, effectStr), SigilEffectType.None, 2));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageApplyStatusSingle.SingleTarget, dmgStr, effectStackStr, effectStr), SigilEffectType.None, 2));
                        }
                        break;
                    case AttackEffect.AttackTargetingMode.Universal:
                        if (hasMultipleStatusEffects)
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageApplyStatus.UniversalTarget, dmgStr, effectStackStr, effectStr), SigilEffectType.None, 2));
                        }
                        else
                        {
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamageApplyStatusSingle.UniversalTarget, dmgStr, effectStackStr, effectStr), SigilEffectType.None, 2));
                        }
                        break;
                    default:
                        break;
                }
            }
            // Runs after every branch, even one that added no slot. When the impervious check
            // passes, it then edits the previous slot's subDescription, and with an empty list the
            // indexer throws.
            LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
            // Moves past the attack's whole block using its own parameter count rather than the
            // three entries read here.
            combatParameterIndex += attackEffect.GetCombatParameters().Count;
        }

        /// <summary>
        /// Shows damage without its smart-value part. The value from
        /// GetDamagePerHitFromSmartValue_LocOnly_ForcedSigil is subtracted from the amount and both
        /// display bounds of the default and previewed entries. Example: a previewed 14 with a
        /// returned 12 shows 2. Returns an empty string when either entry is not a DamageInstance.
        /// </summary>
        private static string BeforeSmartValuesFormattedDamage(SigilEffectChain effectChain, int combatParameterIndex,AttackEffect attackEffect, int visualBias, SigilDefinition sourceSigil)
        {
            DamageInstance def = effectChain.DefaultCombatParameters[combatParameterIndex].Copy() as DamageInstance;
            if (def != null)
            {
                DamageInstance prev = effectChain.PreviewedCombatParameters[combatParameterIndex].Copy() as DamageInstance;
                if (prev != null)
                {
                    // The same amount is taken from all six values, so the differences between
                    // default and preview stay as they were.
                    int valueStackToRemove = attackEffect.GetDamagePerHitFromSmartValue_LocOnly_ForcedSigil(sourceSigil);
                    def.damageAmount -= valueStackToRemove;
                    def.minDamage_DisplayOnly -= valueStackToRemove;
                    def.maxDamage_DisplayOnly -= valueStackToRemove;

                    prev.damageAmount -= valueStackToRemove;
                    prev.minDamage_DisplayOnly -= valueStackToRemove;
                    prev.maxDamage_DisplayOnly -= valueStackToRemove;

                    return RichTextHelpers.CardDamageFormatter(def, prev, false, visualBias);
                }
            }
            return "";
        }

        /// <summary>
        /// Overload for player damage. It does the same subtraction, but the amount comes from
        /// GetDamagePerHit_LocOnly_ForcedSigil.
        /// </summary>
        private static string BeforeSmartValuesFormattedDamage(SigilEffectChain effectChain, int combatParameterIndex, DealPlayerDamageEffect playerDamageEffect, int visualBias, SigilDefinition sourceSigil)
        {
            DamageInstance def = effectChain.DefaultCombatParameters[combatParameterIndex].Copy() as DamageInstance;
            if (def != null)
            {
                DamageInstance prev = effectChain.PreviewedCombatParameters[combatParameterIndex].Copy() as DamageInstance;
                if (prev != null)
                {
                    int valueStackToRemove = playerDamageEffect.GetDamagePerHit_LocOnly_ForcedSigil(sourceSigil);
                    def.damageAmount -= valueStackToRemove;
                    def.minDamage_DisplayOnly -= valueStackToRemove;
                    def.maxDamage_DisplayOnly -= valueStackToRemove;

                    prev.damageAmount -= valueStackToRemove;
                    prev.minDamage_DisplayOnly -= valueStackToRemove;
                    prev.maxDamage_DisplayOnly -= valueStackToRemove;

                    return RichTextHelpers.CardDamageFormatter(def, prev, false, visualBias);
                }
            }
            return "";
        }

        /// <summary>
        /// Works on the ApplyEffectInstance at +1. The default entry first gets GetOffsetStacks()
        /// added when that delegate is set; the preview does not. Both then lose the smart-value
        /// stacks. Example: default 2 with offset 1, preview 5, smart part 3 gives a default of 0
        /// and a preview of 2.
        /// </summary>
        private static string BeforeSmartValuesFormattedStatusStacks(SigilEffectChain effectChain, int combatParameterIndex, AttackEffect attackEffect, int visualBias, SigilDefinition sourceSigil)
        {
            ApplyEffectInstance def = effectChain.DefaultCombatParameters[combatParameterIndex + 1].Copy() as ApplyEffectInstance;
            if (def != null)
            {
                ApplyEffectInstance prev = effectChain.PreviewedCombatParameters[combatParameterIndex + 1].Copy() as ApplyEffectInstance;
                if (prev != null)
                {
                    if (def.effect.GetOffsetStacks != null)
                    {
                        def.effect.stacks += def.effect.GetOffsetStacks();
                    }

                    int valueStackToRemove = attackEffect.GetStatusStacksPerHit_LocOnly_ForcedSigil(sourceSigil);
                    def.effect.stacks -= valueStackToRemove;

                    prev.effect.stacks -= valueStackToRemove;
                    
                    return RichTextHelpers.CardEffectStackFormatter(def, prev);
                }
            }
            return "";
        }

        /// <summary>
        /// Adds a damage-reduction notice naming the Impervious status to the last slot when the
        /// previewed DamageInstance at the index has any impervious hits. Assigning subDescription
        /// replaces any earlier notice on that slot.
        /// </summary>
        private static void LocalizeImperviousWarning(SigilEffectChain effectChain, int combatParameterIndex, List<ActionSlotData> outputSlots)
        {
            if (((DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]).imperviousHits > 0)
            {
                outputSlots[outputSlots.Count - 1].subDescription = RichTextHelpers.ImperviousWarningFormatter(string.Format(ScriptLocalization.Subsegments_StatusEffectNotice.DamageReduction, RichTextHelpers.StatusEffectFormatter(new StatusEffect(StatusEffect.Status.Impervious, 1, false))));
            }
        }

        /// <summary>
        /// drawAsManyCardsAsDiscarded picks the dynamic template; otherwise numberOfCardsToDraw
        /// fills {0}.
        /// </summary>
        private void LocalizeDiscardAllCardsAndDrawEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DiscardAllCardsThenDrawEffect discardAllCardsAndDrawEffect)
        {
            if(discardAllCardsAndDrawEffect.drawAsManyCardsAsDiscarded)
            {
                outputSlots.Add(new ActionSlotData(Segments_DiscardAllCardsAndDraw.Dynamic, SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_DiscardAllCardsAndDraw.Fixed, discardAllCardsAndDrawEffect.numberOfCardsToDraw), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Counts 1 and 2 have dedicated templates; any other value, including 0, fills {0} of
        /// Multiple.
        /// </summary>
        private void LocalizeApplyRunesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ApplyRunesEffect applyRunesEffect)
        {
            if(applyRunesEffect.timesToApply == 1)
            {
                outputSlots.Add(new ActionSlotData(Segments_RuneEffect_ApplyRunes.Single, SigilEffectType.None, 1));
            }
            else if(applyRunesEffect.timesToApply == 2)
            {
                outputSlots.Add(new ActionSlotData(Segments_RuneEffect_ApplyRunes.Double, SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_RuneEffect_ApplyRunes.Multiple, applyRunesEffect.timesToApply), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Requires exactly one attribute added and none removed. {0} is the card name, {1} the
        /// draw pile title, {2} the discard pile title and {3} the attribute.
        /// </summary>
        private static void LocalizeInfuseAllCardsWithNameEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, InfuseAllCardsWithNameEffect infuseAllWithNameEffect)
        {
            if (infuseAllWithNameEffect.attributesToAdd.Count == 1 && infuseAllWithNameEffect.attributesToRemove.Count == 0)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.AllCopiesOfCard, RichTextHelpers.CardNameFormatter(infuseAllWithNameEffect.sigilToInfuse.GetSigilDefinition()), 
                    RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(CombatPileType.DrawPile).GetTitle()), RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(CombatPileType.DiscardPile).GetTitle()),
                    infuseAllWithNameEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));

            }
            else
            {
                outputSlots.Add(new ActionSlotData("LOC ERROR: LocalizeInfuseAllCardsWithNameEffect", SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Each label is the sprite term followed by the trigger text, concatenated with no
        /// separator. Trigger types outside the eight listed keep the fixed default string.
        /// </summary>
        private static string SigilTriggerToString(SigilTriggerType triggerType)
        {
            string returned = "<NOT LOC>";
            switch (triggerType)
            {
                case SigilTriggerType.OnPlayed:
                    returned = ScriptLocalization.Sprites.TriggerCast + ScriptLocalization.Triggers.OnPlay;
                    break;
                case SigilTriggerType.OnTurnStart:
                    returned = ScriptLocalization.Sprites.TriggerTurnStart + ScriptLocalization.Triggers.PlayerTurnStart;
                    break;
                case SigilTriggerType.OnTurnEnd:
                    returned = ScriptLocalization.Sprites.TriggerTurnEnd + ScriptLocalization.Triggers.PlayerTurnEnd;
                    break;
                case SigilTriggerType.OnSpread:
                    returned = ScriptLocalization.Sprites.TriggerOnSpread + ScriptLocalization.Triggers.OnSpread;
                    break;
                case SigilTriggerType.OnExpire:
                    returned = ScriptLocalization.Sprites.TriggerOnExpire + ScriptLocalization.Triggers.OnExpire;
                    break;
                case SigilTriggerType.OnPlayerTakeDamage:
                    returned = ScriptLocalization.Sprites.TriggerTakeDamage + ScriptLocalization.Triggers.PlayerTakeDamage;
                    break;
                case SigilTriggerType.OnBoardFilled:
                    returned = ScriptLocalization.Sprites.TriggerBoardFilled + ScriptLocalization.Triggers.BoardFill;
                    break;
                case SigilTriggerType.OnPlayed_OverAsh:
                    returned = ScriptLocalization.Sprites.TriggerAshen + ScriptLocalization.Triggers.Ashen;
                    break;
                default:
                    break;
            }

            return returned;
        }

        /// <summary>
        /// A single trigger with rune activation has no template, and triggerAll chooses AllSigils
        /// over SingleTarget. Two triggers are only described with rune activation on one target;
        /// their labels are {0} and {1}.
        /// </summary>
        private void LocalizeActivateOnBoardTriggersEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ActivateOnBoardTriggersEffect onBoardTriggersEffect)
        {
            if (onBoardTriggersEffect.triggers.Count == 1)
            {
                string triggerName = SigilTriggerToString(onBoardTriggersEffect.triggers[0]);

                if(onBoardTriggersEffect.activateRuneEffects)
                {
                    outputSlots.Add(new ActionSlotData("<LOC ERROR> LocalizeActivateOnBoardTriggersEffect", SigilEffectType.None, 1));
                }
                else if (onBoardTriggersEffect.triggerAll)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_TriggerOnBoardEffects.AllSigils, triggerName), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_TriggerOnBoardEffects.SingleTarget, triggerName), SigilEffectType.None, 1));
                }
            }
            else if(onBoardTriggersEffect.activateRuneEffects && !onBoardTriggersEffect.triggerAll && onBoardTriggersEffect.triggers.Count == 2)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_TriggerOnBoardEffects_RuneAndTwoTriggers.SingleTarget, SigilTriggerToString(onBoardTriggersEffect.triggers[0]), SigilTriggerToString(onBoardTriggersEffect.triggers[1])), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData("<LOC ERROR> LocalizeActivateOnBoardTriggersEffect", SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// Inspects the wrapped effect's type and the trigger kind. Every recognized pairing adds
        /// one slot and returns. Everything else, including a recognized effect with an unhandled
        /// trigger, falls through to the literal slot at the end.
        /// </summary>
        private void LocalizeOnBoardTriggerEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, OnBoardTriggerEffect onBoardTriggerEffect)
        {
            ChangeSigilOnBoardPropertiesEffect changeSigilOnBoardPropertiesEffect = onBoardTriggerEffect.effectToTrigger as ChangeSigilOnBoardPropertiesEffect;
            if (changeSigilOnBoardPropertiesEffect != null)
            {
                // Both attribute lists are counted without null checks, and only
                // attributesToAdd[0] is shown.
                if(onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.CardExhausted && changeSigilOnBoardPropertiesEffect.targetsSelf && changeSigilOnBoardPropertiesEffect.attributesToAdd.Count == 1 && changeSigilOnBoardPropertiesEffect.attributesToRemove.Count == 0)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_ChangeSigilPropertiesEffect_CardExhausted.Self, changeSigilOnBoardPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                    return;
                }
            }
            else
            {
                SpawnSigilSpiralEffect spawnSigilSpiralEffect = onBoardTriggerEffect.effectToTrigger as SpawnSigilSpiralEffect;
                if (spawnSigilSpiralEffect != null)
                {
                    string placementName = RichTextHelpers.CardNameFormatter(spawnSigilSpiralEffect.sigilToSpawn);
                    // {0} is the placement count and {1} the spawned sigil's formatted name.
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_SpawnSpiral_WhenSigilPlayed.Multiple, spawnSigilSpiralEffect.placementCount, placementName), SigilEffectType.None, 1));
                    return;
                }
                else
                {
                    AttackEffect attackEffect = onBoardTriggerEffect.effectToTrigger as AttackEffect;
                    if (attackEffect != null)
                    {
                        if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.AdditionalCardDrawn)
                        {
                            if (attackEffect.targetingMode == AttackEffect.AttackTargetingMode.Universal && !attackEffect.applyStatusEffect)
                            {
                                // The damage text reads the entry at the current index, but this
                                // helper never advances the index, so the next effect reads from
                                // the same position.
                                string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_AttackEffect_AdditionalCardDrawn.Universal, dmgStr), SigilEffectType.None, 1));
                                LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
                                return;
                            }
                        }
                        else if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.SmallSigilPlayed)
                        {
                            if (attackEffect.targetingMode == AttackEffect.AttackTargetingMode.LowHealth && !attackEffect.applyStatusEffect)
                            {
                                string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_AttackEffect_SmallSigilPlayed.LowHealth, dmgStr), SigilEffectType.None, 1));
                                LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
                                return;
                            }
                        }
                        else if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.SigilPlayed)
                        {
                            if (attackEffect.targetingMode == AttackEffect.AttackTargetingMode.Universal && !attackEffect.applyStatusEffect)
                            {
                                string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_AttackEffect_CardDrawn.Universal, dmgStr), SigilEffectType.None, 1));
                                LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
                                return;
                            }
                            else if (attackEffect.targetingMode == AttackEffect.AttackTargetingMode.LowHealth && !attackEffect.applyStatusEffect)
                            {
                                string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_AttackEffect_CardDrawn.LowHealth, dmgStr), SigilEffectType.None, 1));
                                LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
                                return;
                            }
                        }
                        else if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.CardLeftExhaustPile)
                        {
                            if (attackEffect.targetingMode == AttackEffect.AttackTargetingMode.Universal && !attackEffect.applyStatusEffect)
                            {
                                string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
                                outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardTrigger_AttackEffect_CardLeftPile.Universal, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(CombatPileType.TrashPile).GetTitle()), dmgStr), SigilEffectType.None, 1));
                                LocalizeImperviousWarning(effectChain, combatParameterIndex, outputSlots);
                                return;
                            }
                        }
                        else if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.SpecificEnemyDied)
                        {
                            // Enemy-died triggers show damage without checking the targeting mode
                            // and without the impervious notice.
                            string dmgStr = RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]);
                            outputSlots.Add(new ActionSlotData(string.Format(Segments_DealDamage.BossTargetRemovalSpecial, dmgStr), SigilEffectType.None, 1));
                            return;
                        }
                    }
                    else
                    {
                        SigilMostRecentRemoveEffect mostRecentRemoveEffect = onBoardTriggerEffect.effectToTrigger as SigilMostRecentRemoveEffect;
                        if (mostRecentRemoveEffect != null)
                        {
                            if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.FirstSigilPlayedThisTurn)
                            {
                                outputSlots.Add(new ActionSlotData(Segments_OnBoardTrigger_RemoveEffect.FirstSigilPlayed, SigilEffectType.None, 1));
                                return;
                            }
                        }
                        else
                        {
                            DrawCardEffect drawCardEffect = onBoardTriggerEffect.effectToTrigger as DrawCardEffect;
                            if (drawCardEffect != null)
                            {
                                if (onBoardTriggerEffect.trigger == OnBoardTriggerEffect.TriggerType.EnemyReceiveStatusFromPlayer)
                                {
                                    outputSlots.Add(new ActionSlotData(Segments_OnBoardTrigger_DrawEffect.StatusApplied, SigilEffectType.None, 1));
                                    return;
                                }

                            }
                        }
                    }
                }
            }
            outputSlots.Add(new ActionSlotData("ERROR: LocalizeOnBoardTriggerEffect", SigilEffectType.None, 1));
        }

        /// <summary>
        /// Exhaust triggers need exactly one allowed source pile, and extra-draw triggers also need
        /// the hand as destination. Every other case reaches the literal slot.
        /// </summary>
        private void LocalizeTutorOnEventEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TutorThisCardOnEventEffect tutorOnEventEffect)
        {
            switch (tutorOnEventEffect.triggerType)
            {
                case OnBoardTriggerEffect.TriggerType.CardExhausted:
                    if (tutorOnEventEffect.allowedSourcePiles.Count == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_TutorOnEvent_OnCardExhaust.PileToHand, Helpers.CombatPileTypeToDefinedTerm(tutorOnEventEffect.allowedSourcePiles[0]).GetTitle()), SigilEffectType.None, 1));
                        return;
                    }
                    break;
                case OnBoardTriggerEffect.TriggerType.AdditionalCardDrawn:
                    if (tutorOnEventEffect.destinationPile == CombatPileType.InHand && tutorOnEventEffect.allowedSourcePiles.Count == 1)
                    {
                        outputSlots.Add(new ActionSlotData(string.Format(Segments_TutorOnEvent_OnAdditionalDraw.PileToHand, Helpers.CombatPileTypeToDefinedTerm(tutorOnEventEffect.allowedSourcePiles[0]).GetTitle()), SigilEffectType.None, 1));
                        return;
                    }
                    break;
                default:
                    break;

            }
            outputSlots.Add(new ActionSlotData("<LOC ERROR: LocalizeTutorOnEventEffect>", SigilEffectType.None, 1));
        }

        /// <summary>
        /// For wrapped player damage, the sign picks damage or heal as in
        /// LocalizeDealPlayerDamageEffect, and the index moves by one. Card creation reads no
        /// parameters and names the card and destination pile. Anything else is a literal slot.
        /// </summary>
        private void LocalizeTurnEndInHandTriggerEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, TurnEndInHandTriggerEffect turnEndInHandTriggerEffect)
        {
            DealPlayerDamageEffect playerDamageEffect = turnEndInHandTriggerEffect.effectToTrigger as DealPlayerDamageEffect;
            if (playerDamageEffect != null)
            {
                if (((DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]).damageAmount >= 0)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_TurnEndInHand.PlayerDamage,RichTextHelpers.CardDamageFormatter((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex], (DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex])), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_TurnEndInHand.PlayerHeal, RichTextHelpers.CardDamageFormatter(((DamageInstance)effectChain.DefaultCombatParameters[combatParameterIndex]).Inverted(), ((DamageInstance)effectChain.PreviewedCombatParameters[combatParameterIndex]).Inverted())), SigilEffectType.None, 1));
                }
                combatParameterIndex++;
                return;
            }

            CreateCardEffect createCardEffect = turnEndInHandTriggerEffect.effectToTrigger as CreateCardEffect;
            if (createCardEffect != null)
            {
                string cardName = "<LOC ERROR>";
                SigilDefinition def = createCardEffect.toCreateSigil;
                if (def != null)
                {
                    cardName = RichTextHelpers.CardNameFormatter(def);
                }
                outputSlots.Add(new ActionSlotData(string.Format(Segments_TurnEndInHand.CreateCard, cardName, Helpers.CombatPileTypeToDefinedTerm(createCardEffect.destinationPile).GetTitle()), SigilEffectType.None, 1));
                return;
            }
            outputSlots.Add(new ActionSlotData("<LOC ERROR: LocalizeTurnEndInHandTriggerEffect>", SigilEffectType.None, 1));
        }

        /// <summary>
        /// Only a single additional trigger is described; any other count adds no slot, and the
        /// effect's terms go to the previous slot.
        /// </summary>
        private void LocalizeDuplicateOnBoardEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DuplicateTriggersWhileOnBoardEffect duplicateTriggersEffect)
        {
            if (duplicateTriggersEffect.numberOfAdditionalTriggers == 1)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_OnBoardDuplicate.Single, SigilTriggerToString(duplicateTriggersEffect.triggerType)), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// allPiles is checked first: an excluded keyword with exactly two attributes, then a
        /// single attribute. Otherwise the hand or a named pile is used, each reading
        /// attributesToAdd[0] without a count check.
        /// </summary>
        private void LocalizeChangeCardGroupPropertiesEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ChangeCardGroupPropertiesEffect changeCardGroupPropertiesEffect)
        {
            if(changeCardGroupPropertiesEffect.allPiles)
            {
                if (changeCardGroupPropertiesEffect.mustNotHaveTheseKeywords?.Count > 0 && changeCardGroupPropertiesEffect.attributesToAdd.Count == 2)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute_AllWithoutKeyword.Two, new SpecialAttribute() { type = changeCardGroupPropertiesEffect.mustNotHaveTheseKeywords[0] }.GetLocalization(false), changeCardGroupPropertiesEffect.attributesToAdd[0].GetLocalization(), changeCardGroupPropertiesEffect.attributesToAdd[1].GetLocalization()), SigilEffectType.None, 1));
                }
                else if (changeCardGroupPropertiesEffect.attributesToAdd.Count == 1)
                {
                    outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.AllCards, changeCardGroupPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
                }
                else
                {
                    outputSlots.Add(new ActionSlotData("<LOC ERROR: LocalizeChangeCardGroupPropertiesEffect>", SigilEffectType.None, 1));
                }
            }
            else if(changeCardGroupPropertiesEffect.targetPile == CombatPileType.InHand)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.AllCardsInHand, changeCardGroupPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_GainAttribute.AllCardsInPile, RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(changeCardGroupPropertiesEffect.targetPile).GetTitle()), changeCardGroupPropertiesEffect.attributesToAdd[0].GetLocalization()), SigilEffectType.None, 1));
            }
        }

        /// <summary>
        /// {0} is the trigger label and {1} the pile title; mustBeSmall picks the Small template.
        /// </summary>
        private void LocalizeActivateInPileTriggerEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, ActivateInPileTriggerEffect inPileTriggerEffect)
        {
            if(inPileTriggerEffect.mustBeSmall)
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_TriggerInPileEffects_SingleTarget.Small, SigilTriggerToString(inPileTriggerEffect.trigger), RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(inPileTriggerEffect.pile).GetTitle())), SigilEffectType.None, 1));
            }
            else
            {
                outputSlots.Add(new ActionSlotData(string.Format(Segments_TriggerInPileEffects.SingleTarget, SigilTriggerToString(inPileTriggerEffect.trigger), RichTextHelpers.parameterFormatting.ApplyToString(Helpers.CombatPileTypeToDefinedTerm(inPileTriggerEffect.pile).GetTitle())), SigilEffectType.None, 1));
            }
        }
        /// <summary>
        /// threshold is the only argument, {0}, and no parameters are read.
        /// </summary>
        private void LocalizeDrawUntilThresholdEffect(SigilEffectChain effectChain, ref int combatParameterIndex, List<ActionSlotData> outputSlots, ref int effectIndex, DrawCardUntilThresholdEffect drawUntilThresholdEffect)
        {
            outputSlots.Add(new ActionSlotData(string.Format(Segments_DrawCard.UntilThreshold, drawUntilThresholdEffect.threshold), SigilEffectType.None, 1));
        }
    }
}
