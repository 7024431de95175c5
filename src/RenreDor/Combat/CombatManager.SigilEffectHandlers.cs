/*
 * Resolves each queued sigil effect by matching its runtime type and handing it to an async
 * handler that changes the board, piles, enemies or player and awaits the visuals. Playing a sigil
 * runs a fixed chain of queued steps: Preplace caches adjacency and overlap, TryTargeting may
 * store an early target in pendingSelection, Place swaps in a board copy, the rune steps hit
 * enemies by sector, and CompletePlacement files the card away. Handlers that prompt go through
 * ResolveSelection, which hands over a stored early target once before asking SelectionManager.
 * Follow-up effects go to the head of SigilEffectBuffer through QueueFront, or to its tail with
 * AddLast. Random picks run inside a CardRewardManager RNG context.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Encounters;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Shared;
using RenreDor.Sigils.Effects;
using BrivoTro.Utilities;
using UnityEngine;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// The target picked by SigilTryTargetingEffect before placement. The first later effect
        /// asking for the same kind of selection takes it instead of prompting again.
        /// </summary>
        private SelectionTarget pendingSelection;

        /// <summary>
        /// GainDustEffects already paid out in the current encounter.
        /// </summary>
        private readonly HashSet<SigilEffect> dustGiven = new HashSet<SigilEffect>();
        /// <summary>
        /// The encounter that dustGiven belongs to; GainDust clears the set when mostRecentCombat
        /// no longer matches it.
        /// </summary>
        private CombatEncounterData dustEncounter;

        /// <summary>
        /// Resolves one queued effect. Each effect type goes to its own step; passive WhileOnBoard
        /// effects act through ProcessOnBoardCombatParameter and need nothing here.
        /// </summary>
        private async UniTask ProcessEffect(SigilEffect effect)
        {
            // A null entry in the queue is skipped without a warning.
            if (effect == null) return;
            // Cases are type patterns tested top to bottom, and the first one that matches handles
            // the effect.
            switch (effect)
            {
                // Placement steps queued by PlaySigil
                case SigilPreplacementEffect e: await Preplace(e); break;
                // Stores the early target in pendingSelection, or cancels the whole play when the
                // player backs out.
                case SigilTryTargetingEffect e: await TryTargeting(e); break;
                case SigilPlacementEffect e: await Place(e); break;
                case SigilApplyShieldEffect e: await ApplyShieldRunes(e); break;
                case SigilApplyTileDamageEffect e: await ApplyDamageRunes(e); break;
                case SigilPlacementCompleteEffect e: await CompletePlacement(e); break;
                case SigilExhaustEffect e: await ExhaustPlayedCard(e); break;
                case SigilFlashOnBoardEffect_VisualOnly e: boardManager.FlashOverglowOfSigil(e.Sigil); break;

                // Attack and defence
                case AttackEffect e: await Attack(e); break;
                case DamageFromShieldEffect e: await DamageFromShield(e); break;
                case InstantKillEffect e: await InstantKill(e); break;
                case BurnEffect e: await BurnSigil(e.Sigil); break;
                case SigilTargetedBurnEffect e: await TargetedBurn(e); break;
                // The damage parameters are worked out from the effect's own sigil, so its
                // modifiers are applied before DamagePlayer reads them.
                case DealPlayerDamageEffect e: await DamagePlayer(e, e.GetCombatParameters(e.Sigil)); break;
                case DealPlayerDamageIfSigilEffect e: await DamagePlayerIfSigil(e); break;
                case PlayerHealToThresholdEffect e: await HealToThreshold(e); break;

                // Card flow
                case DrawCardEffect e: await DrawFromEffect(e); break;
                // Draws the gap between the threshold and the current hand size: a threshold of 5
                // with 3 cards in hand asks for 2. A full hand gives zero or a negative count,
                // which is passed on unchanged.
                case DrawCardUntilThresholdEffect e: await DrawCards(e.threshold.GetValue(e.Sigil) - combatPiles[CombatPileType.InHand].Count); break;
                case DiscardTargetedCardEffect e: await DiscardTargeted(e); break;
                case DiscardAllCardsThenDrawEffect e: await DiscardAllThenDraw(e); break;
                case TutorEffect e: await Tutor(e); break;
                case TutorThisCardEffect e: await TutorThisCard(e); break;
                case TopOfDrawPileEffect e: await TopOfPile(e); break;
                case ShufflePileEffect e: await Shuffle(e.pileToShuffle); break;
                case CreateCardEffect e: await CreateCards(e); break;
                case CreateRandomSigilEffect e: await CreateRandomCards(e); break;
                case SelfCardCloneEffect e: await CloneThisCard(e); break;
                case ExhaustCardAndSplitEffect e: await ExhaustAndSplit(e); break;
                case TransformEffect e: TransformCard(e); break;

                // Card changes
                case ChangeThisCardPropertiesEffect e: await ChangeThisCard(e); break;
                case ChangeTargetedCardPropertiesEffect e: await ChangeTargetedCard(e); break;
                case ChangeCardGroupPropertiesEffect e: await ChangeCardGroup(e); break;
                case ChangeSigilOnBoardPropertiesEffect e: await ChangeSigilOnBoard(e); break;
                case ChangeTargetedCardShapeEffect e: await ChangeTargetedShape(e); break;
                // Forces the new shape onto the card behind the effect, not onto its board copy.
                case ForceCardChangeShapeEffect e: await SetCardShape(CardOf(e), e.newShape, true); break;
                case TargetedCardSwapShapeEffect e: await SwapShapes(e); break;
                // A card qualifies only when it has every required attribute and none of the
                // forbidden ones, with special attributes counted through the All filter.
                case InfuseAllCardsWithKeywordConditionEffect e: await InfuseAll(e.attributesToAdd, e.attributesToRemove, card => e.mustHaveTheseAttributes.All(a => card.HasAttribute(a, SpecialAttributeFilter.All)) && !e.mustNotHaveTheseAttributes.Any(a => card.HasAttribute(a, SpecialAttributeFilter.All))); break;
                // Matches on internal name, so every copy of the named sigil in any pile is
                // changed.
                case InfuseAllCardsWithNameEffect e: await InfuseAll(e.attributesToAdd, e.attributesToRemove, card => card._internalName == e.sigilToInfuse.internalName); break;
                // Each listed rune only has to appear somewhere on the card; listing a rune twice
                // does not require two of it.
                case InfuseAllCardsWithRuneEffect e: await InfuseAll(e.attributesToAdd, e.attributesToRemove, card => e.mustHaveTheseRunes.All(rune => card.AllRunes().Contains(rune))); break;
                case InfuseAllCardsWithShapeEffect e: await InfuseAllWithShape(e); break;
                case TargetedCardAddRunesEffect e: await AddRunesToTargetedCard(e); break;
                case TargetedCardSwapRunesEffect e: await SwapRunes(e); break;
                case SelfCardAddRunesEffect e: await InfuseRunes(CardOf(e), e.addedTileType, e.addedTileCount.GetValue(e.Sigil)); break;
                case SelfCardRemoveAllRunesEffect e: await FadeRunes(CardOf(e)); break;
                case CardPileAddRunesEffect e: await AddRunesToPiles(e); break;
                case ApplyRunesEffect e: await ApplyRunesAgain(e); break;

                // Board
                case SigilSpreadEffect e: await Spread(e); break;
                case SpawnSigilSpiralEffect e: await SpawnSpiral(e); break;
                case GrowSigilShapeSpiralEffect e: await GrowShape(CardOf(e), e.additionalTiles); break;
                case SigilChipEffect e: await Chip(e); break;
                case SigilClearAdjacentEffect e: await ClearAdjacent(e); break;
                // The board is copied to a list first because expiring sigils changes it while the
                // query runs.
                case RemoveAllSigilsWithKeywordEffect e: await ExpireAll(mainBoard.ToList().Where(s => s.HasAttribute(e.keyword))); break;
                case RemoveAllSigilsWithRuneEffect e: await RemoveRuneSigils(e); break;
                // BoardSigilsNamed sorts nearest to the board centre first, so the removalCount
                // closest matches go.
                case RemoveSigilSpiralEffect e: await ExpireAll(BoardSigilsNamed(e.sigilToRemove).Take(e.removalCount)); break;
                case RemoveSigilsWithinRangeEffect e: await RemoveWithinRange(e); break;
                case SigilMostRecentRemoveEffect e: await RemoveMostRecent(e); break;
                case SigilTargetedRemoveEffect e: await TargetedRemove(e); break;
                case SigilUniversalRemoveEffect e: await ExpireAll(mainBoard.ToList().Where(e.Validate)); break;
                case SigilObliterateEffect e: await Obliterate(CardOf(e)); break;
                case SigilExpireEffect e: await RemoveExpired(e); break;
                // The conditions are checked again when the effect resolves, because the covered
                // sigil may have changed since it was queued.
                case ForceSigilExpireEffect e: if (e.Sigil != null && e.SigilMeetsConditions(e.Sigil)) await ExpireSigil(e.Sigil, true); break;
                case DurabilityTickDownEffect e: await TickDurability(e.Sigil); break;
                case RotateBoardEffect e: await SpinBoard(e.clockwiseRotation); break;
                case AddAttributesOnBoardEffect e: await AddAttributesOnBoard(e); break;
                case AddTargetedAttributeOnBoardEffect e: await AddTargetedAttributeOnBoard(e); break;
                case ConvertAttributesOnBoardEffect e: await ConvertAttributesOnBoard(e); break;

                // Triggers
                case ActivateOnBoardTriggersEffect e: await ActivateOnBoard(e); break;
                // Trigger effects of every picked card are put at the head of the queue, so they
                // resolve before anything queued earlier.
                case ActivateInPileTriggerEffect e: QueueFront((await PickFromSet(e)).SelectMany(card => TriggerEffects(card, e.trigger, e.sigilPose)).ToList()); break;
                case ActivateFromSetTriggerEffect e: QueueFront((await PickFromSet(e)).SelectMany(card => e.triggers.SelectMany(t => TriggerEffects(card, t, e.sigilPose))).ToList()); break;

                // Economy
                case GainDustEffect e: GainDust(e); break;

                // Registrations that act elsewhere: board and pile triggers, adjacency addenda and
                // the WhileOnBoard modifiers.
                case OnBoardTriggerEffect:
                case InPileTriggerEffect:
                case TurnEndInHandTriggerEffect:
                case TutorThisCardOnEventEffect:
                case DuplicateTriggersWhileOnBoardEffect:
                case RepeatEffectsAdjacentEffect:
                case TileTypeAdjacentEffect:
                case OnBoardReinfuseRunesEffect:
                case BuffDamageWhileOnBoardEffect:
                case BuffBossDefenseWhileOnBoardEffect:
                case BuffStatusWhileOnBoardEffect:
                case ConvertStatusWhileOnBoardEffect:
                case ReduceShieldWhileOnBoardEffect:
                    break;
                default:
                    // Any effect type with no case lands here and does nothing apart from the log
                    // line, so a new effect type needs its own case.
                    Debug.LogWarning($"No resolution for {effect.GetType().Name}");
                    break;
            }
        }

        #region Selection

        /// <summary>
        /// Returns the player's answer to the effect's selection requirement, or null when it asks
        /// for none. The target picked before placement is used first.
        /// </summary>
        private async UniTask<SelectionTarget> ResolveSelection(SigilEffect effect)
        {
            var requirement = effect.GetSelectionRequirement();
            if (requirement == null) return null;
            // Types are compared exactly, not by assignability, so a stored target only answers a
            // requirement of the very same selection class.
            if (pendingSelection != null && pendingSelection.GetType() == requirement.GetType())
            {
                var picked = pendingSelection;
                // Cleared on use, so only the first matching effect gets the early target and
                // later ones prompt.
                pendingSelection = null;
                return picked;
            }
            // The requirement's fields are filled in before prompting so the selection knows its
            // context.
            PopulateRequiredSelectionFields(requirement);
            // Cancelling is not allowed here; a null answer just means nothing was chosen.
            return await SelectionManager.Instance.SelectTarget(requirement, false, effect.Sigil);
        }

        #endregion

        #region Placement steps

        private PreviewState EffectPreviewState(SigilEffect effect)
        {
            // Preview state that modifier evaluation receives, built from the effect's pose on the
            // main board.
            return new PreviewState { pose = effect.sigilPose, board = mainBoard, combatManager = this };
        }

        private async UniTask WaitForVisuals()
        {
            // Polls until the visualizer has no queued visuals, so the next step starts after the
            // animation finishes.
            await STasync.WaitUntil(() => !combatVisualizer.UpcomingVisualizationsExist());
        }

        private async UniTask Preplace(SigilPreplacementEffect effect)
        {
            var sigil = effect.Sigil;
            // Drops any early target left over from an earlier play.
            pendingSelection = null;
            // Set only when the card sits in the play area; TryTargeting then allows cancelling
            // and CompletePlacement updates the must-play queue.
            cardBeingPlayedFromHand = CardExistsInPile(sigil, CombatPileType.PlayArea) ? sigil : null;
            // Adjacency and overlap are cached at the intended pose before the sigil is on the
            // board; Place hands both to the board copy.
            sigil.CacheAdjacency(sigil.FindAdjacentSigils(mainBoard, effect.sigilPose));
            sigil.CacheOverlap(mainBoard.CheckCollision(sigil.currentShape.shape, effect.sigilPose));
            if (effect.showVisuals)
            {
                SigilPlacedVisual(sigil, effect.sigilPose);
                await WaitForVisuals();
            }
        }

        /// <summary>
        /// Asks for the first effect's target before the sigil lands. Cancelling takes the card
        /// back to hand and drops the rest of the placement.
        /// </summary>
        private async UniTask TryTargeting(SigilTryTargetingEffect effect)
        {
            // No selection type means no prompt, and pendingSelection stays null.
            if (effect.selectionType == null) return;
            PopulateRequiredSelectionFields(effect.selectionType);
            // Only a card played from hand can be cancelled back.
            bool canCancel = cardBeingPlayedFromHand != null;
            var result = await SelectionManager.Instance.SelectTarget(effect.selectionType, canCancel, effect.Sigil);
            // A null answer counts as a cancel only when cancelling was offered; otherwise the
            // null is stored as the early target.
            if (result == null && canCancel)
            {
                cardBeingPlayedFromHand = null;
                await OnPlacementCanceled();
                return;
            }
            pendingSelection = result;
        }

        /// <summary>
        /// The board holds a copy of the card, linked back to it as its source; every step after
        /// this one acts on that copy. Sigils fully covered by it expire afterwards.
        /// </summary>
        private async UniTask Place(SigilPlacementEffect effect)
        {
            var card = effect.Sigil;
            var pose = effect.sigilPose;
            // Fullness is measured before the copy lands, ignoring Ghost sigils, so OnBoardFilled
            // fires only when this placement completes the board.
            bool wasFull = mainBoard.IsCompletelyFull(IsGhost);

            var placed = card.Copy();
            // The adjacency and overlap cached on the card in Preplace are passed to the board
            // copy, which the rune steps read.
            placed.CacheAdjacency(card.GetCachedAdjacency());
            placed.CacheOverlap(card.GetCachedCollision());
            if (effect.postPlacementEffects != null)
            {
                // Post-placement effects are pointed at the board copy so that they act on the
                // placed sigil and not on the card.
                foreach (var later in effect.postPlacementEffects)
                {
                    later.Sigil = placed;
                }
            }

            var removed = new List<SigilDefinition>();
            // AddObject fills removed with the sigils that this footprint covers.
            mainBoard.AddObject(placed, new LocatedShape(placed.currentShape.shape, pose), ref removed);
            SigilPlayVisual(placed);
            await WaitForVisuals();
            foreach (var covered in removed)
            {
                // Covered sigils are queued at the tail, so their expiry resolves after every
                // effect already waiting; the pose given is the new sigil's.
                SigilEffectBuffer.AddLast(new ForceSigilExpireEffect { Sigil = covered, sigilPose = pose });
            }

            mostRecentlyPlayedSigil = placed;
            mostRecentSigil = placed;
            sigilsPlayedThisTurn.Add(placed);
            bool friendly = !placed.IsEnemySigil();
            // Enemy sigils are not counted, so the check below treats the first friendly sigil of
            // the turn as the first one played.
            if (friendly) combatStats.sigilsPlayed.IncrementValue(1);
            OnSigilCommited.Invoke();
            boardManager.UpdateGlobalPlaceablityVisuals();

            // Mutating sigils update first, then the played event, then first-of-turn, small and
            // board-filled events, in that order.
            await UpdateMutatingSigils();
            await OnSigilPlayed(placed);
            // thisTurnValue is 1 only right after the first friendly placement of the turn.
            if (friendly && combatStats.sigilsPlayed.thisTurnValue == 1) await OnFirstSigilPlayed(placed);
            if (placed.IsSmall()) await OnSmallSigilPlayed(placed);
            if (!wasFull && mainBoard.IsCompletelyFull(IsGhost)) await OnBoardFilled(placed);
        }

        private static bool IsGhost(SigilDefinition sigil)
        {
            // Ghost sigils are left out of the board-full checks in Place.
            return sigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All);
        }

        /// <summary>
        /// Each shield rune gives one rune-strength of shield to every enemy in its sector.
        /// </summary>
        private async UniTask ApplyShieldRunes(SigilApplyShieldEffect effect)
        {
            var sigil = effect.Sigil;
            var adjacency = sigil.GetCachedAdjacency();
            // Each entry pairs a sector with its shield rune count after tube routing; sectors
            // with no runes are skipped.
            foreach (var sector in CountTilesPerSectorPostTube(effect, Tile.TileTypes.Shield, adjacency))
            {
                if (sector.Value <= 0) continue;
                foreach (var enemy in EnemiesInSector(sector.Key))
                {
                    // A fresh rune-strength parameter is made per enemy and run through the
                    // modifiers with that enemy as its target.
                    var shield = sigil.GetOriginalShieldRuneStrength();
                    shield.target = enemy;
                    ProcessSigilCombatParameter(sigil, shield, EffectPreviewState(effect), adjacency);
                    // For example, shieldAmount 2 with 3 shield runes in the sector gives 6
                    // stacks.
                    int stacks = shield.shieldAmount * sector.Value;
                    // A result of zero or less gives no shield, no visuals and no sound.
                    if (stacks <= 0) continue;
                    await boardManager.SigilTriggeredVisuals(sigil);
                    await enemy.ReceiveStatusEffect(new StatusEffect { type = StatusEffect.Status.ShieldApplied, stacks = stacks });
                    AudioManager.Trigger(AudioTrigger.TriggerType.Player_BlockDamage);
                    enemy.regionIndicator.ShowShieldVFX();
                }
            }
            // Enemy intents are refreshed once, after every sector has been handled.
            SelectionManager.Instance.ForceIntentUpdate.Invoke();
        }

        /// <summary>
        /// Each attack rune is one strike of rune strength on every enemy in its sector.
        /// </summary>
        private async UniTask ApplyDamageRunes(SigilApplyTileDamageEffect effect)
        {
            var adjacency = effect.Sigil.GetCachedAdjacency();
            foreach (var sector in CountTilesPerSectorPostTube(effect, Tile.TileTypes.Damage, adjacency))
            {
                if (sector.Value <= 0) continue;
                foreach (var enemy in EnemiesInSector(sector.Key))
                {
                    // A fresh damage instance per enemy, with one strike per attack rune: 3 runes
                    // in a sector mean 3 strikes.
                    var damage = effect.GetDamageInstance();
                    damage.damageCount = sector.Value;
                    await ApplyDamageToEnemy(damage, enemy, effect, adjacency);
                }
            }
        }

        private List<Enemy> EnemiesInSector(Rotation sector)
        {
            // An enemy that covers several sectors is returned for each of them, so runes in each
            // of those sectors hit it.
            return Enemy.GetEnemies().Where(enemy => !enemy.IsDead() && enemy.GetCurrentSectors().Contains(sector)).ToList();
        }

        /// <summary>
        /// The played card leaves the play area for the discard pile, or the trash when it was
        /// exhausted.
        /// </summary>
        private async UniTask CompletePlacement(SigilPlacementCompleteEffect effect)
        {
            // Clears any early target that no step used.
            pendingSelection = null;
            // Works on the pile card, since the effect's sigil may be the board copy.
            var card = effect.Sigil.GetSourceSigilSafe();
            if (CardExistsInPile(card, CombatPileType.PlayArea))
            {
                // wasExhausted is set by ExhaustPlayedCard while this step is still queued.
                await MoveCard(card, CombatPileType.PlayArea, effect.wasExhausted ? CombatPileType.TrashPile : CombatPileType.DiscardPile);
            }
            // Only plays that started from hand touch the must-play queue.
            if (cardBeingPlayedFromHand != null)
            {
                SelectionManager.Instance.UpdateMustPlayQueueAfterPlacement();
                // The tutorial's first two turns keep the end-turn button disabled until their required plays are made.
                if ((FirstTurnTutorial() || SecondTurnTutorial()) && SelectionManager.Instance.MustPlayQueueEmpty())
                {
                    endTurnButton.button.SetButtonDisabled(false);
                    endTurnButton.SetArrowActive(true);
                }
            }
            // Reset so the next placement starts with no card from hand.
            cardBeingPlayedFromHand = null;
        }

        private async UniTask ExhaustPlayedCard(SigilExhaustEffect effect)
        {
            // If this sigil's completion step is still queued, flagging it is enough:
            // CompletePlacement then sends the card to the trash instead of the discard pile.
            var complete = SigilEffectBuffer.OfType<SigilPlacementCompleteEffect>().FirstOrDefault(c => c.Sigil == effect.Sigil);
            if (complete != null)
            {
                complete.wasExhausted = true;
                return;
            }
            var card = effect.Sigil.GetSourceSigilSafe();
            // Otherwise the card goes to the trash from the play area or from hand, whichever
            // holds it first.
            foreach (var pile in new[] { CombatPileType.PlayArea, CombatPileType.InHand })
            {
                if (CardExistsInPile(card, pile))
                {
                    await MoveCard(card, pile, CombatPileType.TrashPile);
                    return;
                }
            }
        }

        #endregion

        #region Attack and defence

        /// <summary>
        /// Filter for multi-target attacks; enemies immune to multihit are left out.
        /// </summary>
        private static bool Hittable(Enemy enemy) => enemy != null && !enemy.IsDead() && !enemy.ImmuneToMultihit();

        private async UniTask<List<Enemy>> AttackTargets(AttackEffect effect)
        {
            var all = Enemy.GetEnemies().Where(Hittable).ToList();
            switch (effect.targetingMode)
            {
                case AttackEffect.AttackTargetingMode.Targeted:
                    // A targeted attack skips the multihit filter and checks only that the chosen
                    // enemy is alive.
                    var picked = (await ResolveSelection(effect) as SingleEnemyTarget)?.targetedEnemy;
                    return picked != null && !picked.IsDead() ? new List<Enemy> { picked } : new List<Enemy>();
                case AttackEffect.AttackTargetingMode.Universal:
                    return all;
                case AttackEffect.AttackTargetingMode.LowHealth:
                    return OneOrNone(Enemy.GetLowestHealthEnemy());
                case AttackEffect.AttackTargetingMode.HighHealth:
                    return OneOrNone(Enemy.GetHighestHealthEnemy());
                case AttackEffect.AttackTargetingMode.Boss:
                    return OneOrNone(Enemy.GetBossEnemy());
                case AttackEffect.AttackTargetingMode.NotAttacking:
                    return all.Where(enemy => !enemy.HasAttackIntent()).ToList();
                case AttackEffect.AttackTargetingMode.Random:
                    // Guards the empty case before indexing; Random.Range with int bounds excludes
                    // the upper bound, so the index stays within the list.
                    if (all.Count == 0) return all;
                    // The pick draws from the Combat_Other randomness stream.
                    using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_Other))
                    {
                        return new List<Enemy> { all[Random.Range(0, all.Count)] };
                    }
            }
            // A mode with no case yields no targets.
            return new List<Enemy>();
        }

        private static List<Enemy> OneOrNone(Enemy enemy)
        {
            return enemy != null && !enemy.IsDead() ? new List<Enemy> { enemy } : new List<Enemy>();
        }

        /// <summary>
        /// Per target: the hits with the on-hit status, then the status removal, then the status
        /// multiplication, then the conditional extra hit.
        /// </summary>
        private async UniTask Attack(AttackEffect effect)
        {
            var adjacency = effect.Sigil.GetCachedAdjacency();
            foreach (var enemy in await AttackTargets(effect))
            {
                // Parameters are recomputed per enemy: index 0 is the hit, 1 the on-hit status, 2
                // the extra hit.
                var parameters = effect.GetCombatParameters(effect.Sigil);
                var status = effect.applyStatusEffect ? (ApplyEffectInstance)parameters[1] : null;
                await ApplyDamageAndStatusToEnemy((DamageInstance)parameters[0], status, enemy, effect, adjacency);
                // Once the enemy dies, its removal, multiplication and extra hit are skipped.
                if (enemy.IsDead()) continue;
                if (effect.removeStatusEffect)
                {
                    await RemoveStatusEffectFromEnemy(effect.onHitRemoveStatusEffect, enemy);
                }
                if (status != null && effect.multiplyStatusEffect)
                {
                    // Adds have × (multiplier − 1) so the total becomes have × multiplier: 3
                    // stacks with multiplier 3 adds 6 for 9 in all.
                    int have = enemy.CountStacksOf(status.effect.type);
                    int multiplier = effect.thenMultiplyByThisAmount.GetValue(effect.Sigil);
                    // No stacks, or a multiplier of 1 or less, leaves the status as it is.
                    if (have > 0 && multiplier > 1)
                    {
                        await enemy.ReceiveStatusEffect(new StatusEffect { type = status.effect.type, stacks = have * (multiplier - 1), affectAllies = status.effect.affectAllies });
                    }
                }
                if (!enemy.IsDead() && effect.ShouldApplyExtraHit())
                {
                    await ApplyDamageToEnemy((DamageInstance)parameters[2], enemy, effect, adjacency);
                }
            }
        }

        private async UniTask DamageFromShield(DamageFromShieldEffect effect)
        {
            // Hits each living enemy that is not multihit-immune, with the parameters recomputed
            // per enemy.
            foreach (var enemy in Enemy.GetEnemies().Where(Hittable).ToList())
            {
                await ApplyDamageToEnemy((DamageInstance)effect.GetCombatParameters(effect.Sigil)[0], enemy, effect);
            }
        }

        private async UniTask InstantKill(InstantKillEffect effect)
        {
            // Either every living enemy or the one chosen enemy; a dead or missing choice gives no
            // targets.
            var targets = effect.affectsAll
                ? Enemy.GetEnemies().Where(enemy => !enemy.IsDead()).ToList()
                : OneOrNone((await ResolveSelection(effect) as SingleEnemyTarget)?.targetedEnemy);
            foreach (var enemy in targets)
            {
                // Bosses are skipped unless the effect allows them.
                if (enemy.isBoss && !effect.canAffectBoss) continue;
                await boardManager.SigilTriggeredVisuals(effect.Sigil);
                await enemy.InstantKillEnemy();
            }
        }

        /// <summary>
        /// A negative amount heals the player instead, as the card text shows it.
        /// </summary>
        private async UniTask DamagePlayer(SigilEffect effect, List<CombatParameter> parameters)
        {
            var damage = (DamageInstance)parameters[0];
            if (damage.damageAmount < 0)
            {
                // Heals −damageAmount × max(1, damageCount): an amount of −2 with count 3 heals 6,
                // and with count 0 heals 2.
                await playerRepresentation.ProcessHealing_AndTrackStat(-damage.damageAmount * Mathf.Max(1, damage.damageCount));
                return;
            }
            ApplyDamageToPlayer(damage, effect);
            // A short pause after damage so the hits do not land at the same instant.
            await UniTask.WaitForSeconds(0.1f);
        }

        /// <summary>
        /// A burning sigil turns to ash: an Ash sigil of its footprint takes its place.
        /// </summary>
        private async UniTask BurnSigil(SigilDefinition sigil)
        {
            // Nothing happens for a sigil that has left the board or is already ash.
            if (sigil == null || !mainBoard.ContainsObject(sigil) || sigil.IsAshSigil()) return;
            // The pose is read before removal so the ash lands on the same footprint.
            var pose = mainBoard.GetPoseOfObject(sigil);
            var ash = CardSetManager.Instance.GetAshSigil().CreateFromSigil(sigil);
            // The sigil is marked expired and taken off directly instead of going through Expire.
            sigil.isExpired = true;
            mainBoard.RemoveObject(sigil);
            await DirectPlaceSigil_Async(ash, pose);
            OnAfterSigilRemoved.Invoke();
        }

        private async UniTask DamagePlayerIfSigil(DealPlayerDamageIfSigilEffect effect)
        {
            // Any sigil on the board with the required internal name is enough.
            if (mainBoard.ToList().Any(s => s._internalName == effect.requiredSigil.internalName))
            {
                await DamagePlayer(effect, effect.GetCombatParameters(effect.Sigil));
            }
        }

        private async UniTask HealToThreshold(PlayerHealToThresholdEffect effect)
        {
            var state = playerRepresentation.state;
            // Heals up to the lower of threshold and max health: threshold 20, max 30 and current
            // 12 heal 8; current health at or above that heals nothing.
            int missing = Mathf.Min(effect.threshold, state.maxHealth) - state.curHealth;
            if (missing > 0) await playerRepresentation.ProcessHealing_AndTrackStat(missing);
        }

        private async UniTask TargetedBurn(SigilTargetedBurnEffect effect)
        {
            var target = (await ResolveSelection(effect) as SingleSigilOnBoardTarget)?.targetedSigil;
            if (target == null || !effect.Validate(target)) return;
            // Remembered targets are what CreateCards reads when useRememberedTargetSigil is set.
            if (effect.rememberTarget) effect.Sigil.rememberedTargetSigils.Add(target);
            await BurnSigil(target);
        }

        #endregion

        #region Cards

        /// <summary>
        /// The card behind an effect: the pile card a board sigil was copied from, or the sigil
        /// itself when it is a pile card.
        /// </summary>
        private static SigilDefinition CardOf(SigilEffect effect) => effect.Sigil?.GetSourceSigilSafe();

        /// <summary>
        /// "This card": the effect's own sigil and, when it is a board copy, its card as well.
        /// </summary>
        private static IEnumerable<SigilDefinition> ThisCards(SigilEffect effect)
        {
            // Distinct keeps a pile card that is its own source from showing up twice.
            return new[] { effect.Sigil, CardOf(effect) }.Where(card => card != null).Distinct();
        }

        private static T RandomOf<T>(List<T> options)
        {
            // Callers pass a non-empty list; the pick draws from the Combat_Other randomness
            // stream.
            using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_Other))
            {
                return options[Random.Range(0, options.Count)];
            }
        }

        private async UniTask<SigilDefinition> PickCardInHand(SigilEffect effect, bool randomly)
        {
            // The chosen card may come from the early target stored before placement.
            if (!randomly) return (await ResolveSelection(effect) as SingleCardInHandTarget)?.Card?.sigil;
            var hand = combatPiles[CombatPileType.InHand].ToList();
            return hand.Count == 0 ? null : RandomOf(hand);
        }

        private async UniTask<SigilDefinition> PickBoardSigil(SigilEffect effect)
        {
            var sigil = (await ResolveSelection(effect) as SingleSigilOnBoardTarget)?.targetedSigil;
            // A pick that is no longer on the board yields null.
            return mainBoard.ContainsObject(sigil) ? sigil : null;
        }

        private async UniTask<List<SigilDefinition>> PickFromSet(SigilEffect effect)
        {
            // No selection gives an empty list, so callers can loop without checks.
            return (await ResolveSelection(effect) as SigilFromSetSelection)?.targetedSigils ?? new List<SigilDefinition>();
        }

        /// <summary>
        /// Shows a changed card: board sigils take their new shape and attributes, cards in hand
        /// play the upgrade animation.
        /// </summary>
        private async UniTask RefreshCard(SigilDefinition card, bool shapeChanged = false)
        {
            // Only board sigils and cards in hand are refreshed on screen; cards in other piles
            // change with no visual.
            if (mainBoard.ContainsObject(card))
            {
                if (shapeChanged)
                {
                    // The board's footprint is set from currentShape before the sigil's visuals
                    // are rebuilt.
                    mainBoard.UpdateShapeOfObject(card, card.currentShape.shape);
                    boardManager.UpdateSigilShape(card, true, true);
                }
                await TryUpdateSigilAttributes(card, true);
            }
            else if (CardExistsInPile(card, CombatPileType.InHand))
            {
                await SelectionManager.Instance.UpgradeCard(card, 400);
            }
        }

        /// <summary>
        /// stacks at or above zero replaces the stacks of every added attribute.
        /// </summary>
        private async UniTask ChangeAttributes(SigilDefinition card, IEnumerable<SpecialAttribute> add, IEnumerable<SpecialAttribute> remove, int stacks = -1)
        {
            if (card == null) return;
            // A null list is treated as empty; the card is refreshed once after every change.
            foreach (var attribute in add ?? Enumerable.Empty<SpecialAttribute>())
            {
                var added = attribute;
                // A stacks value below zero keeps each attribute's own configured stacks.
                if (stacks >= 0) added.stacks = stacks;
                card.AddDefaultAttribute(added);
            }
            foreach (var attribute in remove ?? Enumerable.Empty<SpecialAttribute>())
            {
                card.SubtractDefaultAttribute(attribute);
            }
            await RefreshCard(card);
        }

        private async UniTask InfuseAll(List<SpecialAttribute> add, List<SpecialAttribute> remove, System.Func<SigilDefinition, bool> condition)
        {
            // The matching cards are listed first so that the changes cannot alter the set being
            // looped over.
            foreach (var card in AllCards().Where(condition).ToList())
            {
                await ChangeAttributes(card, add, remove);
            }
        }

        /// <summary>
        /// Turns plain tiles of the card into runes, one random tile per rune.
        /// </summary>
        private async UniTask InfuseRunes(SigilDefinition card, Tile.TileTypes rune, int count)
        {
            if (card == null || count <= 0) return;
            // Works on a copy of the default shape and makes count swap attempts, each from a
            // plain tile to the rune, with the tile chosen by the Combat_Other stream.
            var shape = card._defaultShape.shape.Copy();
            using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_Other))
            {
                for (int i = 0; i < count; i++)
                {
                    shape.TrySwapRandomTile(Tile.TileTypes.Default, rune);
                }
            }
            // The new shape is forced onto the card, and the shape refresh follows.
            card.SetShape(shape, true);
            await RefreshCard(card, true);
        }

        /// <summary>
        /// Runefade: the card's runes become plain tiles, their places marked for the card art.
        /// </summary>
        private async UniTask FadeRunes(SigilDefinition card)
        {
            if (card == null) return;
            var shape = card._defaultShape.shape.Copy();
            // Every non-standard tile turns plain and its position is added to runeFadePositions.
            foreach (var tile in shape.Tiles.Where(tile => Tile.NonStandardTileTypes.Contains(tile.Value.Type)).ToList())
            {
                card.runeFadePositions.Add(tile.Key);
                shape.AddTile(tile.Key, new Tile(Tile.TileTypes.Default));
            }
            card.SetShape(shape, true);
            await RefreshCard(card, true);
        }

        private async UniTask DiscardAllThenDraw(DiscardAllCardsThenDrawEffect effect)
        {
            int before = combatPiles[CombatPileType.InHand].Count;
            await MovePile(CombatPileType.InHand, effect.destinationPile);
            // The draw count comes from the drop in hand size: 5 cards before and 0 after draw 5.
            int discarded = before - combatPiles[CombatPileType.InHand].Count;
            await DrawCards(effect.drawAsManyCardsAsDiscarded ? discarded : effect.numberOfCardsToDraw);
        }

        private async UniTask TutorThisCard(TutorThisCardEffect effect)
        {
            var card = CardOf(effect);
            // The card is taken from the first allowed pile, in the order listed, that holds it.
            var from = effect.allowedSourcePiles.FirstOrDefault(pile => CardExistsInPile(card, pile));
            if (from == CombatPileType.None) return;
            await MoveCard(card, from, effect.destinationPile, true, effect.destinationPile == CombatPileType.DrawPile);
        }

        private async UniTask TopOfPile(TopOfDrawPileEffect effect)
        {
            foreach (var card in await PickFromSet(effect))
            {
                if (CardExistsInPile(card, effect.sourcePile)) await MoveCard(card, effect.sourcePile, effect.destinationPile, true, true);
            }
        }

        private async UniTask CloneThisCard(SelfCardCloneEffect effect)
        {
            // Makes copyCount copies and stops at the first one CreateCard refuses.
            for (int i = effect.copyCount.GetValue(effect.Sigil); i > 0; i--)
            {
                if (await CreateCard(CardOf(effect), effect.destinationPile) == null) break;
            }
        }

        /// <summary>
        /// The played card becomes another card for the rest of the combat.
        /// </summary>
        private static void TransformCard(TransformEffect effect)
        {
            var into = effect.toTransformSigil.GetSigilDefinition();
            // Nothing happens when the reference gives no definition or the effect has no card.
            if (into != null) CardOf(effect)?.TransformInto(into);
        }

        private async UniTask ChangeThisCard(ChangeThisCardPropertiesEffect effect)
        {
            // −1 keeps each attribute's own stacks; a remembered value overrides them.
            int stacks = effect.useStacksFromRememberedValue ? effect.Sigil.rememberedValue : -1;
            foreach (var card in ThisCards(effect).ToList())
            {
                // With the rune flag set, cards without runes are skipped.
                if (effect.onlyAffectCardsWithRunes && !card.AllRunes().Any()) continue;
                await ChangeAttributes(card, effect.attributesToAdd, effect.attributesToRemove, stacks);
            }
        }

        private async UniTask ChangeSigilOnBoard(ChangeSigilOnBoardPropertiesEffect effect)
        {
            var sigil = effect.targetsSelf ? effect.Sigil : await PickBoardSigil(effect);
            if (sigil == null) return;
            // Each listed type is removed with its current stacks, so the whole count goes.
            var remove = effect.attributesToRemove.Select(type => new SpecialAttribute { type = type, stacks = sigil.GetAttributeStacks(type, false) }).ToList();
            await ChangeAttributes(sigil, effect.attributesToAdd, remove);
        }

        private async UniTask SetCardShape(SigilDefinition card, Shape shape, bool force = false)
        {
            if (card == null || shape == null) return;
            card.SetShape(shape, force);
            await RefreshCard(card, true);
        }

        private async UniTask SwapShapes(TargetedCardSwapShapeEffect effect)
        {
            var cards = (await ResolveSelection(effect) as MultiCardInHandTarget)?.Cards;
            // Needs exactly two chosen cards.
            if (cards == null || cards.Count != 2) return;
            // The first shape is copied before the first card is overwritten, so the second card
            // gets the first card's original shape.
            var firstShape = cards[0].sigil._defaultShape.shape.Copy();
            await SetCardShape(cards[0].sigil, cards[1].sigil._defaultShape.shape);
            await SetCardShape(cards[1].sigil, firstShape);
        }

        private async UniTask InfuseAllWithShape(InfuseAllCardsWithShapeEffect effect)
        {
            var own = CardOf(effect)?._defaultShape.shape;
            // Either the outline matches this card's default shape, or the tile count equals
            // tileCount.
            await InfuseAll(effect.attributesToAdd, effect.attributesToRemove, card => effect.useThisShape
                ? own != null && card._defaultShape.shape.CompareBoundary(own)
                : card.CountTiles() == effect.tileCount);
        }

        /// <summary>
        /// The chosen card gets the effect's runes, or a copy of every rune of
        /// sigilToDrawRunesFrom when that is set.
        /// </summary>
        private async UniTask AddRunesToTargetedCard(TargetedCardAddRunesEffect effect)
        {
            var card = await PickCardInHand(effect, false);
            if (card == null) return;
            if (effect.sigilToDrawRunesFrom == null)
            {
                await InfuseRunes(card, effect.addedTileType, effect.addedTileCount.GetValue(effect.Sigil));
                return;
            }
            // With a source sigil set, each entry of its runes is added as one separate infusion.
            foreach (var rune in effect.sigilToDrawRunesFrom.AllRunes().ToList())
            {
                await InfuseRunes(card, rune, 1);
            }
        }

        /// <summary>
        /// Shield runes become attack runes and attack runes become shield runes.
        /// </summary>
        private async UniTask SwapRunes(TargetedCardSwapRunesEffect effect)
        {
            var card = effect.targetSelf ? CardOf(effect) : await PickCardInHand(effect, false);
            if (card == null) return;
            var shape = card._defaultShape.shape.Copy();
            // Shield and attack tiles trade types; the result is forced onto the card.
            shape.SwapTileTypes(Tile.TileTypes.Shield, Tile.TileTypes.Damage);
            await SetCardShape(card, shape, true);
        }

        private async UniTask AddRunesToPiles(CardPileAddRunesEffect effect)
        {
            var cards = effect.affectedPiles.SelectMany(pile => combatPiles[pile]).ToList();
            // In random mode one card is picked from all affected piles together.
            if (effect.selectionType == CardPileAddRunesEffect.SelectionType.Random && cards.Count > 0)
            {
                cards = new List<SigilDefinition> { RandomOf(cards) };
            }
            foreach (var card in cards)
            {
                await InfuseRunes(card, effect.addedTileType, effect.addedTileCount.GetValue(effect.Sigil));
            }
        }

        private async UniTask DrawFromEffect(DrawCardEffect effect)
        {
            var parameters = effect.GetCombatParameters(effect.Sigil);
            // Each parameter goes through the modifiers before the draw amounts are read.
            foreach (var parameter in parameters)
            {
                ProcessSigilCombatParameter(effect.Sigil, parameter, EffectPreviewState(effect), effect.Sigil?.GetCachedAdjacency());
            }
            // An empty attribute list is passed as null, meaning no infusion on draw.
            var infusion = effect.attributesToAdd != null && effect.attributesToAdd.Count > 0 ? effect.attributesToAdd : null;
            var drawn = await DrawCards(((DrawInstance)parameters[0]).cardAmount, CombatPileType.DrawPile, CombatPileType.InHand, infusion);
            // The second draw happens when any drawn card has every required attribute; it uses
            // the amount in parameters[1].
            if (effect.drawAdditionalCardsConditionally
                && drawn.Any(card => effect.attributesRequired.All(a => card.HasAttribute(a, SpecialAttributeFilter.All))))
            {
                drawn.AddRange(await DrawCards(((DrawInstance)parameters[1]).cardAmount, CombatPileType.DrawPile, CombatPileType.InHand, infusion));
            }
            foreach (var card in drawn)
            {
                if (effect.infuseWithRune) await InfuseRunes(card, effect.infuseWithRuneType, effect.infuseWithRuneCount);
                if (effect.duplicateCardsDrawn) await CreateCard(card, CombatPileType.InHand);
                // Each card's trigger effects go to the head of the queue, so with cards A then B,
                // B's effects resolve before A's.
                if (effect.activateTrigger) QueueFront(TriggerEffects(card, effect.activateTriggerType, effect.sigilPose));
            }
        }

        private async UniTask DiscardTargeted(DiscardTargetedCardEffect effect)
        {
            var card = await PickCardInHand(effect, effect.selectRandomly);
            // Also checks that the card is still in hand, since a stored pick may have moved.
            if (card == null || !CardExistsInPile(card, CombatPileType.InHand)) return;
            if (effect.rememberTarget && effect.Sigil != null) effect.Sigil.rememberedTargetSigils.Add(card);
            await MoveCard(card, CombatPileType.InHand, effect.targetPile, true, effect.targetPile == CombatPileType.DrawPile);
        }

        private async UniTask Tutor(TutorEffect effect)
        {
            var picked = await PickFromSet(effect);
            // The fallback draw happens only when nothing was picked.
            if (picked.Count == 0 && effect.drawCardsIfCantTutor)
            {
                var draw = (DrawInstance)effect.GetCombatParameters(effect.Sigil)[0];
                ProcessSigilCombatParameter(effect.Sigil, draw, EffectPreviewState(effect));
                await DrawCards(draw.cardAmount);
                return;
            }
            // Only picked cards still in the source pile are moved.
            foreach (var card in picked.Where(card => CardExistsInPile(card, effect.sourcePile)).ToList())
            {
                // The shape and attributes are changed before the move, and the refresh comes
                // after it so it shows at the destination.
                if (effect.infuseWithThisShape && effect.Sigil != null) card.SetShape(effect.Sigil.currentShape.shape);
                foreach (var attribute in effect.attributesToAdd) card.AddDefaultAttribute(attribute);
                await MoveCard(card, effect.sourcePile, effect.destinationPile, true, effect.destinationPile == CombatPileType.DrawPile);
                if (effect.infuseWithThisShape || effect.attributesToAdd.Count > 0) await RefreshCard(card);
            }
        }

        /// <summary>
        /// Adds an unlinked copy of the card to the pile with its creation animation. Returns null
        /// when the hand is full.
        /// </summary>
        private async UniTask<SigilDefinition> CreateCard(SigilDefinition template, CombatPileType pile)
        {
            if (template == null) return null;
            var created = await AddCard(template, pile);
            if (created == null) return null;
            combatStats.cardsCreated.IncrementValue(1);
            // The creation visual is played as a move from the pile to itself.
            CardMovedVisual(created, pile, pile);
            await WaitForVisuals();
            return created;
        }

        private async UniTask CreateCards(CreateCardEffect effect)
        {
            // Template order: the remembered target, then a card chosen from hand, then the
            // configured sigil.
            var template = effect.useRememberedTargetSigil ? effect.Sigil?.rememberedTargetSigils.FirstOrDefault()
                : effect.selectSigilFromHand ? await PickCardInHand(effect, false)
                : effect.toCreateSigil.GetSigilDefinition();
            // Makes quantity copies and stops when CreateCard returns null, which includes a null
            // template.
            for (int i = effect.quantity.GetValue(effect.Sigil); i > 0; i--)
            {
                var created = await CreateCard(template, effect.destinationPile);
                if (created == null) break;
                // Only attributes that this sigil currently has are passed on, with this sigil's
                // stack counts.
                foreach (var type in effect.attributesToInherit.Where(type => effect.Sigil != null && effect.Sigil.HasAttribute(type)))
                {
                    created.AddDefaultAttribute(new SpecialAttribute { type = type, stacks = effect.Sigil.GetAttributeStacks(type) });
                }
            }
        }

        private async UniTask CreateRandomCards(CreateRandomSigilEffect effect)
        {
            for (int i = effect.quantity.GetValue(effect.Sigil); i > 0; i--)
            {
                SigilDefinition template = null;
                if (effect.getRandomMulticlassRareInstead)
                {
                    // The only weighted entry is Rare, so the rarity roll can land only on Rare,
                    // with no archetype.
                    var rare = new WeightedRandom<SigilDefinition.Rarity.rarityType>(new Dictionary<SigilDefinition.Rarity.rarityType, float> { { SigilDefinition.Rarity.rarityType.Rare, 1 } });
                    template = CardSetManager.Instance.GetSigils(rare, SigilArchetype.None, 1, CardRewardManager.RandomnessTypes.Combat_Other).FirstOrDefault();
                }
                else if (effect.useCardPackInstead)
                {
                    var pack = CardSetManager.Instance.GetUnsafeSigilRefsFromPack(effect.cardPack);
                    if (pack.Count > 0) template = RandomOf(pack).GetSigilDefinition();
                }
                else if (effect.sigilsToPickFrom.Count > 0)
                {
                    template = RandomOf(effect.sigilsToPickFrom);
                }
                // A loop pass that finds no template ends the whole loop through CreateCard's
                // null.
                if (await CreateCard(template, effect.destinationPile) == null) break;
            }
        }

        /// <summary>
        /// The chosen card is exhausted and comes back as two cards, one for each half of its
        /// shape.
        /// </summary>
        private async UniTask ExhaustAndSplit(ExhaustCardAndSplitEffect effect)
        {
            var card = await PickCardInHand(effect, false);
            if (card == null || !CardExistsInPile(card, CombatPileType.InHand)) return;
            await MoveCard(card, CombatPileType.InHand, CombatPileType.TrashPile);
            // Each non-empty half becomes a new card from hand-pile creation; a full hand stops
            // the rest.
            var (left, right) = card._defaultShape.shape.Halve();
            foreach (var half in new[] { left, right })
            {
                if (half == null || half.CountTiles() == 0) continue;
                var piece = await CreateCard(card, CombatPileType.InHand);
                if (piece == null) break;
                // Each half is reoriented before it is forced onto its new card.
                piece.SetShape(half.ReorientedAfterShapeChange(), true);
                await RefreshCard(piece, true);
            }
        }

        private async UniTask ChangeTargetedCard(ChangeTargetedCardPropertiesEffect effect)
        {
            var card = await PickCardInHand(effect, effect.selectRandomly);
            if (card == null) return;
            var add = new List<SpecialAttribute>(effect.attributesToAdd);
            // With the flag set, this sigil's default attributes are added to the chosen card as
            // well.
            if (effect.infuseThisCardsAttributes && effect.Sigil != null) add.AddRange(effect.Sigil._defaultSpecialAttributes);
            await ChangeAttributes(card, add, effect.attributesToRemove);
            // Sent away only if the card is still in hand after the change.
            if (effect.discardAfterward && CardExistsInPile(card, CombatPileType.InHand))
            {
                await MoveCard(card, CombatPileType.InHand, effect.discardDestination);
            }
        }

        private async UniTask ChangeCardGroup(ChangeCardGroupPropertiesEffect effect)
        {
            var self = CardOf(effect);
            // allPiles covers hand, play area, draw, discard and trash; cards on the board or
            // obliterated are left out.
            var piles = effect.allPiles ? new[] { CombatPileType.InHand, CombatPileType.PlayArea, CombatPileType.DrawPile, CombatPileType.DiscardPile, CombatPileType.TrashPile } : new[] { effect.targetPile };
            foreach (var pile in piles)
            {
                foreach (var card in combatPiles[pile].ToList())
                {
                    // The self check compares with the pile card, not the board copy.
                    if ((card == self && !effect.affectThisCard) || !effect.SigilShouldBeChanged(card)) continue;
                    await ChangeAttributes(card, effect.attributesToAdd, effect.attributesToRemove);
                    // The discard happens only for cards in the hand pile.
                    if (effect.discardAfterward && pile == CombatPileType.InHand) await MoveCard(card, CombatPileType.InHand, effect.discardDestination);
                }
            }
        }

        /// <summary>
        /// Self: the chosen card in hand takes this sigil's shape on the board. Board: a card in
        /// hand, asked for next, takes the chosen board sigil's shape. Hand: this card takes the shape
        /// of the chosen card in hand.
        /// </summary>
        private async UniTask ChangeTargetedShape(ChangeTargetedCardShapeEffect effect)
        {
            SigilDefinition target;
            Shape shape;
            switch (effect.GetShapeSource())
            {
                case ChangeTargetedCardShapeEffect.ChangeTarget.Board:
                    // The board sigil is chosen first; the card in hand is asked for only once a
                    // shape has been found.
                    shape = (await PickBoardSigil(effect))?.currentShape.shape;
                    var handTarget = new SingleCardInHandTarget { source = effect.Sigil, localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_InfuseCard.ShapeOnBoard };
                    // This prompt is built on the spot and goes straight to SelectionManager, so
                    // it never uses the stored early target.
                    target = shape == null ? null : (await SelectionManager.Instance.SelectTarget(handTarget, false, effect.Sigil) as SingleCardInHandTarget)?.Card?.sigil;
                    break;
                case ChangeTargetedCardShapeEffect.ChangeTarget.Self:
                    target = await PickCardInHand(effect, false);
                    // Uses the footprint on the board when the sigil is placed, otherwise the
                    // sigil's current shape.
                    shape = mainBoard.GetShapeOfObject(effect.Sigil)?.Shape ?? effect.Sigil.currentShape.shape;
                    break;
                default:
                    shape = (await PickCardInHand(effect, false))?._defaultShape.shape;
                    target = CardOf(effect);
                    break;
            }
            if (target == null || shape == null) return;
            // This shape change is not forced.
            target.SetShape(shape);
            await RefreshCard(target, true);
        }

        #endregion

        #region Board

        /// <summary>
        /// Removal from the board runs the sigil's expiry right away, ahead of queued effects.
        /// </summary>
        private async UniTask Expire(SigilDefinition sigil)
        {
            if (sigil != null && mainBoard.ContainsObject(sigil)) await ExpireSigil(sigil, true);
        }

        private List<SigilDefinition> BoardSigilsNamed(SigilDefinition.SigilReference reference)
        {
            // Matching sigils sorted by the distance of their pose from the board origin, nearest
            // first.
            return mainBoard.ToList().Where(s => s._internalName == reference.internalName)
                .OrderBy(s => Position.PositionDistanceFrom(mainBoard.GetPoseOfObject(s).Position.ToXY(), new Unity.Mathematics.float2(0, 0))).ToList();
        }

        private async UniTask ApplyRunesOf(SigilDefinition sigil)
        {
            if (!mainBoard.ContainsObject(sigil)) return;
            var pose = mainBoard.GetPoseOfObject(sigil);
            // Shield runes resolve before attack runes, with the sigil's current pose and cached
            // adjacency.
            await ApplyShieldRunes(new SigilApplyShieldEffect { Sigil = sigil, sigilPose = pose });
            await ApplyDamageRunes(new SigilApplyTileDamageEffect { Sigil = sigil, sigilPose = pose });
        }

        /// <summary>
        /// The sigil's effects for a trigger, pointed at it, with a flash first when on the board.
        /// </summary>
        private List<SigilEffect> TriggerEffects(SigilDefinition sigil, SigilTrigger.SigilTriggerType type, Pose pose)
        {
            // Effects are gathered with the on-board context wherever the card sits, and exhaust
            // effects are removed so that a triggered card is never exhausted by them.
            var effects = sigil.GetEffects(new SigilTrigger { type = type, context = CombatPileType.OnBoard }, mainBoard, pose, null, true)
                .Where(effect => effect is not SigilExhaustEffect).ToList();
            if (mainBoard.ContainsObject(sigil))
            {
                // On the board the real pose replaces the given one, and a flash step is put first
                // only when there are effects to run.
                pose = mainBoard.GetPoseOfObject(sigil);
                if (effects.Count > 0) effects.Insert(0, new SigilFlashOnBoardEffect_VisualOnly());
            }
            foreach (var effect in effects)
            {
                effect.Sigil = sigil;
                effect.sigilPose = pose;
            }
            return effects;
        }

        /// <summary>
        /// Puts the effects at the head of the queue in their order, so they resolve next.
        /// </summary>
        private void QueueFront(List<SigilEffect> effects)
        {
            // Adding back to front keeps the order: for A, B, C, first C is added, then B, then A,
            // leaving A, B, C at the head.
            for (int i = effects.Count - 1; i >= 0; i--)
            {
                SigilEffectBuffer.AddFirst(effects[i]);
            }
        }

        private async UniTask Spread(SigilSpreadEffect effect)
        {
            SigilDefinition target;
            // The target is the chosen sigil, or a random board sigil with the named reference, or
            // this sigil.
            if (effect.isTargeted) target = await PickBoardSigil(effect);
            else if (!string.IsNullOrEmpty(effect.spreadTarget.internalName))
            {
                var named = BoardSigilsNamed(effect.spreadTarget);
                target = named.Count > 0 ? RandomOf(named) : null;
            }
            else target = effect.Sigil;
            if (target == null || !mainBoard.ContainsObject(target)) return;
            // A target at or above removeSize tiles expires instead of spreading.
            if (effect.removeIfCertainSize && target.CountTiles() >= effect.removeSize)
            {
                await Expire(target);
                return;
            }
            await SpreadSigil(target, effect.spreadAmount, effect.spreadMax);
            // Trigger effects are gathered before the runes apply and are queued only after them.
            var triggered = effect.triggersToActivate.SelectMany(type => TriggerEffects(target, type, effect.sigilPose)).ToList();
            if (effect.activateRuneEffects) await ApplyRunesOf(target);
            QueueFront(triggered);
        }

        /// <summary>
        /// Places copies of the sigil, without their effects, at the first free spots spiralling
        /// out from the centre.
        /// </summary>
        private async UniTask SpawnSpiral(SpawnSigilSpiralEffect effect)
        {
            var template = effect.sigilToSpawn.GetSigilDefinition();
            for (int i = 0; i < effect.placementCount && template != null; i++)
            {
                // Each copy is made without effects and sent to the best start position; the first
                // copy that cannot be placed ends the loop.
                var spawned = template.Copy(true);
                var pose = boardManager.BestStartingPositionForSigil(spawned, true);
                if (!spawned.CanBePlacedAt(mainBoard, pose, true, true)) break;
                // Fast placement does not wait for its visuals.
                if (effect.fast) DirectPlaceSigil(spawned, pose);
                else await DirectPlaceSigil_Async(spawned, pose);
            }
            boardManager.UpdateGlobalPlaceablityVisuals();
        }

        /// <summary>
        /// The card gains plain tiles, each on the free edge closest to the shape's centre.
        /// </summary>
        private async UniTask GrowShape(SigilDefinition card, int tiles)
        {
            if (card == null) return;
            var shape = card._defaultShape.shape.Copy();
            for (int i = 0; i < tiles; i++)
            {
                // Candidates are empty neighbours of the current tiles, worked out again after
                // each added tile.
                var free = shape.Tiles.Keys.SelectMany(p => p.GetAdjacentPositions()).Where(p => !shape.ContainsPosition(p)).Distinct().ToList();
                if (free.Count == 0) break;
                // The candidate closest to the centre is taken; with none left, growth stops
                // early.
                shape.AddTile(Position.PositionsSortedByClosestToCenter(free)[0], new Tile(Tile.TileTypes.Default));
            }
            card.SetShape(shape);
            await RefreshCard(card, true);
        }

        private async UniTask Chip(SigilChipEffect effect)
        {
            List<SigilDefinition> targets;
            switch (effect.target)
            {
                case SigilChipEffect.ChipTarget.SingleTarget:
                    var picked = await PickBoardSigil(effect);
                    targets = picked != null ? new List<SigilDefinition> { picked } : new List<SigilDefinition>();
                    break;
                case SigilChipEffect.ChipTarget.Universal:
                    targets = mainBoard.ToList().Where(effect.AppliesToSigil).ToList();
                    break;
                default:
                    targets = new List<SigilDefinition> { effect.Sigil };
                    break;
            }
            foreach (var sigil in targets)
            {
                // Chips up to tilesToRemove times; at one tile left the sigil expires instead, so
                // 3 tiles with tilesToRemove 3 chip to 2, then to 1, then expire.
                for (int i = 0; i < effect.tilesToRemove && mainBoard.ContainsObject(sigil); i++)
                {
                    if (sigil.CountTiles() <= 1)
                    {
                        await Expire(sigil);
                        break;
                    }
                    await ChipSigil(sigil);
                }
            }
        }

        /// <summary>
        /// Every other board sigil carrying a rune is removed; this card gains the attribute once
        /// per removed attack or shield rune.
        /// </summary>
        private async UniTask RemoveRuneSigils(RemoveAllSigilsWithRuneEffect effect)
        {
            int attack = 0, shield = 0;
            foreach (var sigil in mainBoard.ToList().Where(s => s != effect.Sigil && s.AllRunes().Any()))
            {
                // Runes are counted from each sigil's current shape before it expires.
                attack += sigil.currentShape.shape.CountTilesOfType(Tile.TileTypes.Damage);
                shield += sigil.currentShape.shape.CountTilesOfType(Tile.TileTypes.Shield);
                await Expire(sigil);
            }
            foreach (var card in ThisCards(effect))
            {
                if (effect.infuseSelfWithAttributePerRemovedAttackRune && attack > 0)
                    await ChangeAttributes(card, new[] { effect.attributeToInfusePerAttack }, null, effect.attributeToInfusePerAttack.stacks * attack);
                if (effect.infuseSelfWithAttributePerRemovedShieldRune && shield > 0)
                    await ChangeAttributes(card, new[] { effect.attributeToInfusePerShield }, null, effect.attributeToInfusePerShield.stacks * shield);
            }
        }

        private async UniTask ApplyRunesAgain(ApplyRunesEffect effect)
        {
            var sigil = effect.isTargeted ? await PickBoardSigil(effect) : effect.Sigil;
            // Applies the runes timesToApply times; a missing target does nothing.
            for (int i = 0; i < effect.timesToApply && sigil != null; i++)
            {
                await ApplyRunesOf(sigil);
            }
        }

        private async UniTask ExpireAll(IEnumerable<SigilDefinition> sigils)
        {
            // A snapshot list, because each expiry changes the board; Expire checks that each
            // sigil is still present.
            foreach (var sigil in sigils.ToList())
            {
                await Expire(sigil);
            }
        }

        private async UniTask ClearAdjacent(SigilClearAdjacentEffect effect)
        {
            if (!mainBoard.ContainsObject(effect.Sigil)) return;
            // Adjacency is worked out again at the current pose instead of using the cached one;
            // Unyielding sigils are spared.
            var adjacent = effect.Sigil.FindAdjacentSigils(mainBoard, mainBoard.GetPoseOfObject(effect.Sigil)).AdjacentObjects;
            await ExpireAll(adjacent.Where(s => !s.HasAttribute(SpecialAttribute.attributeType.Unyielding)));
        }

        private async UniTask RemoveWithinRange(RemoveSigilsWithinRangeEffect effect)
        {
            if (!mainBoard.ContainsObject(effect.Sigil)) return;
            var centre = mainBoard.GetPoseOfObject(effect.Sigil).Position.ToXY();
            // Removes named sigils whose pose lies within range of this sigil's pose, range
            // included, never this sigil.
            await ExpireAll(BoardSigilsNamed(effect.sigilToRemove).Where(s => s != effect.Sigil
                && Position.PositionDistanceFrom(mainBoard.GetPoseOfObject(s).Position.ToXY(), centre) <= effect.range));
        }

        /// <summary>
        /// Removes the latest sigil played this turn that is still on the board, other than the
        /// effect's own.
        /// </summary>
        private async UniTask RemoveMostRecent(SigilMostRecentRemoveEffect effect)
        {
            var recent = sigilsPlayedThisTurn.LastOrDefault(s => s != effect.Sigil && mainBoard.ContainsObject(s));
            // Hostile sigils are removed only when the effect allows it.
            if (recent != null && (effect.canRemoveHostileSigils || !recent.IsEnemySigil())) await Expire(recent);
        }

        /// <summary>
        /// Asks removeCount times for a sigil to remove; the first answer may be the one given
        /// before placement.
        /// </summary>
        private async UniTask TargetedRemove(SigilTargetedRemoveEffect effect)
        {
            // Prompts at least once even when removeCount is zero or below, and stops at the first
            // empty or invalid choice.
            for (int i = Mathf.Max(1, effect.removeCount.GetValue(effect.Sigil)); i > 0; i--)
            {
                var target = await PickBoardSigil(effect);
                if (target == null || !effect.Validate(target)) return;
                await Expire(target);
            }
        }

        /// <summary>
        /// The card leaves the combat for the Obliterated pile.
        /// </summary>
        private async UniTask Obliterate(SigilDefinition card)
        {
            // The first pile, in the dictionary's key order, that holds the card, leaving out the
            // board and the Obliterated pile.
            var pile = combatPiles.Keys.FirstOrDefault(p => p != CombatPileType.OnBoard && p != CombatPileType.Obliterated && CardExistsInPile(card, p));
            if (pile != CombatPileType.None) await MoveCard(card, pile, CombatPileType.Obliterated);
        }

        private async UniTask RemoveExpired(SigilExpireEffect effect)
        {
            await RemoveSigil(effect.Sigil, effect.useBurnVisuals);
            // The Fragile check runs after removal, on the removed sigil.
            if (effect.Sigil.HasAttribute(SpecialAttribute.attributeType.Fragile)) await OnFragileRemoved(effect.Sigil);
        }

        /// <summary>
        /// A Durable sigil loses one stack each time the player is hit and expires at none.
        /// </summary>
        private async UniTask TickDurability(SigilDefinition sigil)
        {
            sigil.SubtractDefaultAttribute(new SpecialAttribute { type = SpecialAttribute.attributeType.Durable, stacks = 1 });
            // With stacks left, only the visuals update; a sigil that had 1 stack drops to 0 and
            // expires.
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Durable)) await TryUpdateSigilAttributes(sigil, true);
            else await Expire(sigil);
        }

        private async UniTask AddAttributesOnBoard(AddAttributesOnBoardEffect effect)
        {
            // This trigger is used only to test whether a sigil has turn-start effects.
            var turnStart = new SigilTrigger { type = SigilTrigger.SigilTriggerType.OnTurnStart, context = CombatPileType.OnBoard };
            foreach (var sigil in mainBoard.ToList())
            {
                // This sigil and hostile sigils are skipped unless their flags allow them.
                if ((sigil == effect.Sigil && !effect.affectsSelf) || (sigil.IsEnemySigil() && !effect.affectsHostile)) continue;
                if (effect.mustHaveThisAttributeAlready && !sigil.HasAttribute(effect.attributeToAdd.type)) continue;
                if (effect.mustHaveTurnStartEffect && sigil.GetEffects(turnStart, null, null, null, true).Count == 0) continue;
                await ChangeAttributes(sigil, new[] { effect.attributeToAdd }, null);
            }
        }

        private async UniTask AddTargetedAttributeOnBoard(AddTargetedAttributeOnBoardEffect effect)
        {
            var sigil = await PickBoardSigil(effect);
            if (sigil == null || (effect.mustHaveAttributeAlready && !sigil.HasAttribute(effect.attributeToAdd.type))) return;
            await ChangeAttributes(sigil, new[] { effect.attributeToAdd }, null);
        }

        private async UniTask ConvertAttributesOnBoard(ConvertAttributesOnBoardEffect effect)
        {
            var before = effect.attributeBeforeConversion;
            foreach (var sigil in mainBoard.ToList().Where(s => s.HasAttribute(before, SpecialAttributeFilter.All)))
            {
                // All stacks of the old attribute go; the new one arrives with its own configured
                // stacks.
                var removed = new SpecialAttribute { type = before, stacks = sigil.GetAttributeStacks(before, false) };
                await ChangeAttributes(sigil, new[] { effect.attributeAfterConversion }, new[] { removed });
            }
        }

        /// <summary>
        /// With onlyOncePerCombat, each effect pays out once per encounter.
        /// </summary>
        private void GainDust(GainDustEffect effect)
        {
            // The paid set is cleared once a new encounter begins.
            if (dustEncounter != mostRecentCombat)
            {
                dustEncounter = mostRecentCombat;
                dustGiven.Clear();
            }
            // HashSet.Add returns false for an effect already paid, so a second payout of the same
            // effect in one encounter is skipped.
            if (effect.onlyOncePerCombat && !dustGiven.Add(effect)) return;
            CardSetManager.Instance.CurrentDustCount += effect.quantity;
            combatStats.dustGained.IncrementValue(effect.quantity);
        }

        private async UniTask ActivateOnBoard(ActivateOnBoardTriggersEffect effect)
        {
            List<SigilDefinition> targets;
            if (effect.triggerAll)
                targets = mainBoard.ToList().Where(s => s != effect.Sigil && (effect.affectHostile || !s.IsEnemySigil())).ToList();
            else
            {
                // A pre-targeted sigil takes priority over prompting.
                var single = effect.preTargetedSigil ?? await PickBoardSigil(effect);
                targets = single != null ? new List<SigilDefinition> { single } : new List<SigilDefinition>();
            }
            var triggered = new List<SigilEffect>();
            foreach (var sigil in targets)
            {
                // Runes apply at once for each target; every trigger effect is queued together at
                // the end.
                if (effect.activateRuneEffects) await ApplyRunesOf(sigil);
                triggered.AddRange(effect.triggers.SelectMany(type => TriggerEffects(sigil, type, effect.sigilPose)));
            }
            QueueFront(triggered);
        }

        #endregion
    }
}
