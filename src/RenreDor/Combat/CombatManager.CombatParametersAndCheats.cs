/*
 * Spreads placed sigils across the main board, moves every copy of a card to the trash, queues
 * board and card animations, and runs combat parameters (damage, effect applications) through the
 * chain of modifiers that adjust them before they resolve. The visual helpers only enqueue
 * commands on combatVisualizer. The async methods then wait until UpcomingVisualizationsExist is
 * false, so triggers and later logic run after the animation they depend on. Player-side and
 * enemy-side parameters go through separate pipelines that end in ApplyCap. The console commands
 * edit the persistent player card set through CardSetManager, and most of them first check for a
 * live Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using RenreDor.UI;
using Steamworks;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.Events;
using BrivoTro.Utilities;
using Pose = RenreDor.Geometry.Pose;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// Grows a sigil that is already on the main board into neighbouring free space and
        /// re-places it. It then fires spread triggers and the board-filled trigger, and finally
        /// expires any sigils the new footprint displaced. A sigil not found on the board only
        /// produces a warning.
        /// </summary>
        async UniTask SpreadSigil(SigilDefinition sigil, int spreadAmount, bool spreadMax = false)
        {
            if (mainBoard.GetShapeOfObject(sigil) is LocatedShape startSigilRect)
            {
                // Fullness ignores sigils carrying the Ghost attribute. It is sampled before any
                // change so that OnBoardFilled can fire only when the board goes from not full to
                // full.
                bool boardFullBeforeSpread = mainBoard.IsCompletelyFull(filterOut: c => c.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All));

                Shape startingShape = startSigilRect.TransformedShape.Copy();

                // The spread is computed in board coordinates, from the sigil's transformed shape,
                // over cells that are empty or ghost-occupied.
                Shape spreadedWeirdShape = ShapeCollection<int>.SpreadShape(startingShape, mainBoard.EmptyOrGhostContainerSpace(), spreadAmount, spreadMax);

                // The grown shape is mapped back into the sigil's local frame through the inverse
                // of its pose. Re-adding it at the same pose then reproduces the board footprint.
                spreadedWeirdShape = spreadedWeirdShape.InverseTransformed(startSigilRect.Pose);

                sigil.SetShape(spreadedWeirdShape.Copy());

                // AddObject fills this list with sigils that the new placement pushes off the
                // board.
                List<SigilDefinition> removed = new List<SigilDefinition>();
                // The old footprint is removed first so the grown shape does not collide with the
                // sigil's own previous cells.
                mainBoard.RemoveShape(startSigilRect);
                mainBoard.AddObject(sigil, new LocatedShape(sigil._defaultShape.shape, startSigilRect.Pose), ref removed);


                SigilSpreadVisual(sigil, startSigilRect.Pose);

                // Triggers wait until the spread animation and anything queued before it have
                // finished playing.
                await STasync.WaitUntil(() => { return !combatVisualizer.UpcomingVisualizationsExist(); });

                OnAfterSpread.Invoke();

                // If the board was already full, this stays true, and the check below still skips
                // OnBoardFilled because boardFullBeforeSpread is true.
                bool boardFullAfterSpread = boardFullBeforeSpread || mainBoard.IsCompletelyFull(filterOut: d => d.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All));

                if (sigil.HasEffectType(SigilEffectType.OnSpread))
                {
                    // Short pause (0.35 s on the Update loop, scaled time) between the spread
                    // animation and the sigil's own OnSpread effects.
                    await UniTask.WaitForSeconds(0.35f, false, PlayerLoopTiming.Update);

                    await OnBoardTrigger(SigilTrigger.SigilTriggerType.OnSpread, affectHostile: false, new List<SigilDefinition>() { sigil });

                    await SendAdditionalOnBoardTriggers(SigilTrigger.SigilTriggerType.OnSpread, affectHostile: false, new List<SigilDefinition>() { sigil });
                }

                // The follow-up for non-hostile spreads runs only for player sigils, whether or
                // not they have an OnSpread effect.
                if (!sigil.IsEnemySigil()) await OnNonHostileSigilSpread(sigil);

                if (!boardFullBeforeSpread && boardFullAfterSpread) await OnBoardFilled(sigil);

                //do this after, to prevent canceled spreads
                foreach (SigilDefinition sigDef in removed)
                {
                    // Each displaced sigil is queued for forced expiry with a default pose.
                    SigilEffectBuffer.AddLast(new ForceSigilExpireEffect() { Sigil = sigDef, sigilPose = default });
                }

                // Draining the queue here means the expirations resolve before SpreadSigil
                // returns.
                await ProcessEffectQueue(false);


            }
            else
            {
                Debug.LogWarning("Attempted to spread a sigil that is not on your board: " + sigil._internalName);
            }
        }


        /// <summary>
        /// Moves every card whose internal name matches the reference, across all piles except
        /// TrashPile, into the trash. It matches by name, so all copies are exhausted, not just one
        /// instance.
        /// </summary>
        public async UniTask ExhaustAllOfCard(SigilDefinition.SigilReference sigilToExhaust)
        {
            // The keys are snapshotted because MoveCard changes pile contents while this loop
            // runs.
            foreach (CombatPileType pile in combatPiles.Keys.ToList())
            {
                if (pile != CombatPileType.TrashPile)
                {
                    // The pile is copied for the same reason: MoveCard removes from
                    // combatPiles[pile] during the inner loop, and enumerating the live list would
                    // throw.
                    foreach (SigilDefinition sigilDefinition in new List<SigilDefinition>(combatPiles[pile]))
                    {
                        if (sigilToExhaust.internalName == sigilDefinition._internalName)
                        {
                            // Moves are awaited one after another, so their visuals are queued in
                            // order.
                            await MoveCard(sigilDefinition, pile, CombatPileType.TrashPile);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queues the attribute-refresh animation and waits until the visualizer has no pending
        /// commands.
        /// </summary>
        async UniTask TryUpdateSigilAttributes(SigilDefinition sigil, bool showVFX = false, float delayTime = 0.2f)
        {
            SigilUpdateAttributesVisual(sigil, showVFX, delayTime);

            await STasync.WaitUntil(() =>
            {
                return !combatVisualizer.UpcomingVisualizationsExist();
            });
        }

        //
        // VISUAL PROCESSING
        //

        public void CardMovedVisual(SigilDefinition cardSigil, CombatPileType fromPile, CombatPileType toPile)
        {
            // Cards entering the PlayArea jump there without animation; moves to any other pile
            // animate.
            bool instantaneous = toPile == CombatPileType.PlayArea;
            combatVisualizer.AddVisualCommand(new CombatVisualizer.MoveCardVisualCommand()
            {
                targetCardSigil = cardSigil,
                fromPile = fromPile,
                toPile = toPile,
                Instantaneous = instantaneous,
            }
            );
        }

        public void PileShuffleVisual(CombatPileType targetPile)
        {
            combatVisualizer.AddVisualCommand(new CombatVisualizer.PileShuffledVisualCommand()
            {
                shuffledPile = targetPile
            }
            );
        }
        /// <summary>
        /// Unlike the other visual helpers, this one waits for the queue to empty, so callers
        /// resume only after the shuffle animation ends.
        /// </summary>
        public async UniTask MainDiscardDrawShuffledVisual_Delayed()
        {
            combatVisualizer.AddVisualCommand(new CombatVisualizer.ShuffleMainPileVisualCommand
            {
            }
            );

            

            await STasync.WaitUntil(() =>
            {
                return !combatVisualizer.UpcomingVisualizationsExist();
            });
        }



        /// <summary>
        /// Queues the preview shown while a sigil is positioned at a pose. SigilPlayVisual queues
        /// the actual placement, and CancelSigilPlacementVisual queues the cancel.
        /// </summary>
        public void SigilPlacedVisual(SigilDefinition sigil, Pose pose)
        {
            combatVisualizer.AddVisualCommand(new BoardVisualizationManager.SigilPreplacementVisualEffect
            {
                SigilDefinition = sigil,
                Pose = pose
            }
            );
        }
        public void CancelSigilPlacementVisual()
        {
            combatVisualizer.AddVisualCommand(new BoardVisualizationManager.SigilPlacementCanceledVisualCommand
            {

            }
            );
        }
        public void SigilPlayVisual(SigilDefinition sigil)
        {
            combatVisualizer.AddVisualCommand(new BoardVisualizationManager.SigilPlacementVisualEffect
            {
                SigilDefinition = sigil
            }
            );
        }

        public void SigilExpireVisual(SigilDefinition sigil, bool useBurnVisuals = false)
        {
            combatVisualizer.AddVisualCommand(new BoardVisualizationManager.ExpireSigilVisualCommand
            {
                sigil = sigil,
                useBurnVisuals = useBurnVisuals
            }
            );
        }

        public void SigilSpreadVisual(SigilDefinition sigil, Pose pose)
        {
            combatVisualizer.AddVisualCommand(new BoardVisualizationManager.SpreadSigilVisualCommand
            {
                sigil = sigil,
                pose = pose
            }
            );
        }

        public void SigilUpdateAttributesVisual(SigilDefinition sigil, bool showVFX = false, float delayTime = 0.2f)
        {
            combatVisualizer.AddVisualCommand(new BoardVisualizationManager.UpdateSigilAttributeVisualCommand
            {
                sigil = sigil,
                showVFX = showVFX,
                delayTime = delayTime
            }
            );
        }

        //
        // ... Sigil Effects ...
        //

        public void ProcessSigilCombatParameter(SigilDefinition selfSigil, CombatParameter parameter, PreviewState REMOVE_ME_IF_SAFE, AdjacencyResult<SigilDefinition> adjacentSigils = null, bool onlySelfProcessing = false)
        {
            // Null parameters and parameters flagged as not processable pass through untouched,
            // without even the cap.
            if (parameter is null) return;
            if (!parameter.allowProcessing) return;

            // Effect applications with an offset delegate get its value added to their stacks
            // before any other modifier sees them.
            if (parameter is ApplyEffectInstance offsetEffect && offsetEffect.effect.GetOffsetStacks != null)
            {
                offsetEffect.effect.stacks += offsetEffect.effect.GetOffsetStacks.Invoke();
            }

            if (onlySelfProcessing) //used for simple card cost displays
            {
                // The card-cost path applies only the sigil's own modifiers and the cap. It skips
                // attribute recalculation, statuses, items and board sigils.
                if (selfSigil != null) selfSigil.ProcessSelfCombatParameter(parameter);
                parameter.ApplyCap();
                return;
            }

            if (selfSigil != null)
            {
                if (selfSigil.IsEnemySigil())
                {
                    adjacentSigils = null; //to prevent modifications of damage
                }

                // Attributes are recalculated from the current adjacency, which is null for enemy
                // sigils, before the sigil's own modifiers run.
                selfSigil.CalculateAttributes(adjacentSigils);
                selfSigil.ProcessSelfCombatParameter(parameter);
            }

            // Cheat path: with allowCheats set and K held, damage becomes 500 per hit over 2 hits.
            // Later modifiers in this method (statuses, reductions, the region limiter) can still
            // change it.
            if (Input.GetKey(KeyCode.K) && allowCheats)
            {
                if (parameter is DamageInstance dmgInst)
                {
                    dmgInst.damageAmount = 500;
                    dmgInst.damageCount = 2;
                }
            }

            ItemDataManager.TubeProcessing(parameter); //in case the enemy has item sigils


            //player status Processing
            foreach (StatusEffect status in playerRepresentation.state.statusEffects)
            {
                // For player statuses, the target relation is Self when the player is the target
                // and Opponent otherwise. The parameter's source relation is always Self, because
                // the parameter comes from a sigil on the player's side.
                if (parameter.target == playerRepresentation)
                {
                    status.ProcessParameter(parameter, StatusEffect.ParameterType.Self, StatusEffect.ParameterType.Self, playerRepresentation);
                }
                else
                {
                    status.ProcessParameter(parameter, StatusEffect.ParameterType.Opponent, StatusEffect.ParameterType.Self, null);
                }
            }

            // The percentage reduction from board sigils applies only to parameters from non-enemy
            // sigils. Enemy sigils and a null selfSigil skip the board pass entirely.
            if (selfSigil != null && !selfSigil.IsEnemySigil())
            {
                int totalIncomingDamageReduction = 0;
                // Each board sigil modifies the parameter and reports a reduction percentage, and
                // the percentages are summed.
                foreach (SigilDefinition sigDef in mainBoard)
                {
                    sigDef.ProcessOnBoardCombatParameter(parameter, true, out int reductionAmount);
                    totalIncomingDamageReduction += reductionAmount;
                }

                if (totalIncomingDamageReduction > 0) //apply reduction modifier to damage
                {
                    if (parameter is DamageInstance damage)
                    {
                        if (totalIncomingDamageReduction > 100) totalIncomingDamageReduction = 100;
                        // The percentage is clamped to 100 and the result floored. For example,
                        // reductions of 40 and 30 give 70, so 25 damage becomes floor(25 × 0.30) =
                        // 7; a total of 150 clamps to 100 and gives 0.
                        damage.damageAmount = Mathf.FloorToInt(damage.damageAmount * ((100 - totalIncomingDamageReduction) / 100f));
                    }
                }
            }



            // Every sigil in every pile gets a chance to modify the parameter. The second argument
            // is true here and false in ProcessEnemyCombatParameter.
            foreach (KeyValuePair<CombatPileType, LinkedList<SigilDefinition>> pile in combatPiles)
            {
                foreach (SigilDefinition sigDef in pile.Value)
                {
                    sigDef.ProcessGlobalCombatParameter(parameter, true, pile.Key, this);
                }
            }

            // Adjacent sigils modify the parameter only when adjacency was passed and not cleared
            // for an enemy sigil.
            if (adjacentSigils != null)
            {
                foreach (SigilDefinition sigDef in adjacentSigils.AdjacentObjects)
                {
                    sigDef.ProcessAdjacentCombatParameter(parameter);
                }
            }


            if (parameter is DamageInstance dmg)
            {
                if (dmg.target is Enemy enemy && mainBoard.Count() > 0) //Only hit affected zone (FrozenMist)
                {
                    // Only the first board sigil found with DamageOnlyInRegion limits damage; any
                    // others are ignored.
                    SigilDefinition damageLimiter = null;

                    foreach (SigilDefinition sigDef in mainBoard)
                    {
                        if (sigDef.HasAttribute(RenreDor.Sigils.Definitions.SpecialAttribute.attributeType.DamageOnlyInRegion))
                        {
                            damageLimiter = sigDef;
                            break;
                        }
                    }

                    if (damageLimiter != null)
                    {
                        LocatedShape limiterShape = mainBoard.GetShapeOfObject(damageLimiter);

                        HashSet<Rotation> sectorsOfShape = new HashSet<Rotation>();

                        // Each tile of the limiter's board footprint is reduced to the sector it
                        // lies in.
                        foreach (var tile in limiterShape.TransformedShape.Tiles.Keys)
                        {
                            sectorsOfShape.Add(Shape.GetSector(tile));
                        }

                        // Damage to an enemy whose current sectors share none with the limiter's
                        // sectors becomes 0. For example, a limiter covering sectors {A, B} zeroes
                        // damage to an enemy occupying only {C}.
                        if (!sectorsOfShape.Overlaps(enemy.currentSectors))
                        {
                            dmg.damageAmount = 0;
                        }
                    }
                }
            }

            // The pattern is true for any non-damage parameter and for damage without
            // allow_minMaxDamage. So only untargeted damage that allows a range takes the else
            // branch.
            if (parameter.target != null || (parameter is not DamageInstance { allow_minMaxDamage: true })

                )
            {
                foreach (Enemy enemy in Enemy.GetEnemies())
                {
                    foreach (StatusEffect status in enemy.state.TubePrioritySortedStatusEffects())
                    {
                        // Each enemy status sees the parameter as Opponent-sourced. The target
                        // relation is Self for the targeted enemy, Opponent when the player is
                        // targeted, and Ally otherwise.
                        if (enemy == parameter.target)
                        {
                            status.ProcessParameter(parameter, StatusEffect.ParameterType.Self, StatusEffect.ParameterType.Opponent, enemy);

                        }
                        else if (playerRepresentation == parameter.target)
                        {
                            status.ProcessParameter(parameter, StatusEffect.ParameterType.Opponent, StatusEffect.ParameterType.Opponent, playerRepresentation);
                        }
                        else
                        {
                            status.ProcessParameter(parameter, StatusEffect.ParameterType.Ally, StatusEffect.ParameterType.Opponent, null);
                        }
                    }


                }
            }
            else //min max display - calculate damage range caused by multihitting a spread shape.
            {
                ((DamageInstance)parameter).use_minMaxDamage = true;
                ((DamageInstance)parameter).minDamage_DisplayOnly = Int32.MaxValue;
                ((DamageInstance)parameter).maxDamage_DisplayOnly = Int32.MinValue;
                // The minimum and maximum start at the opposite extremes, so the first enemy
                // processed sets both.
                bool anyoneHit = false;
                foreach (Enemy enemy in Enemy.GetEnemies())
                {
                    if (!enemy.ImmuneToMultihit())
                    {
                        anyoneHit = true;
                        // Each enemy that can be multihit gets its own copy, run only through that
                        // enemy's statuses. The original's damageAmount is never changed by enemy
                        // statuses in this branch.
                        var dmgCopy = (DamageInstance)parameter.Copy();

                        dmgCopy.target = enemy;
                        foreach (StatusEffect status in enemy.state.TubePrioritySortedStatusEffects())
                        {
                            status.ProcessParameter(dmgCopy, StatusEffect.ParameterType.Self, StatusEffect.ParameterType.Opponent, enemy);
                        }

                        ((DamageInstance)parameter).minDamage_DisplayOnly = math.min(((DamageInstance)parameter).minDamage_DisplayOnly, dmgCopy.damageAmount);
                        ((DamageInstance)parameter).maxDamage_DisplayOnly = math.max(((DamageInstance)parameter).maxDamage_DisplayOnly, dmgCopy.damageAmount);
                    }
                }

                // With no eligible enemy the range display is switched off, and the extreme
                // minimum and maximum values are left in place. If copies come out at 12 and 8,
                // the range shown is 8 to 12.
                if (!anyoneHit) ((DamageInstance)parameter).use_minMaxDamage = false;

            }

            // Item processing runs a second time after all enemy statuses have been applied.
            ItemDataManager.TubeProcessing_AfterEnemy(parameter);


            // A target holding any B3_KilledStage1 stacks takes no damage. This check sits after
            // every other modifier, so none of them can restore the amount.
            if (parameter is DamageInstance killedTargetDamage && killedTargetDamage.target != null && killedTargetDamage.target.CountStacksOf(StatusEffect.Status.B3_KilledStage1) > 0)
            {
                killedTargetDamage.damageAmount = 0;
            }
            // The same rule zeroes the stacks of effect applications aimed at such a target.
            if (parameter is ApplyEffectInstance aeff && aeff.target != null && aeff.target.CountStacksOf(StatusEffect.Status.B3_KilledStage1) > 0)
            {
                aeff.effect.stacks = 0;
            }

            // The cap is applied last, after every modifier has run.
            parameter.ApplyCap();
        }

        /// <summary>
        /// Returns the sigil covering a board position, or null when the position is empty.
        /// </summary>
        public SigilDefinition SigilAtOrNull(Position position)
        {
            SigilDefinition atPosition = null;
            if (!mainBoard.ObjectAtPosition(position, ref atPosition)) return null;

            return atPosition;
        }


        /// <summary>
        /// sourceEnemy is only used to process ally/self relations of enemy status effects.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="sourceEnemy"></param>
        public void ProcessEnemyCombatParameter(CombatParameter parameter, Enemy sourceEnemy, bool ignoreShield = false)
        {
            // Enemy-sourced parameters skip self-sigil processing, the K cheat, the percentage
            // reduction, adjacency, the region limiter, the min/max range and the B3_KilledStage1
            // zeroing that ProcessSigilCombatParameter applies.
            if (parameter is null) return;
            if (!parameter.allowProcessing) return;

            ItemDataManager.TubeProcessing(parameter); //in case the enemy has item sigils


            //player status Processing
            foreach (StatusEffect status in playerRepresentation.state.statusEffects)
            {
                if (parameter.target == playerRepresentation)
                {
                    // Player statuses treat the parameter as Opponent-sourced. The target relation
                    // is Self only when the player is the target.
                    status.ProcessParameter(parameter, StatusEffect.ParameterType.Self, StatusEffect.ParameterType.Opponent, playerRepresentation);
                }
                else
                {
                    status.ProcessParameter(parameter, StatusEffect.ParameterType.Opponent, StatusEffect.ParameterType.Opponent, null);
                }
            }

            foreach (SigilDefinition sigDef in mainBoard)
            {
                // Board sigils still modify the parameter, but the reduction percentage they
                // report is discarded here.
                sigDef.ProcessOnBoardCombatParameter(parameter, true, out int _);
            }

            foreach (KeyValuePair<CombatPileType, LinkedList<SigilDefinition>> pile in combatPiles)
            {
                foreach (SigilDefinition sigDef in pile.Value)
                {
                    sigDef.ProcessGlobalCombatParameter(parameter, false, pile.Key, this);
                }
            }

            foreach (Enemy enemy in Enemy.GetEnemies())
            {
                foreach (StatusEffect status in enemy.state.TubePrioritySortedStatusEffects())
                {
                    // When ignoreShield is set, ShieldApplied statuses on any enemy are skipped,
                    // so they leave the parameter unchanged.
                    if (ignoreShield && status.type == StatusEffect.Status.ShieldApplied) continue;

                    // The source relation is Self for the enemy that issued the parameter and Ally
                    // for every other enemy.
                    StatusEffect.ParameterType paramType = enemy == sourceEnemy ? StatusEffect.ParameterType.Self : StatusEffect.ParameterType.Ally;

                    // The target relation is Self for the targeted enemy, Opponent when the player
                    // is the target, and Ally otherwise.
                    StatusEffect.ParameterType targetType = enemy == parameter.target ? StatusEffect.ParameterType.Self : playerRepresentation == parameter.target ? StatusEffect.ParameterType.Opponent : StatusEffect.ParameterType.Ally;


                    // The target relation goes first and the source relation second, matching the
                    // argument order used for statuses elsewhere in this class.
                    status.ProcessParameter(parameter, targetType, paramType, null);
                }
            }

            ItemDataManager.TubeProcessing_AfterEnemy(parameter);

            parameter.ApplyCap();

        }
        [Obsolete]
        void ProcessDamagePreviewable()
        {
        }




        /// <summary>
        /// Refreshes the enemy's intent and its forced status effects. ForceUpdateEnemy does the
        /// same through ForceUpdateIntent.
        /// </summary>
        public void UpdateEnemy(Enemy enemy)
        {
            enemy.UpdateIntent();
            enemy.UpdateForcedStatusEffects();

        }
        void ForceUpdateEnemy(Enemy enemy)
        {
            enemy.ForceUpdateIntent();
            enemy.UpdateForcedStatusEffects();

        }   



        [ConsoleCommand]
        public List<SigilDefinition> AllCards(bool includeBoard = false)
        {
            // Capacity covers all six piles, including OnBoard even when the board is not
            // included.
            List<SigilDefinition> total = new List<SigilDefinition>(combatPiles[CombatPileType.InHand].Count + combatPiles[CombatPileType.PlayArea].Count + combatPiles[CombatPileType.DrawPile].Count + combatPiles[CombatPileType.DiscardPile].Count + combatPiles[CombatPileType.TrashPile].Count + combatPiles[CombatPileType.OnBoard].Count);
            // Cards are listed in this order: hand, play area, draw pile, discard pile, trash,
            // then the board when requested.
            total.AddRange(combatPiles[CombatPileType.InHand]);
            total.AddRange(combatPiles[CombatPileType.PlayArea]);
            total.AddRange(combatPiles[CombatPileType.DrawPile]);
            total.AddRange(combatPiles[CombatPileType.DiscardPile]);
            total.AddRange(combatPiles[CombatPileType.TrashPile]);

            if (includeBoard)
                total.AddRange(combatPiles[CombatPileType.OnBoard]);

            return total;
        }

		
		#region Cheats These should all be removed in final.
		
		/// <summary>
		/// Console command that adds a copy of a sigil to the hand during combat; the original
		/// definition is not placed in a pile.
		/// </summary>
		[ConsoleCommand("Adds the passed sigil directly to hand.", "Add Card To Hand")]
        public async void Debug_AddCardToHand(SigilDefinition toAdd)
        {
            // The card is added as a copy on top of the draw pile and one card is then drawn from
            // the draw pile into hand.
            await AddCard(toAdd.Copy(), CombatPileType.DrawPile, addLast: false);
            await DrawCards(1, CombatPileType.DrawPile, CombatPileType.InHand);
        }

        /// <summary>
        /// Looks up a sigil by internal name and adds it to the hand. A null lookup does nothing,
        /// and any exception is caught and logged with a generic message.
        /// </summary>
        [ConsoleCommand("Adds passed card to hand.", "Add Card Internal")]
        public static void Debug_AddCardToHandByName(string internalName)
        {
            if (Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
                return;
            }

            try
            {
                var fetched = CardSetManager.Instance.GetSigilByRef(new SigilDefinition.SigilReference(internalName));

                if (fetched != null)
                    Instance.Debug_AddCardToHand(fetched);
            }
            catch
            {
                Debug.LogError("Error in add card to hand console command");
                return;
            }
        }

        [ConsoleCommand("Adds passed card to hand.", "Card")]

        public static void Debug_AddCardToHandByLocName(string localizedNameNoSpaces)
        {
            // The localized name is first resolved to an internal name. When the search fails, its
            // fallback string is passed on as the name to look up.
            Debug_AddCardToHandByName(Debug_SearchForInternalName(localizedNameNoSpaces));
        }


        /// <summary>
        /// Adds to the persistent player card set through CardSetManager, not to the combat piles,
        /// so the current fight's piles are unchanged.
        /// </summary>
        [ConsoleCommand("Adds the passed sigil directly to deck.", "Add Card To Deck")]
        public static void Debug_AddCardToDeckByName(string internalName)
        {
            if (Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
                return;
            }

            try
            {
                var fetched = CardSetManager.Instance.GetSigilByRef(new SigilDefinition.SigilReference(internalName));

                if (fetched != null)
                    Instance.Debug_AddCardToPersistantDeck(fetched);
            }
            catch
            {
                Debug.LogError("Error in add card to deck console command");
                return;
            }
        }

        [ConsoleCommand("Adds the passed sigil to deck.", "Card To Deck")]
        public static void Debug_AddCardToDeckByLocName(string localizedNameNoSpaces)
        {
            Debug_AddCardToDeckByName(Debug_SearchForInternalName(localizedNameNoSpaces));
        }

        public void Debug_AddCardToPersistantDeck(SigilDefinition toAdd)
        {
            // One copy of the sigil is added with a count of 1.
            CardSetManager.Instance.AddCard(toAdd.Copy(), 1);
        }

        [ConsoleCommand("Removes all cards currently in deck and replaces them with a copy of each card for character. Includes Duplicates.", "Deck Replace All Current Character")]
        public static void Debug_ReplaceDeckWithEntireCurrentCharacter()
        {
            if (Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
                return;
            }

            try
            {
                // Uses the main archetype of the current player class saved in SaveUtility.
                Instance.Debug_ReplaceDeckWithEntireCharacter(SaveUtility.currentPlayerClass.GetMainArchetype());
            }
            catch
            {
                Debug.LogError("Error in ReplaceDeckWithAllCard console command");
                return;
            }
        }

        [ConsoleCommand]
        public static void SetCheatMode(bool allowCheats)
        {
            // This static flag gates the K-held damage override in ProcessSigilCombatParameter.
            CombatManager.allowCheats = allowCheats;

            if (allowCheats)
                Debug.Log("Cheats Enabled! \nHold K in combat to enable insta-kill.\nHold K on map to allow map-teleportation. \nHold P to bypass placement rules.");
            else
                Debug.Log("Cheats Disabled!");
        }

        [ConsoleCommand("Removes all cards currently in deck and replaces them with a copy of each card.", "Deck Replace All Of Character By Archetype")]
        public void Debug_ReplaceDeckWithEntireCharacter(SigilArchetype archetype)
        {
            // The player card set is emptied first, so the result holds only the archetype's
            // sigils, each added as a copy.
            CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Clear();


            foreach (var card in CardSetManager.Instance.Debug_GetAllSigilsByCharacter(archetype))
            {
                Instance.Debug_AddCardToPersistantDeck(card);
            }
        }


        [ConsoleCommand("Replaces current card pack contents with pack card pool.", "Replace Pack With Pack")]
        public static void Debug_ReplaceDeckWithPack(CardPack cardPack)
        {
            if (Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
                return;
            }

            try
            {
                // Delegates to the instance method, and any exception it throws is logged.
                Instance.Debug_AllCardsInPackToDeck(cardPack);
            }
            catch
            {
                Debug.LogError("Error in ReplaceDeckWithAllCard console command");
                return;
            }
        }

        [ConsoleCommand("Removes all cards currently in deck.", "Clear Deck")]
        public static void Debug_ClearPlayerDeck()
        {
            if (Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
                return;
            }

            CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Clear();
        }

        [ConsoleCommand("Removes all cards currently in deck and replaces them with a copy of each card.", "Deck Replace All In Pack")]
        public void Debug_AllCardsInPackToDeck(CardPack cardPack)
        {

            // The pack's card references come from the card dataset and are used in their stored
            // order.
            List<SigilDefinition.SigilReference> cardRefs = CardSetManager.Instance.Debug_Unsafe_GetCardDataset().cardPackContentsData[cardPack];

            var defaultDeck = CardSetManager.Instance.GetUnsafePlayerCardSet();

            // Existing deck contents are cleared before the pack's cards are added.
            defaultDeck.cards.Clear();

            foreach (var card in cardRefs)
            {
                // Each reference is resolved to its definition and added directly, without the
                // Copy used by Debug_AddCardToPersistantDeck.
                defaultDeck.cards.Add(card.GetSigilDefinition());
            }

        }



        static void Debug_AddAstralGem()
        {
            if(Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
            }
           
            // Increments the orb count by one on CardSetManager.
            CardSetManager.Instance.CurrentOrbCount++;
        }

        static void Debug_AddAstralDust()
        {
            if(Instance == null)
            {
                Debug.Log("Must in main gameplay scene to use this command!");
            }
           
            // Increments the dust count by one on CardSetManager.
            CardSetManager.Instance.CurrentDustCount++;
        }
        
        [ConsoleCommand("Resets the soul metaprogression state allowing you to recollect them a second time.", "Reset Soul Metaprogression")]
        static void Debug_ResetSoulMetaprogression()
        {
            // All three soul-given flags are cleared and then saved at once, so the reset survives
            // a restart.
            SaveUtility.metaProgressionData.HasGivenSoulFeld = false;
            SaveUtility.metaProgressionData.HasGivenSoulAlara = false;
            SaveUtility.metaProgressionData.HasGivenSoulTark = false;
            SaveUtility.SaveMetaprogressionData();
            
            Debug.Log("Soul Give State Reset.");
        }

        /// <summary>
        /// Finds a card whose localized name matches the input. Card sets grouped by rarity are
        /// searched first, then starter decks, and the first match wins.
        /// </summary>
        static string Debug_SearchForInternalName(string localizedNameNoSpaces)
        {
            CardDatasetDefinition cardDb = CardSetManager.Instance.Debug_Unsafe_GetCardDataset();

            // Check all cardsets in cardSetsDictionary
            foreach (Dictionary<SigilDefinition.Rarity, CardSetDefinition> cardSets in cardDb.cards.Values)
            {
                foreach (CardSetDefinition cardSet in cardSets.Values.ToList())
                {
                    foreach (var card in cardSet.cards)
                    {
                        // The card name is lowercased and stripped to letters only, while the
                        // input is only lowercased. "Frost Bolt!" becomes "frostbolt" and matches
                        // the input "FrostBolt", but input with spaces or digits never matches.
                        if (new string((card.GetRawLocalizedName().ToLower())
                                    .Where(char.IsLetter)
                                    .ToArray()) ==
                            localizedNameNoSpaces.ToLower())
                        {
                            return card._internalName;
                        }
                    }
                }
            }

            foreach (CardSetDefinition starterDeck in
                CardSetManager.Instance.Debug_Unsafe_GetCardDataset().starterDecks_RawAccess.Values)
            {
                foreach (var card in starterDeck.cards)
                {
                    if (new string((card.GetRawLocalizedName().ToLower())
                                .Where(char.IsLetter)
                                .ToArray()) ==
                        localizedNameNoSpaces.ToLower())
                    {
                        return card._internalName;
                    }
                }
            }

            // When nothing matches, this fixed text is returned instead of null, and callers pass
            // it on as an internal name.
            return "Internal Name Not Found";
        }
        #endregion

    }
}
