/*
 * Runs the player and enemy turn phases of a combat and the card-pile helpers they use. Each phase
 * method sends a global sigil trigger, does its work and then calls
 * combatStateMachine.AdvanceState(), so the state machine decides which phase runs next. Enemy
 * actions go through EnemyEffectProcessing, which advances an intent index per enemy. Card draws
 * go through DrawCards and MoveCard against the shared combatPiles. State shared across these
 * methods includes turnEndQueued, retainedCards, enemyDeathEffects, isProcessing and the
 * combatStats turn counters that the tutorial checks read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using RenreDor.Ascension;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Selection;
using RenreDor.Encounters;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using UnityEngine;
using UnityEngine.Events;
using RenreDor.GameState;
using BrivoTro.Utilities;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// Runs the combat's pre-opening moves and each living enemy's preparation moves, then
        /// picks every enemy's next move and advances the state machine. The end turn button is
        /// disabled first, and StartTurn turns it back on outside the first two tutorial turns.
        /// </summary>
        public async UniTaskVoid StartEnemyPreparation()
        {
            endTurnButton.button.SetButtonDisabled(true);
            
            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnEnemyTurnStart,
                context = CombatPileType.None,
                data = null
            }, false);

            if (mostRecentCombat.PreOpeningMoves != null)
            {
                foreach (EnemyEffect move in mostRecentCombat.PreOpeningMoves)
                {
                    await UniTask.WaitForSeconds(0.05f);
                    //pre opening moves are only possible before there is more than one enemy
                    move.source = Enemy.GetEnemies().First();
                    await ProcessEffect(move, -1);
                    // The move object belongs to mostRecentCombat, so its source is reset after
                    // each use and does not keep the enemy between runs.
                    move.source = null;
                }
            }
            
            

            //The actual block works in the same way as the start enemy turn function
            //it's just that the list from which we add effects to our queue is chosen 
            //differently
            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                if (!enemy.IsDead())
                {
                    // intentIndex counts the intent slots used so far. EnemyEffectProcessing
                    // returns the next index, so a sigil-placing effect with placementCount 2 and
                    // one ExtraSigils stack moves it from 0 to 3.
                    int intentIndex = 0;
                    
                    List<EnemyEffect> effects = enemy.GetPreparationMoves(this, playerRepresentation.state);

                    // The effects list was fetched before this call, so the preparation moves
                    // already in hand are the ones run even if DetermineMove changes the enemy's
                    // plan.
                    if (enemy.unsafe_reditermineMovesBeforeExecution)
                    {
                        enemy.DetermineMove(this, PlayerRepresentation.Instance.state);
                    }

                    foreach (EnemyEffect effect in effects)
                    {
                        await UniTask.WaitForSeconds(0.05f);
                        intentIndex = await EnemyEffectProcessing(enemy, intentIndex, effect);
                        
                        // An enemy that dies partway through its preparation skips the rest of its
                        // moves.
                        if (enemy.IsDead())
                        {
                            break;
                        }
                    }
                }
            }
            // Next moves are chosen only after every enemy's preparation has run, so the shown
            // intents reflect the board after preparation.
            await UniTask.WaitForSeconds(0.3f);
            //set our new move only after this all would otherwise be done
            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                enemy.DetermineMove(this, playerRepresentation.state);
                UpdateEnemy(enemy);
            }
            
            // Listeners run before the state advances, while combat is still in this phase.
            OnAfterEnemyPreparation.Invoke();
            
            combatStateMachine.AdvanceState();
        }

        /// <summary>
        /// Sends the first-turn trigger and then advances the state machine.
        /// </summary>
        public async UniTaskVoid StartFirstTurn()
        {
            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnFirstTurnStart,
                context = CombatPileType.None,
                data = null
            }, true);
            
            combatStateMachine.AdvanceState();
        }
        
        /// <summary>
        /// Counts cards already put in hand outside the player's control and tops the hand up to
        /// startingHandSize. For example, with startingHandSize 5 on the first turn, one Inherent
        /// card and one Overprepared card give alreadyDrawn 1, so 4 more are drawn and the hand
        /// holds 6.
        /// </summary>
        public async UniTask DrawStartingHand(bool firstTurn = false)
        {
            //uCount the number of card drawn outside of player control
            int alreadyDrawn = 0;
            
            //check for cards retained from the previous turn.
            alreadyDrawn += retainedCards;

            //check for overpreparation/inherent cards in the drawpile for the first turn
            if (firstTurn)
            {
                // Iterates a copy because moving cards can change the draw pile, and changing a
                // collection during foreach throws.
                foreach (SigilDefinition cardInDeck in new List<SigilDefinition>(combatPiles[CombatPileType.DrawPile]))
                {
                    if (cardInDeck.HasAttribute(SpecialAttribute.attributeType.Inherent) || cardInDeck.HasAttribute(SpecialAttribute.attributeType.Overprepared))
                    {
                        await MoveCard(cardInDeck, CombatPileType.DrawPile, CombatPileType.InHand, true, false, false);
                        //Overprepared cards and only drawn at the start of combat so they don't count against the starting
                        // hand size
                        if (!cardInDeck.HasAttribute(SpecialAttribute.attributeType.Overprepared))
                        {
                            alreadyDrawn += 1;
                        }

                        // These cards count toward cardsDrawn but never toward cardsDrawnExtra.
                        combatStats.cardsDrawn.IncrementValue(1);
                        await OnCardDrawn();
                    }
                    else if (cardInDeck.HasAttribute(SpecialAttribute.attributeType.Depleted))
                    {
                        // On the first turn, Depleted cards without Inherent or Overprepared go
                        // straight to the trash and do not count toward the hand.
                        await MoveCard(cardInDeck, CombatPileType.DrawPile, CombatPileType.TrashPile, true, false, true);
                    }
                    
                }
            }
            
            if (alreadyDrawn < startingHandSize)
            {
                // startingHand true keeps OnAdditionalCardDrawn from firing, and extra false keeps
                // these draws out of cardsDrawnExtra.
                await DrawCards(startingHandSize - alreadyDrawn, CombatPileType.DrawPile, CombatPileType.InHand, null, true, null, false);
            }
        }

        /// <summary>
        /// The tutorial checks read turnsCompleted, which only goes up at the end of EndTurn, so
        /// the value is 0 for the whole first turn.
        /// </summary>
        public bool FirstTurnTutorial()
        {
            return combatStats.turnsCompleted.encounterValue == 0 && isTutorial;
        }
        
        public bool SecondTurnTutorial()
        {
            return combatStats.turnsCompleted.encounterValue == 1 && isTutorial;
        }
        
        public bool ThirdTurnTutorial()
        {
            return combatStats.turnsCompleted.encounterValue == 2 && isTutorial;
        }

        /// <summary>
        /// Resets per-turn state, draws the hand, sends turn-start triggers, shows tutorial and
        /// help popups, and applies the first-turn ascension discard. turnStartSequenceInProgress
        /// stays true from the reset until the end turn button is handled.
        /// </summary>
        public async UniTaskVoid StartTurn()
        {
            if (!inCombat)
            {
                return;
            }
            
            sigilsPlayedThisTurn = new List<SigilDefinition>();
            mostRecentlyPlayedSigil = null;
            
            turnStartSequenceInProgress = true;
            combatStats.ResetTurnValues();
            // Read before any drawing so that every first-turn step below uses the same answer.
            bool isFirstTurn = combatStats.turnsCompleted.encounterValue == 0;

            // Every Everbound card in every pile gets its stacks set back to its initial count at
            // each turn start.
            SetPileCardPropertiesOnTurnStart();
            
            SelectionManager.Instance.OnPlayerTurnStart();
            
            await DrawStartingHand(isFirstTurn);
            
            SetNormalCameraZoom();
            
            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnTurnStart,
                context = CombatPileType.None,
                data = null
            }, true);

            if (SecondTurnTutorial())
            {
                await UniTask.Delay(500);
                await FullScreenPopupManager.TrySetCurrentPopupsAsync(new List<FullScreenPopupManager.PopupEventKey>()
                {
                    FullScreenPopupManager.PopupEventKey.Tutorial_Runes
                });
                await UniTask.Delay(150);
            }

            // Extra OnTurnStart board triggers from DuplicateTriggersWhileOnBoardEffect run after
            // the global trigger and any second-turn tutorial popup.
            await SendAdditionalOnBoardTriggers(SigilTrigger.SigilTriggerType.OnTurnStart);
            
            if (isFirstTurn)
            {
                await SendGlobalTrigger(new SigilTrigger()
                {
                    type = SigilTrigger.SigilTriggerType.OnAfterDrawFirstStartingHand,
                    context = CombatPileType.None,
                    data = null
                }, true);
            }

            if (SelectionManager.Instance != null)
            {//we have to wait a frame IF there are upcoming card visualizations
                // Controller hover is applied only once combatVisualizer has no pending card
                // visualizations.
                await STasync.WaitUntil(() => !combatVisualizer.UpcomingVisualizationsExist());
                SelectionManager.Instance.HoverFirstCardForController();
                
                if (SecondTurnTutorial())
                {
                    SelectionManager.Instance.ActivateTutorialMustPlayQueue_Turn2();
                }

                if (FirstTurnTutorial())
                {
                    await FullScreenPopupManager.TrySetCurrentPopupsAsync(new List<FullScreenPopupManager.PopupEventKey>()
                    {
                        FullScreenPopupManager.PopupEventKey.Tutorial_PlayingCards
                    });
                    SelectionManager.Instance.ActivateTutorialMustPlayQueue();
                }
            }
            await CheckForHelpPopups();

            if (isFirstTurn)
            {
                // Only on the first turn, and only with this ascension key, one card is picked at
                // random and sent to the trash. The wait uses unscaled time because the second
                // argument of WaitForSeconds is true.
                if (AscensionDataManager.GetData()
                    .HasAscensionKey(AscensionOption.AscensionKey.New_DisapearingCards))
                {
                    await UniTask.WaitForSeconds(0.3f, true);
                    //discard a random card to the trash
                    DiscardTargetedCardEffect discardEffect = new DiscardTargetedCardEffect()
                    {
                        targetPile = CombatPileType.TrashPile,
                        selectRandomly = true
                    };
                    // The effect carries a fresh copy of the shared item sigil, flagged as from an
                    // item but with no source item set.
                    discardEffect.Sigil = Instance.sharedItemSigil.Copy(true, false);
                    discardEffect.fromItem = true;
                    discardEffect.Sigil.sourceItem = ItemKey.Null;
                    await ProcessEffect(discardEffect);
                }
            }
            
            

            // In the first two tutorial turns the button is left disabled here.
            if (!FirstTurnTutorial() && !SecondTurnTutorial())
            {
                endTurnButton.button.SetButtonDisabled(false);
            }
            turnStartSequenceInProgress = false;
        }

        /// <summary>
        /// Goes through every pile, not only the hand, so Everbound cards reset wherever they are.
        /// </summary>
        private void SetPileCardPropertiesOnTurnStart()
        {
            foreach (CombatPileType pile in combatPiles.Keys)
            {
                foreach (SigilDefinition def in combatPiles[pile])
                {
                    if (def.HasAttribute(SpecialAttribute.attributeType.Everbound))
                    {
                        def.SetDefaultAttribute(new SpecialAttribute()
                        {
                            stacks = def.GetInitialEverboundStacks(),
                            type = SpecialAttribute.attributeType.Everbound
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Asks for up to three kinds of help popup. The rotation popup needs fewer than 5 total
        /// runs and at least 2 encounters in a row without a sigil rotation. The multi-attack popup
        /// is requested once for each enemy with more than one attack effect. The blueprint popup
        /// needs more than 5 encounters loaded.
        /// </summary>
        private async UniTask CheckForHelpPopups()
        {
            if (!inCombat)
            {
                return;
            }
            var enemies = Enemy.GetEnemies();
            if (enemies == null)
            {
                return;
            }
            
            if (SaveUtility.metaProgressionData.totalRunCount < 5 && encountersSinceRotation >= 2)
            {
                await FullScreenPopupManager.TrySetCurrentPopupsAsync(new List<FullScreenPopupManager.PopupEventKey>()
                {
                    FullScreenPopupManager.PopupEventKey.SigilRotation
                }, true);
            }
            
            foreach (var enemy in enemies)
            {
                if (enemy.TotalAttackEffects() > 1)
                {
                    await FullScreenPopupManager.TrySetCurrentPopupsAsync(new List<FullScreenPopupManager.PopupEventKey>()
                    {
                        FullScreenPopupManager.PopupEventKey.EnemyMultiAttack
                    }, true);
                }
            }

            if (GameState.EncounterSetManager.Instance.encountersLoaded > 5)
            {
                await FullScreenPopupManager.TrySetCurrentPopupsAsync(new List<FullScreenPopupManager.PopupEventKey>()
                {
                    FullScreenPopupManager.PopupEventKey.Blueprints
                }, true);
            }
        }
        
        /// <summary>
        /// For each board sigil whose DuplicateTriggersWhileOnBoardEffect matches the trigger,
        /// fires OnBoardTrigger that many extra times. Hostile effects apply only when both the
        /// caller and the effect allow them. For example, two matching sigils with one extra
        /// trigger each give two extra OnBoardTrigger calls. The board is copied with ToList so
        /// that triggered effects can add or remove sigils without breaking the loop.
        /// </summary>
        private async UniTask SendAdditionalOnBoardTriggers(SigilTrigger.SigilTriggerType trigger, bool affectHostile = true, List<SigilDefinition> forcedExclusiveSigils = null, bool queueFront = false)
        {
            foreach (var sigil in mainBoard.ToList())
            {
                foreach (var effect in sigil.onBoardEffects)
                {
                    if (effect is DuplicateTriggersWhileOnBoardEffect duplicateEffect)
                    {
                        if (duplicateEffect.triggerType == trigger)
                        {
                            for (int i = 0; i < duplicateEffect.numberOfAdditionalTriggers; i++)
                            {
                                await OnBoardTrigger(trigger, affectHostile && duplicateEffect.affectHostile, forcedExclusiveSigils, queueFront);
                            }
                        }
                    }
                }
            }
        }

        #region TurnEnd

        
        //goes through and ends the players turn if there is no situation were it shouldn't end their turn now
        public async UniTaskVoid EndTurn()
        {
            // Order: leave selection, disable the button, send the turn-end trigger, discard or
            // keep the hand, run player end-of-turn effects and sigil persistence, count the turn,
            // then advance.
            SelectionManager.Instance.OnPlayerTurnEnd();
            
            endTurnButton.button.SetButtonDisabled(true);
            endTurnButton.SetArrowActive(false);
            
            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnTurnEnd,
                context = CombatPileType.None,
                data = null
            }, true);


            // Without the KeepHandBetweenTurns item, the whole hand moves to the discard pile.
            if (!ItemDataManager.GetCurrentItems().items.Contains(ItemKey.KeepHandBetweenTurns))
            {
                await MovePile(CombatPileType.InHand, CombatPileType.DiscardPile, true);
            }
            else
            {
                retainedCards = combatPiles[CombatPileType.InHand].Count;
                if (retainedCards > 0)
                {
                    ItemDataManager.ActivateItemVisuals(ItemKey.KeepHandBetweenTurns);
                    retainedCards = 0;
                }
            }

            if (FirstTurnTutorial())
            {
                tutorialToast.Hide();
            }


            //Tell the player to report on any active persistant status effects and also play
            //a a delay
            
            await playerRepresentation.OnTurnEnd();

            await SigilPersistanceTick();
            
            // Counted only after every end-of-turn step, so FirstTurnTutorial above still sees the
            // turn that is ending.
            combatStats.turnsCompleted.IncrementValue(1);

            combatStateMachine.AdvanceState();
        }

        #endregion

        #region Enemy Actions

        //Begins the enemies visible moves, which are moves they intended to make
        //this actually applies both the preparation moves of ALL enemies as well as the
        //attack moves of all enemies

        public async UniTaskVoid StartEnemyTurn()
        {
            // The camera zooms out for the first enemy only if it has moves and the player is
            // still alive.
            if (Enemy.GetEnemies().Count > 0)
            {
                List<EnemyEffect> effects = Enemy.GetEnemies().First().GetMoves();
                if (effects != null && 
                    effects.Count > 0 &&
                    playerRepresentation.state.curHealth > 0)
                {
                    EnemyCameraZoom(null, true);
                }
            }

            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnEnemyTurnStart,
                context = CombatPileType.None,
                data = null
            }, true);

            if (SecondTurnTutorial())
            {
                foreach (Enemy enemy in Enemy.GetEnemies())
                {
                    enemy.regionIndicator.ShowEnemyRegion(true);
                }
            }

            // Queued effects are processed after the enemy-turn trigger and before any enemy acts.
            await ProcessEffectQueue();


            // Timing starts after the triggers and queue, so the 1.6 second minimum covers only
            // the enemy actions. For example, if they take 0.5 seconds, the code waits about 1.1
            // more.
            double startEnemyTurnTime = Time.timeAsDouble;

            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                if (!enemy.IsDead())
                {
                    //Check for cancellation
                    if (!inCombat)
                    {
                        break;
                    }
                    //let the enemies act
                    int intentIndex = 0;

                    List<EnemyEffect> effects = enemy.GetMoves();
                    // Each enemy except the first gets a zoom onto its own sectors; the first
                    // already got the wide zoom above.
                    if (effects != null && effects.Count > 0 &&
                        //an enemy always being first is a good indicator that it's
                        //the one enemy that's always available/rarely dies
                        //and if it's not CURRENTLY dead, we can assume it wasn't this turn
                        enemy != Enemy.GetEnemies().First() &&
                        playerRepresentation.state.curHealth > 0)
                    {
                        EnemyCameraZoom(enemy.GetCurrentSectors(), false);
                    }

                    foreach (EnemyEffect effect in effects)
                    {
                        //stop if combat ended or the enemy died (unless it's the alternate final boss)
                        if (!inCombat || (enemy.IsDead() && enemy.internalName != "act3_boss_alternate"))
                        {
                            
                            break;
                        }
                        
                        intentIndex = await EnemyEffectProcessing(enemy, intentIndex, effect);
                    }
                    //all enemies go until they fully use up their action(s) for the turn, 
                    //then we unstun them so they behave normally again
                    enemy.isStunned = false;
                }
            }

            // Waits one frame before measuring the elapsed time.
            await UniTask.NextFrame();
            double elapsedEnemyTurnTime = Time.timeAsDouble - startEnemyTurnTime;
            if (elapsedEnemyTurnTime < 1.6f)
            {
                await UniTask.WaitForSeconds(1.6f - (float)elapsedEnemyTurnTime);
            }

            combatStateMachine.AdvanceState();
        }

        public async UniTask WaitUntilProcessingComplete()
        {
            await STasync.WaitUntil(() => !isProcessing);
        }

        /// <summary>
        /// Runs one enemy effect and returns the updated intent index. Sigil-placing, card-giving
        /// and card-stealing effects repeat once per count and move the index by 1 each time. Only
        /// sigil placing adds the enemy's ExtraSigils stacks. Any other effect runs once and moves
        /// the index by its IntentWidth. OnBeforeAnyEffectProcessing is called once per effect, not
        /// per repeat. Each run waits for isProcessing to clear before the next.
        /// </summary>
        private async UniTask<int> EnemyEffectProcessing(Enemy enemy, int intentIndex, EnemyEffect enemyEffect)
        {
            enemyEffect.OnBeforeAnyEffectProcessing();
            //check for enemies who summon multiple sigils
            if (enemyEffect is EnemySmartPlaySigilEffect sigilsEffect)
            {
                for (int i = 0; i < sigilsEffect.placementCount + 
                     enemy.CountStacksOf(StatusEffect.Status.ExtraSigils, false); i++)
                {
                    await ProcessEffect(enemyEffect, intentIndex);
                    await WaitUntilProcessingComplete();
                    intentIndex++;
                }
                
            }//and enemies who give more than one card
            else if (enemyEffect is EnemyGivePlayerCardEffect giveCardsEffect)
            {
                for (int i = 0; i < giveCardsEffect.cardCount; i++)
                {
                    await ProcessEffect(enemyEffect, intentIndex);
                    await WaitUntilProcessingComplete();
                    intentIndex++;
                }
            }
            else if (enemyEffect is EnemyStealPlayerCardEffect stealCardsEffect)
            {
                for (int i = 0; i < stealCardsEffect.cardCount; i++)
                {
                    await ProcessEffect(enemyEffect, intentIndex);
                    await WaitUntilProcessingComplete();
                    intentIndex++;
                }
            }
            else
            {
                await ProcessEffect(enemyEffect, intentIndex);
                await WaitUntilProcessingComplete();
                intentIndex += enemyEffect.IntentWidth(enemy);
            }

            return intentIndex;
        }

        /// <summary>
        /// Stored as an (effect, enemy) pair. TryWaitForEndTurnConditions keeps waiting while this
        /// queue is not empty.
        /// </summary>
        public void EnqueueEnemyDeathEffect(Enemy enemy, EnemyEffect enemyDeathEffect)
        {
            enemyDeathEffects.Enqueue((enemyDeathEffect, enemy));
        }

        public void OnEnemyDeath()
        {
            boardManager.UpdateEnemyRegionSigils(false);
        }

        public bool EnemyDeathEffectsIncludeSummon()
        {
            // Lets callers check whether a pending death effect will summon.
            return enemyDeathEffects.Any(a => a.enemyEffect is EnemySummonEffect);
        }


        //once we're done, we end the enemy turn
        public async UniTaskVoid EndEnemyTurn()
        {
            
            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnEnemyTurnEnd,
                context = CombatPileType.None,
                data = null
            }, true);

            await ProcessEffectQueue();

            //determine next move and update ui links
            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                enemy.DetermineMove(this, playerRepresentation.state);
                ForceUpdateEnemy(enemy);
            }

            await UniTask.WaitForSeconds(0.4f);

            combatStateMachine.AdvanceState();
        }
        #endregion

        #region Postcombat/Encounter-End



        
        //cleaning up the encounter and the combat
        //this doesn't need to be async but it's easier to
        //update afterwards if it is.
        public async UniTask EndEncounter()
        {

            await SendGlobalTrigger(new SigilTrigger()
            {
                type = SigilTrigger.SigilTriggerType.OnEncounterEnd,
                context = CombatPileType.None,
                data = null
            }, true);
        }

        /// <summary>
        /// Counts how many encounters in a row ended with no sigil rotation. For example, two such
        /// encounters give 2, which meets the threshold in CheckForHelpPopups. Any rotation resets
        /// it to 0.
        /// </summary>
        private void UpdateEncountersSinceRotation()
        {
            if (combatStats.sigilRotations.encounterValue == 0)
            {
                encountersSinceRotation++;
            }
            else
            {
                encountersSinceRotation = 0;
            }
        }

        #endregion

        #region Misc
        
        //Determines whether enough time has passed for the turn to be ended.
        async UniTask<bool> TryWaitForEndTurnConditions()
        {
            if (turnEndQueued)
            {
                return false;
            }

            bool exitedQueueSuccessfully = false;
            //though direct input is not allowed, we still queue it
            
            turnEndQueued = true;

            // Unscaled time means a time scale of zero cannot stop the 3 second cutoff.
            double t = Time.unscaledTimeAsDouble;
            await STasync.WaitUntil(() =>
            {
                //player can cancel by waiting for 3 seconds, or if their state goes out of bounds
                //EX: they're holding a card, they skip their turn... 
                if (Time.unscaledTimeAsDouble - t > 3 
                    || selectionManager.selectionState !=
                    SelectionManager.SelectionState.playerAction || !inCombat)
                {
                    return true;
                }
                
                if (SelectionManager.Instance.selectedCard != null &&
                    !SelectionManager.Instance.SelectedCardIsBeingCast())
                {
                    return true;
                }
                
                // Leaving TurnStart drops the attempt, because exitedQueueSuccessfully stays
                // false.
                if (combatStateMachine.currentState != CombatStateMachine.CombatStateTypes.TurnStart)
                {
                    return true;
                }
                
                if (SigilEffectBuffer.Count > 0 || isProcessing)
                {
                    return false;
                }
                
                if (enemyDeathEffects.Count > 0)
                {
                    return false;
                }

                exitedQueueSuccessfully = true;
                return true;
            });
            
            //The user has opted not to try ending the turn again, or has exited out of selection
            //allow them to try again
            
            turnEndQueued = false;

            return exitedQueueSuccessfully;
        }
        
        //OnEndCombatButton flows here
        async UniTask TryEndTurn()
        {
            if (turnEndQueued)
            {
                return;
            }
            
            //set the end turn button to not function until we figure out that we're
            //ending the turn
            bool oldButtonDisabledState = endTurnButton.button.GetDisabledState();
            //no ending early in the tutorial
            if ((FirstTurnTutorial() || SecondTurnTutorial()) && oldButtonDisabledState)
            {
                return;
            }

            endTurnButton.button.SetButtonDisabled(true);
            
            if (!await TryWaitForEndTurnConditions())
            {
                endTurnButton.button.SetButtonDisabled(oldButtonDisabledState);
                return;
            }


            if (!FullScreenPopupManager.EventHasOccurred(FullScreenPopupManager.PopupEventKey.CardsRemaining) &&
                SaveUtility.metaProgressionData.totalRunCount <= 5)
            {
                //show the "cards remaining" message (if we haven't already)
                //if there are any attacks this turn, you can assume they've already seen that message
                bool showCardsRemainingMessage = true;
                // The cards-remaining popup is limited to the first act, to the first few runs,
                // and to boards without the named enemy sigil.
                if (GameState.CardSetManager.Instance.cardRewardManager.currentAct.actDepth >= 1)
                {
                    showCardsRemainingMessage = false;
                }
                foreach (SigilDefinition sigil in mainBoard)
                {
                    if (sigil._internalName == "enemy_full_giveStrength_NonEternal")
                    {
                        showCardsRemainingMessage = false;
                        break;
                    }
                }

                if (showCardsRemainingMessage)
                {
                    foreach (SigilDefinition sigil in combatPiles[CombatPileType.InHand])
                    {
                        // Stops at the first hand card that can trigger the message and still has
                        // a valid pose on the board.
                        if (sigil.CanTriggerCardsRemainingMessage() &&
                            sigil.HasAnyValidPoses(mainBoard))
                        {
                            FullScreenPopupManager.TrySetCurrentPopups(new List<FullScreenPopupManager.PopupEventKey>()
                            {
                                FullScreenPopupManager.PopupEventKey.CardsRemaining
                            }, true);
                            endTurnButton.button.SetButtonDisabled(oldButtonDisabledState);
                            return;
                        }
                    }
                }
            }
            
            //if ending the turn will clear a preview sigil
            if (!endTurnButton.WarningIsShowing() && 
                !boardManager.NoPreviewSigilsExist())
            {
                endTurnButton.ShowWarning();
                endTurnButton.button.SetButtonDisabled(oldButtonDisabledState);
                return;
            }

            // Selection is forced closed before advancing so no held card or preselection carries
            // into the next phase.
            SelectionManager.Instance.ForceExitSelection();
            SelectionManager.Instance.ForceExitPreSelection();
            
            combatStateMachine.AdvanceState();
        }

        #endregion

        #region CardPileInteractions
        /// <summary>
        /// Awaits each AddCard in turn, so cards go in list order. With addLast false, each goes to
        /// the front, so [A, B, C] ends up as C, B, A at the top of the pile.
        /// </summary>
        private async void AddCards(List<Sigils.Definitions.SigilDefinition> cardSet, CombatPileType targetPile = CombatPileType.DrawPile, bool addLast = true, bool unlinkSigils = true)
        {
            foreach (Sigils.Definitions.SigilDefinition card in cardSet)
            {
                await AddCard(card, targetPile, addLast, unlinkSigils);
            }
        }

        /// <summary>
        /// Returns null and adds nothing when the target is a full hand. With unlinkSigils, the
        /// pile gets a copy and the returned value is that copy, not the argument. Additional
        /// attributes are cleared on whichever instance is stored, and the card is marked acquired
        /// in the compendium.
        /// </summary>
        public async Task<SigilDefinition> AddCard(Sigils.Definitions.SigilDefinition cardSigil, CombatPileType targetPile = CombatPileType.DrawPile, bool addLast = true, bool unlinkSigils = true, bool copyBaseHiddenValues = false)
        {
            if (targetPile == CombatPileType.InHand && combatPiles[CombatPileType.InHand].Count >= maxHandSize)
            {
                return null;
            }

            if (unlinkSigils)
            {
                cardSigil = cardSigil.Copy(true, copyBaseHiddenValues);
            }

            cardSigil.ClearAdditionalAttributes();


            if (addLast)
            {
                combatPiles[targetPile].AddLast(cardSigil);
            }
            else
            {
                combatPiles[targetPile].AddFirst(cardSigil);
            }

            SaveUtility.SetCompendiumValue_Single(cardSigil, SaveUtility.CompendiumnData.CompendiumnState.Aquired);

            return cardSigil;
        }

        public void ClearCards()
        {
            // Empties every pile but keeps the pile keys in combatPiles.
            foreach (LinkedList<SigilDefinition> pile in combatPiles.Values)
            {
                pile.Clear();
            }
            
            Debug.Log("All piles cleared!");
        }
        
        /// <summary>
        /// Draws up to cardsToDraw cards one at a time from the front of fromPile and returns the
        /// ones actually moved. It stops early when OnDrawnFromEmpty reports true for an empty
        /// source, or when a draw into the hand would go past maxHandSize. For example, with
        /// maxHandSize 10, 8 cards in hand and 5 requested, it returns 2 cards.
        /// </summary>
        public async UniTask<List<SigilDefinition>> DrawCards(int cardsToDraw = 1, CombatPileType fromPile = CombatPileType.DrawPile, CombatPileType toPile = CombatPileType.InHand, IEnumerable<SpecialAttribute> attributesToAdd = null, bool startingHand = false, 
            UnityEvent onEachCardDrawn = null, bool extra = true)
        {
            List<Sigils.Definitions.SigilDefinition> drawnCards = new List<Sigils.Definitions.SigilDefinition>();
            for (int i = 0; i < cardsToDraw; i++)
            {
                if (combatPiles[fromPile].Count == 0)
                {
                    if (await OnDrawnFromEmpty(fromPile))
                    {
                        return drawnCards;
                    }
                }

                if (toPile == CombatPileType.InHand && combatPiles[CombatPileType.InHand].Count >= maxHandSize)
                {
                    return drawnCards;
                }
                
                SigilDefinition cardSigil = combatPiles[fromPile].First.Value;

                // onEachCardDrawn fires before the card moves.
                onEachCardDrawn?.Invoke();

                await MoveCard(cardSigil, fromPile, toPile, true, false, false);

                drawnCards.Add(cardSigil);
                combatStats.cardsDrawn.IncrementValue(1);

                if (extra)
                {
                    combatStats.cardsDrawnExtra.IncrementValue(1);
                }

                // Compares for exactly 20, so only the draw that reaches 20 this turn sets the
                // achievement.
                if (combatStats.cardsDrawn.thisTurnValue == 20)
                {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Draw_Many, true);
                }
                
                if (attributesToAdd != null)
                {
                    foreach (SpecialAttribute attribute in attributesToAdd)
                    {
                        // Each added attribute waits for pending visualizations, then shows an
                        // upgrade on the drawn card.
                        await STasync.WaitUntil(() => !combatVisualizer.UpcomingVisualizationsExist());
                        cardSigil.AddDefaultAttribute(attribute);
                        await SelectionManager.Instance.UpgradeCard(cardSigil, 1200,
                            showcase: true); //can't be certain of precisely the correct delay here
                    }
                }
                
                // Draw callbacks fire only for draws from the draw pile into the hand, and the
                // additional-draw callback only outside the starting hand.
                if (fromPile == CombatPileType.DrawPile && toPile == CombatPileType.InHand)
                {
                    await OnCardDrawn();
                    
                    if (!startingHand)
                    {
                        await OnAdditionalCardDrawn();
                    }
                }
            }

            return drawnCards;
        }

        #endregion
    }
}
