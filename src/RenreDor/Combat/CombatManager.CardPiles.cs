/*
 * Keeps the combat card piles and the events around them. The On... methods pass each combat event
 * first to sigils on the board and then to cards in every pile. MoveCard and MovePile shift cards
 * between piles, firing triggers and updating counters and achievements along the way, and the
 * shuffle methods refill and reorder the draw pile. Effects are pushed onto SigilEffectBuffer and
 * resolved by awaiting ProcessEffectQueue one at a time, so each effect finishes before the next
 * is examined. Piles are linked lists in combatPiles, with First as the top; Shuffle and
 * ResolveShuffleAttributes swap in a new list object, so a held pile reference goes stale after a
 * shuffle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using I2.Loc;
using Unity.Mathematics;
using Unity.VisualScripting;
using UnityEngine;
using RenreDor.Audio;
using RenreDor.Combat.Enemies;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using UnityEngine.Serialization;
using Random = UnityEngine.Random;

namespace RenreDor.Combat
{
    public partial class CombatManager:MonoBehaviour
    {
        #region COMBAT ABILITY TRIGGERS
        
        /// <summary>
        /// Runs every board sigil's matching OnBoardTriggerEffect for one event, and on
        /// CardExhausted also queues rune reinfusion from the exhausted card. The enemy argument is
        /// read only for SpecificEnemyDied, where it must match the effect's internalEnemyName.
        /// </summary>
        public async UniTask TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType triggerType, SigilDefinition triggerSigil, Enemies.Enemy enemy = null)
        {
            // The board is copied into a list and sorted, so effects fire in priority order. Board
            // changes made by the queued effects do not disturb this walk.
            var z  = mainBoard.ToList();
            SigilDefinition.SortByPriority_ForcedBoardEffects(ref z);
            foreach (SigilDefinition boardSigil in z)
            {
                foreach (SigilEffect effect in boardSigil.onBoardEffects)
                {
                    // Each effect is told its owning sigil before any type check, so every effect
                    // on a board sigil knows its owner even if it does not fire now.
                    effect.Sigil = boardSigil;
                    if (effect is OnBoardTriggerEffect triggerEffect)
                    {
                        // The inner effect is refreshed before the trigger type is compared, so
                        // effectToTrigger is current when it is queued below.
                        triggerEffect.UpdateInnerEffect();
                        if (triggerEffect.trigger == triggerType)
                        {
                            // For play triggers only, a sigil does not react to its own play, and
                            // a hostile sigil's play fires no board play triggers at all. For
                            // example, playing S skips S's own SigilPlayed effect but still runs
                            // the same effect on other board sigils.
                            if (triggerSigil == boardSigil || 
                                (triggerSigil != null && triggerSigil.HasAttribute(SpecialAttribute.attributeType.Hostile)))
                            {
                                switch (triggerEffect.trigger)
                                {
                                    case OnBoardTriggerEffect.TriggerType.FirstSigilPlayedThisTurn:
                                    case OnBoardTriggerEffect.TriggerType.SigilPlayed:
                                    case OnBoardTriggerEffect.TriggerType.SmallSigilPlayed:
                                        // This continue leaves the switch and moves on to the
                                        // sigil's next effect, not the next sigil.
                                        continue;
                                }
                            }

                            // The bypass list is matched by internal name, so any copy of a listed
                            // sigil skips this effect. A null triggerSigil never matches.
                            if (triggerEffect.bypassForSpecificSigils && triggerEffect.bypassForSigils != null && triggerSigil != null)
                            {
                                if (triggerEffect.bypassForSigils.Any(sigil => sigil.internalName == triggerSigil._internalName))
                                {
                                    continue;
                                }
                            }

                            // If no enemy is passed, or its name differs, every SpecificEnemyDied
                            // effect is skipped.
                            if (triggerType == OnBoardTriggerEffect.TriggerType.SpecificEnemyDied)
                            {
                                if (enemy == null || enemy.internalName != triggerEffect.internalEnemyName)
                                {
                                    continue;
                                }
                            }
                            // The owning sigil is flashed, then its effect is queued and fully
                            // resolved before the loop looks at the next effect.
                            boardManager.FlashOverglowOfSigil(triggerEffect.Sigil);
                            SigilEffectBuffer.AddLast(triggerEffect.effectToTrigger);
                            await ProcessEffectQueue();
                        }
                    }
                    else if (effect is OnBoardReinfuseRunesEffect reinfuseEffect && triggerType == OnBoardTriggerEffect.TriggerType.CardExhausted)
                    {
                        // Reinfusion needs an exhausted card that still carries at least one rune.
                        // The new effect copies runes from that card onto this board sigil at its
                        // current board pose.
                        if (triggerSigil != null && triggerSigil.AllRunes().Count() > 0)
                        {
                            SigilEffectBuffer.AddLast(new TargetedCardAddRunesEffect()
                            {
                                Sigil = boardSigil, sigilToDrawRunesFrom = triggerSigil, sigilPose = mainBoard.GetPoseOfObject(boardSigil)
                            });
                            await ProcessEffectQueue();   
                        }
                    }
                }
            }
        }

        // Asking cards in hand, play, and draw piles to trigger their in pile ablilities
        public async UniTask TriggerInPileEffects(OnBoardTriggerEffect.TriggerType triggerType, SigilDefinition triggerSourceSigil = null)
        {
            
            // Visits every pile in combatPiles, in whatever order the dictionary returns its keys.
            foreach (CombatPileType combatPile in combatPiles.Keys)
            {
                // Each pile is copied before it is walked, because tutor moves and queued effects
                // can remove cards from it during the loop.
                foreach (SigilDefinition sigil in new List<SigilDefinition>(combatPiles[combatPile]))
                {
                    foreach (SigilEffect effect in sigil.inPileEffects)
                    {
                        // Like a board trigger, a pile trigger queues its effect and resolves it
                        // before the next is checked; a card does not react to an event it caused.
                        if (effect is InPileTriggerEffect pileTrigger && pileTrigger.trigger == triggerType
                            && (triggerSourceSigil == null || triggerSourceSigil.GetSourceSigilSafe() != sigil))
                        {
                            // The owner is set and the inner effect refreshed before queueing, as
                            // in the board pass.
                            pileTrigger.Sigil = sigil;
                            pileTrigger.UpdateInnerEffect();
                            SigilEffectBuffer.AddLast(pileTrigger.effectToTrigger);
                            await ProcessEffectQueue();
                        }
                        // Tutor effects are checked on their own, so one effect could be both a
                        // pile trigger and a tutor only through these two separate tests.
                        if (effect is TutorThisCardOnEventEffect tutorEffect && tutorEffect.triggerType == triggerType)
                        {
                            // Like pile triggers, a card is not tutored by an event that came from
                            // itself; the comparison uses the source's GetSourceSigilSafe result.
                            if (triggerSourceSigil != null && triggerSourceSigil.GetSourceSigilSafe() == sigil)
                            {
                                continue;
                            }

                            // A tutor fires only while its card sits in one of its allowed source
                            // piles.
                            if (!tutorEffect.allowedSourcePiles.Contains(combatPile))
                            {
                                continue;
                            }

                            // The tutored card goes to the top of its destination pile through
                            // MoveCard, so hand-size limits and move triggers apply to it too.
                            await MoveCard(sigil, combatPile, tutorEffect.destinationPile, true, true);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Like every On... hook below, this runs the board pass fully before the pile pass, so
        /// board effects resolve first.
        /// </summary>
        public async UniTask OnEnemyReceiveStatusFromPlayer(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.EnemyReceiveStatusFromPlayer, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.EnemyReceiveStatusFromPlayer, triggerSourceSigil);
        }
        
        /// <summary>
        /// Triggers OnBoard and InPile tutoring effects for when a non-hostile sigil is spread by dissipate
        /// </summary>
        /// <param name="triggerSourceSigil">The sigil that triggered this event (the sigil that was spread)</param>
        public async UniTask OnNonHostileSigilSpread(SigilDefinition triggerSourceSigil)
        {
            // The spread sigil is passed as the source, so its own in-pile tutor or trigger
            // effects do not fire from its own spread.
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.NonHostileSigilSpread, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.NonHostileSigilSpread, triggerSourceSigil);
        }
        
        /// <summary>
        /// Called from MoveCard whenever a card leaves the trash pile and triggers are not
        /// suppressed.
        /// </summary>
        public async UniTask OnCardLeftExhaustPile(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.CardLeftExhaustPile, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.CardLeftExhaustPile, triggerSourceSigil);
        }
        
        /// <summary>
        /// Called from MoveCard when a card reaches the trash pile; on the board this also starts
        /// OnBoardReinfuseRunesEffect.
        /// </summary>
        public async UniTask OnCardExhausted(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.CardExhausted, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.CardExhausted, triggerSourceSigil);
        }

        /// <summary>
        /// With no source, every matching pile trigger fires, because no card is excluded as the
        /// cause.
        /// </summary>
        public async UniTask OnCardDrawn(SigilDefinition triggerSourceSigil = null)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.CardDrawn, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.CardDrawn, triggerSourceSigil);
        }
        
        public async UniTask OnAdditionalCardDrawn(SigilDefinition triggerSourceSigil = null)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.AdditionalCardDrawn, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.AdditionalCardDrawn, triggerSourceSigil);
        }
        
        /// <summary>
        /// Board FirstSigilPlayedThisTurn effects on the played sigil itself, or on any board sigil
        /// when the played sigil is hostile, are skipped by the self-play rule.
        /// </summary>
        public async UniTask OnFirstSigilPlayed(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.FirstSigilPlayedThisTurn, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.FirstSigilPlayedThisTurn, triggerSourceSigil);
        }
        
        /// <summary>
        /// The enemy goes only to the board pass, where it is matched by name; the pile pass gets
        /// neither source nor enemy.
        /// </summary>
        public async UniTask OnEnemyDied(Enemy enemy)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.SpecificEnemyDied, null, enemy);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.SpecificEnemyDied, null);
        }
        
        public async UniTask OnSmallSigilPlayed(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.SmallSigilPlayed, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.SmallSigilPlayed, triggerSourceSigil);
        }

        public async UniTask OnPlayerTakeDamage_Triggers(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.TakeDamage, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.TakeDamage, triggerSourceSigil);
        }

        /// <summary>
        /// The board pass skips the played sigil's own SigilPlayed effects, and all board
        /// SigilPlayed effects when the played sigil is hostile.
        /// </summary>
        public async UniTask OnSigilPlayed(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.SigilPlayed, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.SigilPlayed, triggerSourceSigil);
        }

        public async UniTask OnFragileRemoved(SigilDefinition triggerSourceSigil)
        {
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.FragileRemoved, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.FragileRemoved, triggerSourceSigil);
        }
        
        /// <summary>
        /// Handles a full board in a set order: achievement check, fill counter, global and extra
        /// board-filled triggers, a first-fill trigger, board and pile effects, and finally removal
        /// of every Fragile sigil.
        /// </summary>
        public async UniTask OnBoardFilled(SigilDefinition triggerSourceSigil)
        {
            //Full Board Shield Check
            bool allShield = true;
            // Any board sigil whose shape is not entirely shield tiles blocks the achievement. An
            // empty mainBoard leaves allShield true.
            foreach (var definition in mainBoard)
            {
                if (!definition.currentShape.shape.IsEntirely(Tile.TileTypes.Shield))
                {
                    allShield = false;
                    break;
                }
            }
            if (allShield)
            {
                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Full_Board_Shield,true);
            }
            
            // The count goes up before the triggers, so encounterValue is 1 on the first fill of
            // an encounter.
            combatStats.boardFills.IncrementValue();
            await SendGlobalTrigger(new SigilTrigger
            {
                type = SigilTrigger.SigilTriggerType.OnBoardFilled
            });
            await SendAdditionalOnBoardTriggers(SigilTrigger.SigilTriggerType.OnBoardFilled);
            
            // On that first fill, OnFirstBoardFillEncounter is sent once, after the general
            // board-filled triggers.
            if (combatStats.boardFills.encounterValue == 1)
            {
                await SendGlobalTrigger(new SigilTrigger
                {
                    type = SigilTrigger.SigilTriggerType.OnFirstBoardFillEncounter
                });
            }
            
            await TriggerOnBoardEffects(OnBoardTriggerEffect.TriggerType.BoardFilled, triggerSourceSigil);
            await TriggerInPileEffects(OnBoardTriggerEffect.TriggerType.BoardFilled, triggerSourceSigil);

            // Fragile removal is queued last, after every board-filled effect has resolved, so
            // those effects still see the Fragile sigils.
            var removeFragile = new RemoveAllSigilsWithKeywordEffect()
            {
                keyword = SpecialAttribute.attributeType.Fragile
            };            
            SigilEffectBuffer.AddLast(removeFragile);
            await ProcessEffectQueue();
        }
        
        
        
        #endregion
        
        #region CARD JUGGLING
        /// <summary>
        /// The card is created through the effect queue, which is started but not awaited, so the
        /// card may not be in hand yet when this returns.
        /// </summary>
        public void ForceAddCardToHand_Subtle(SigilDefinition.SigilReference sigil)
        {
            var createCard = new CreateCardEffect() { destinationPile = CombatPileType.InHand, toCreateSigil = sigil };
            SigilEffectBuffer.AddLast(createCard);
            ProcessEffectQueue().Forget();
        }

        /// <summary>
        /// A card entering hand from another pile is refused when the hand is full. Moves within
        /// hand are not capped.
        /// </summary>
        private bool HandRefusesMove(CombatPileType fromPile, CombatPileType toPile)
        {
            // For example, with maxHandSize 10 and ten cards in hand, a draw-pile-to-hand move is
            // refused, while a hand-to-hand move is still allowed.
            return toPile == CombatPileType.InHand && fromPile != CombatPileType.InHand && combatPiles[CombatPileType.InHand].Count >= maxHandSize;
        }

        /// <summary>
        /// Moves one card and fires the follow-up logic: previewer cleanup, move triggers, exhaust
        /// hooks, Steadfast and Everbound returns, a bonus hand draw and an achievement check. If
        /// the card is not in fromPile, nothing moves and only a warning may be logged.
        /// </summary>
        public async UniTask MoveCard(SigilDefinition sigilCard, CombatPileType fromPile = CombatPileType.InHand, CombatPileType toPile = CombatPileType.DiscardPile, bool incrementCount = true, bool destinationTopCard = false, bool suppressTriggers = false)
        {

            // A refused card stays in its source pile and no triggers fire.
            if (HandRefusesMove(fromPile, toPile))
            {
                return;
            }
            // Everything after a move runs only when the card really was in fromPile.
            if (combatPiles[fromPile].Remove(sigilCard))
            {
                if (fromPile == CombatPileType.TrashPile)
                {
                    // Item hooks run before the card leaves the trash, ahead of any pile change
                    // made here.
                    await ItemDataManager.OnBeforeCardUnExhausted(sigilCard);
                }
                
                // In the tutorial, the dissipate_tutorial card sent to discard is removed from its
                // source but added to no pile, so it leaves combat.
                if (!isTutorial || toPile != CombatPileType.DiscardPile ||
                    sigilCard._internalName != "dissipate_tutorial")
                {
                    // destinationTopCard puts the card on top, the First node of the list.
                    if (!destinationTopCard)
                        combatPiles[toPile].AddLast(sigilCard);
                    else
                        combatPiles[toPile].AddFirst(sigilCard);
                } 
                
                // The board preview drops the card when it leaves hand, or leaves the play area
                // for a pile other than hand or play area.
                if (fromPile == CombatPileType.InHand || (fromPile == CombatPileType.PlayArea && toPile != CombatPileType.InHand && toPile != CombatPileType.PlayArea))
                { 
                    boardManager.boardPreviewer.Remove(sigilCard);
                }
                // Any move clears the expired flag, whatever pile the card enters.
                sigilCard.isExpired = false;
                CardMovedVisual(sigilCard, fromPile, toPile);
                if (!suppressTriggers)
                {
                    // A discard from hand also sends a global OnCardDiscarded trigger, with
                    // OnBoard as its context, before the card's own pile-moved trigger.
                    if (fromPile == CombatPileType.InHand && toPile == CombatPileType.DiscardPile)
                    {
                        await SendGlobalTrigger(new SigilTrigger()
                        {
                            type = SigilTrigger.SigilTriggerType.OnCardDiscarded,
                            context = CombatPileType.OnBoard
                        }); 
                    }              
                
                    await SendSigilTrigger(sigilCard, new SigilTrigger()
                    {
                        type = SigilTrigger.SigilTriggerType.OnPileMoved,
                        context = toPile,
                        data = new SigilTrigger.PileMovedData()
                        {
                            fromPile = fromPile,
                            toPile = toPile
                        }
                    });
                }

                // The trash counter depends on incrementCount, not on suppressTriggers, so a
                // silent exhaust can still be counted.
                if (incrementCount && toPile == CombatPileType.TrashPile)
                {
                    combatStats.cardsTrashed.IncrementValue();
                }
                if (toPile == CombatPileType.TrashPile && !suppressTriggers)
                {
                    // Exhaust hooks run only when triggers are allowed; the item hook gets the
                    // card's source sigil.
                    await OnCardExhausted(sigilCard);
                    await ItemDataManager.OnAfterCardExhausted(sigilCard.GetSourceSigilSafe());

                }
                if (fromPile == CombatPileType.TrashPile && !suppressTriggers)
                {
                    await OnCardLeftExhaustPile(sigilCard);
                }
                // Steadfast runs whether or not triggers are suppressed: the card at once moves
                // from trash to the top of the draw pile, through a recursive MoveCard that fires
                // its own triggers.
                if (toPile == CombatPileType.TrashPile && sigilCard.HasAttribute(SpecialAttribute.attributeType.Steadfast))
                {
                    await MoveCard(sigilCard, CombatPileType.TrashPile, CombatPileType.DrawPile, true, true);
                }

                // The bonus draw needs all of these together: TurnStart state, the card left hand
                // or play area, the DrawWhenNoCardsInHand item, hand and play area now empty, and
                // cards left in draw or discard.
                int cardsToDrawFromBishop = 0; // Bishop Opening Bonus Hand
                if (combatStateMachine.currentState == CombatStateMachine.CombatStateTypes.TurnStart)
                {
                    if (fromPile == CombatPileType.InHand || fromPile == CombatPileType.PlayArea)
                    {
                        if (ItemDataManager.GetCurrentItems().items.Contains(ItemKey.DrawWhenNoCardsInHand))
                        {                  
                            if (combatPiles[CombatPileType.InHand].Count == 0 && combatPiles[CombatPileType.PlayArea].Count == 0)
                            {
                                if (combatPiles[CombatPileType.DrawPile].Count != 0 || combatPiles[CombatPileType.DiscardPile].Count != 0)
                                {
                                    cardsToDrawFromBishop = 3;
                                }
                            }
                        }
                    }
                }
                
                // An Everbound card sent to discard goes straight back to the top of the hand. The
                // bonus count above was fixed before this return.
                if (toPile == CombatPileType.DiscardPile && sigilCard.HasAttribute(SpecialAttribute.attributeType.Everbound))
                {
                    await MoveCard(sigilCard, CombatPileType.DiscardPile, CombatPileType.InHand, true, true);
                }
         
                if (cardsToDrawFromBishop > 0)
                {
                    // The bonus is capped by the cards that can still be drawn; for example, with
                    // one card in draw and one in discard, it draws 2 instead of 3.
                    cardsToDrawFromBishop = math.min(cardsToDrawFromBishop,combatPiles[CombatPileType.DrawPile].Count + combatPiles[CombatPileType.DiscardPile].Count);
                    ItemDataManager.ActivateItemVisuals(ItemKey.DrawWhenNoCardsInHand);
                    await UniTask.WaitForSeconds(0.25f);
                    await DrawCards(cardsToDrawFromBishop,CombatPileType.DrawPile,CombatPileType.InHand,null,false,null,true);
                }

                // Five archetypes need at least five cards, so smaller hands are not scanned.
                if (combatPiles[CombatPileType.InHand].Count >= 5)
                {
                    bool persistCardInHand = false;
                    bool glassCardInHand = false;
                    bool burnCardInHand = false;
                    bool curseCardInHand = false;
                    bool forbiddenCardInHand = false;

                    foreach (var card in combatPiles[CombatPileType.InHand])
                    {
                        switch (card.sigilArchetype)
                        {
                            case SigilArchetype.Burn:
                                burnCardInHand = true;
                                break;
                            case SigilArchetype.Glass:
                                glassCardInHand = true;
                                break;
                            case SigilArchetype.Persist:
                                persistCardInHand = true;
                                break;
                            case SigilArchetype.Curse:
                                curseCardInHand = true;
                                break;
                            case SigilArchetype.Forbidden:
                                forbiddenCardInHand = true;
                                break;
                        }

                    }
                    
                    // The achievement needs a Persist, Glass, Burn, Curse and Forbidden card in
                    // hand at the same time.
                    if (persistCardInHand && glassCardInHand && burnCardInHand && curseCardInHand && forbiddenCardInHand)
                    {
                        SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Several_Card_Types,true);
                    }
                    
                }
            }
            else if (sigilCard != null && !sigilCard.HasAttribute(SpecialAttribute.attributeType.Hostile) && !sigilCard.HasAttribute(SpecialAttribute.attributeType.Exhaust))
            {
                // Hostile and Exhaust cards missing from the pile fail silently, without this
                // warning.
                Debug.LogWarning("Failed to remove card from pile. CARD: " + sigilCard._internalName + "  PILE: " + fromPile);
            }
            else if (sigilCard == null)
            {
                Debug.LogWarning("Failed to remove card from pile because it is null. PILE: " + fromPile);
            }

        }

        /// <summary>
        /// FirstTurnStart, TurnStart and TurnEnd count as the player's turn; every other state does
        /// not.
        /// </summary>
        public bool IsPlayerTurn()
        {
            switch (combatStateMachine.currentState)
            {
                case CombatStateMachine.CombatStateTypes.FirstTurnStart:
                case CombatStateMachine.CombatStateTypes.TurnStart:
                case CombatStateMachine.CombatStateTypes.TurnEnd:
                    return true;
            }
            return false;
        }
        
        /// <summary>
        /// Removes the card with no triggers, visuals or counters, and then waits one frame. A card
        /// not in the pile is simply ignored.
        /// </summary>
        public async UniTask DestroyCard(SigilDefinition sigilCard, CombatPileType fromPile = CombatPileType.InHand)
        {
            combatPiles[fromPile].Remove(sigilCard);
            await UniTask.NextFrame();
        }
        /// <summary>
        /// Move an entire pile at once
        /// </summary>
        /// <param name="fromPile"> PILE THAT WILL BE MOVED FROM </param>
        /// <param name="toPile"> PILE THAT WILL BE MOVED TO </param>
        /// <param name="reversed">TRUE = TAKE CARDS FROM BOTTOM OF PILE INSTEAD OF THE TOP </param>
        public async UniTask MovePile(CombatPileType fromPile = CombatPileType.InHand, CombatPileType toPile = CombatPileType.DiscardPile, bool reversed = false)
        {
            // Moves cards one at a time through MoveCard, so each card fires its own triggers. It
            // stops when the hand is full, leaving the rest in fromPile.
            int skippedCards = 0;
            // skippedCards is never raised, so the loop ends only when the pile empties, only kept
            // cards remain or the hand is full; each pass must remove one card through MoveCard or
            // it would repeat.
            while (combatPiles[fromPile].Count > skippedCards)
            {
                // Without reversed the walk starts at First, the top; with reversed it starts at
                // Last, the bottom.
                LinkedListNode<SigilDefinition> nullableSigilCard;
                if (!reversed)
                    nullableSigilCard = combatPiles[fromPile].First;
                else
                    nullableSigilCard = combatPiles[fromPile].Last; 
                
                // Cards marked Everbound or Retain stay where they are: the walk steps past them
                // toward the other end, and once only such cards remain the loop ends, so it
                // cannot spin forever on a pile that never shrinks.
                while (nullableSigilCard.Value.HasAttribute(SpecialAttribute.attributeType.Everbound) ||
                       nullableSigilCard.Value.HasAttribute(SpecialAttribute.attributeType.Retain))
                {
                    // For example, with pile [A(Retain), B, C(Everbound)] and no reversing, the
                    // first pass skips A and moves B. The next pass skips A, reaches C, then finds
                    // no next node, so the outer loop breaks.
                    if (!reversed)       
                        nullableSigilCard = nullableSigilCard.Next;
                    else
                        nullableSigilCard = nullableSigilCard.Previous;
                    
                    if (nullableSigilCard == null || nullableSigilCard.Value == null)
                    {
                        break;
                    }
                }
                // The hand-full check is made on every pass, because the hand can fill as cards
                // arrive, including through tutors or Everbound returns.
                if (nullableSigilCard == null || nullableSigilCard.Value == null || HandRefusesMove(fromPile, toPile))
                {
                    break;
                }
                await MoveCard(nullableSigilCard.Value, fromPile, toPile);         
             
            }

            // Runs once the loop above ends; every Everbound card left in fromPile then loses one
            // stack.
            foreach (var entry in combatPiles[fromPile])
            {
                // Only Everbound is reduced here; Retain cards left behind keep their stacks.
                if (entry.HasAttribute(SpecialAttribute.attributeType.Everbound))
                {
                    entry.SubtractDefaultAttribute(new SpecialAttribute()
                    {
                        stacks = 1,
                        type = SpecialAttribute.attributeType.Everbound
                    });
                }
            }
        }
        #endregion
        
        #region SHUFFLE
        
        /// <summary>
        /// Returns true for failure: when the target is not the draw pile, when draw and discard
        /// are both empty, or when the draw pile is still empty after reshuffling the discard into
        /// it.
        /// </summary>
        private async UniTask<bool> OnDrawnFromEmpty(CombatPileType targetPile)
        {
            bool fail = true;
            if (targetPile == CombatPileType.DrawPile)
            {
                // This count includes the draw pile, so it is only zero when both piles are empty.
                if (combatPiles[CombatPileType.DrawPile].Count + combatPiles[CombatPileType.DiscardPile].Count <= 0)
                {
                    fail = true;
                }
                else
                {
                    if (ThirdTurnTutorial())
                    {
                        // During the third-turn tutorial a shuffling toast is shown for 6000 ms,
                        // with a 1500 ms pause before the shuffle.
                        tutorialToast.SetMessage(ScriptLocalization.Tutorial_TutorialToast_Shuffling.Title, ScriptLocalization.Tutorial_TutorialToast_Shuffling.Body,6000);
                        await UniTask.Delay(1500);
                    }
                    AudioManager.Trigger(AudioTrigger.TriggerType.Card_Pile_Shuffle);
                    // The shuffle visual is awaited before the cards move, so the animation starts
                    // before the piles change.
                    await MainDiscardDrawShuffledVisual_Delayed();
                    await OnShuffleInto();
                    // Let the shuffling graphics play out a little before other things cut in front of it
                    if (ThirdTurnTutorial())
                    {
                        await UniTask.Delay(300);
                    }
                    fail = combatPiles[CombatPileType.DrawPile].Count == 0;
                }
            }
            else
            {
                fail = true;
            }
            return (fail);
        }
        
        private async UniTask OnShuffleInto(CombatPileType fromPile = CombatPileType.DiscardPile, CombatPileType toPile = CombatPileType.DrawPile)
        {
            // The discard is added after any cards already in the target, and the whole target is
            // then shuffled, so those cards are mixed in too.
            combatPiles[toPile].AddRange(combatPiles[fromPile]);
            combatPiles[fromPile].Clear();
            await Shuffle(toPile);
        }

        public async UniTask<bool> Shuffle(CombatPileType targetPile, bool enableVisuals = true, bool enableTriggers = true, bool allowEager = true)
        {
            // An empty pile is left as it is and returns false, with no visuals, eager handling or
            // OnShuffle trigger.
            var pile = combatPiles[targetPile];
            if (pile == null || pile.Count < 1) return false;
            
            LinkedList<SigilDefinition> shuffledPile;
            // Ordering draws from the combat card-ordering RNG context, so shuffles use that
            // randomness stream. OrderBy takes one random key per card.
            using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_CardOrdering))
            {
                shuffledPile = new LinkedList<SigilDefinition>(pile.OrderBy(order => Random.value));
            }
            // The old list is cleared and replaced by the new one in the dictionary, so anything
            // still holding the old list sees it empty.
            pile.Clear();
            combatPiles[targetPile] = shuffledPile;

            if (enableVisuals)
            {
                PileShuffleVisual(targetPile);
            }
            // Eager handling runs before OnShuffle is sent, so trigger handlers see Overeager
            // cards already in hand.
            if (allowEager)
            {
                ResolveShuffleAttributes(targetPile, enableVisuals);
            }
            if (enableTriggers)
            {
                await SendGlobalTrigger(new SigilTrigger()
                {
                    type = SigilTrigger.SigilTriggerType.OnShuffle
                });
            }
            return true;
        }

        // Overeager cards go straight to hand while there is room, the rest and eager cards go to the top of the draw pile
        private void ResolveShuffleAttributes(CombatPileType targetPile, bool enableVisuals)
        {
            // Only draw-pile shuffles reorder; other piles keep their shuffled order.
            if (targetPile != CombatPileType.DrawPile) return;

            var drawPileCards = combatPiles[targetPile].ToList();
            if (drawPileCards.Count == 0) return;

            // For example, with maxHandSize 10 and 8 in hand, a shuffled draw pile [O1, X, O2, E,
            // O3] of Overeager O, Eager E and plain X sends O1 and O2 to hand. The new draw pile
            // is [O3, E, X].
            int freeHandSlots = Mathf.Max(0, maxHandSize - combatPiles[CombatPileType.InHand].Count);
            var overeagerToHand = new List<SigilDefinition>();
            var eagerCards = new List<SigilDefinition>();
            var overeagerOverflow = new List<SigilDefinition>();
            var otherCards = new List<SigilDefinition>();

            foreach (var card in drawPileCards)
            {
                bool isOvereager = card.HasAttribute(SpecialAttribute.attributeType.Overeager);
                bool isEager = card.HasAttribute(SpecialAttribute.attributeType.Eager);
                // A card with both attributes counts as Overeager. Hand slots go to Overeager
                // cards in shuffled order.
                if (isOvereager && freeHandSlots > 0)
                {
                    overeagerToHand.Add(card);
                    freeHandSlots--;
                }
                else if (isOvereager)
                {
                    overeagerOverflow.Add(card);
                }
                else if (isEager)
                {
                    eagerCards.Add(card);
                }
                else
                {
                    otherCards.Add(card);
                }
            }

            // With no Eager or Overeager cards, the shuffled order stays as it is.
            if (overeagerToHand.Count == 0 && eagerCards.Count == 0 && overeagerOverflow.Count == 0) return;

            var reorderedCards = new List<SigilDefinition>(eagerCards.Count + otherCards.Count + overeagerOverflow.Count);
            reorderedCards.AddRange(overeagerOverflow);
            reorderedCards.AddRange(eagerCards);
            reorderedCards.AddRange(otherCards);
            // The rebuilt pile leaves out the cards bound for hand and keeps the shuffled order
            // within each group.
            combatPiles[CombatPileType.DrawPile] = new LinkedList<SigilDefinition>(reorderedCards);

            foreach (var card in overeagerToHand)
            {
                // These cards are already missing from the rebuilt pile, so nothing is removed
                // from the source. They are added at the end of the hand without MoveCard triggers
                // or the hand-size check.
                QuietMoveCardBetweenPiles(card, CombatPileType.DrawPile, CombatPileType.InHand, enableVisuals, false, false);
            }
        }

        /// <summary>
        /// Moves a card with no triggers, counters, previewer cleanup or hand-size check; only the
        /// expired flag and an optional visual are updated. It returns early if removal was asked
        /// for and the card was not in fromPile.
        /// </summary>
        private void QuietMoveCardBetweenPiles(SigilDefinition sigilCard, CombatPileType fromPile, CombatPileType toPile, bool enableVisuals, bool destinationTopCard = false, bool removeFromSource = true)
        {
            if (removeFromSource && !combatPiles[fromPile].Remove(sigilCard)) return;

            if (destinationTopCard)
                combatPiles[toPile].AddFirst(sigilCard);
            else
                combatPiles[toPile].AddLast(sigilCard);

            sigilCard.isExpired = false;
            if (enableVisuals)
            {
                CardMovedVisual(sigilCard, fromPile, toPile);
            }
        }
        #endregion

        public void SetTutorialToastMessage(string header, string body, int durationMs = 4000)
        {
            // An empty message with a 1 ms duration is set first, and only then the requested
            // message with its own duration.
            tutorialToast.SetMessage("","",1);
            tutorialToast.SetMessage(header,body,durationMs);
        }
    }
}
