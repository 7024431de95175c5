/*
 * Manages the combat flow in which sigils on the board produce effects, those effects are queued
 * and resolved one at a time, and their damage and status reach enemies or the player.
 * OnBoardTrigger gathers effects from board sigils into SigilEffectBuffer. ProcessEffectQueue
 * drains that buffer, waiting for the combat visualizer between steps and refreshing every enemy
 * after each effect, and then runs any queued enemy death effects. The isProcessing flag keeps a
 * second non-forced drain from starting while one is running. The same partial class also answers
 * pile queries, ends a run by writing the run summary and meta-progression, handles the player's
 * death sequence, and converts the last run into experience.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Ascension;
using RenreDor.Audio;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Encounters;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using MoreMountains.Feedbacks;
using BrivoTro.Utilities;
using UnityEngine;
using UnityEngine.Events;
using static Unity.VisualScripting.UnityObjectUtility;
using Debug = UnityEngine.Debug;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// Counts cards with the keyword across hand, play area, discard, trash and draw piles;
        /// sigils that are only on the board are not counted.
        /// </summary>
        public int GetCountOfCardsWithKeywordInAllZones(SpecialAttribute.attributeType keyword)
        {
            int count = 0;
            var zones = new List<CombatPileType>() {CombatPileType.InHand, CombatPileType.PlayArea, CombatPileType.DiscardPile, CombatPileType.TrashPile, CombatPileType.DrawPile};

            foreach (var zone in zones)
            {
                foreach (SigilDefinition card in combatPiles[zone])
                {
                    if (card.HasAttribute(keyword, SpecialAttributeFilter.All))
                    {
                        count += 1;
                    }
                }
            }
            return count;
        }

        public bool CardExistsInPile(SigilDefinition sigil, CombatPileType pile)
        {
            foreach (SigilDefinition s in combatPiles[pile])
            {
                if (s == sigil)
                {
                    return true;
                }
            }

            return false;
        }

        public int GetCountOfCardRunesInAllZones()
        {
            int count = 0;
            var zones = new List<CombatPileType>() {CombatPileType.InHand, CombatPileType.PlayArea, CombatPileType.DiscardPile, CombatPileType.TrashPile, CombatPileType.DrawPile};

            foreach (var zone in zones)
            {
                foreach (SigilDefinition card in combatPiles[zone])
                {
                    // Counts come from the default shape, not the current one. A card with 3
                    // Damage tiles and 2 Shield tiles adds 5, and tiles of any other type add
                    // nothing.
                    count += card._defaultShape.shape.CountTilesOfType(Tile.TileTypes.Damage);
                    count += card._defaultShape.shape.CountTilesOfType(Tile.TileTypes.Shield);
                }
            }
            return count;
        }

        public int GetPileCount(CombatPileType type) {
            return combatPiles[type].Count;
        }

        /// <summary>
        /// Returns a new list, so a caller that adds to or removes from the result leaves the pile
        /// itself unchanged.
        /// </summary>
        public IEnumerable<SigilDefinition> GetPileSigils(CombatPileType type) {
            return new List<SigilDefinition>(combatPiles[type]);
        }
        
        public bool PriorityCardIsInHand()
        {
            foreach (SigilDefinition s in combatPiles[CombatPileType.InHand])
            {
                if (s.HasAttribute(SpecialAttribute.attributeType.Priority, SpecialAttributeFilter.All))
                {
                    return true;
                }
            }

            return false;
        }


        // Creates a sigil effect for each effect in the sigil and adds those effects to the buffer
        private async UniTask OnBoardTrigger(SigilTrigger.SigilTriggerType triggerType, bool affectHostile = true, List<SigilDefinition> forcedExclusiveSigils = null, bool queueFront = false)
        {
            SigilTrigger trigger = new SigilTrigger()
            {
                type = triggerType,
                data = null,
                context = CombatPileType.OnBoard
            };

            // The default is to cycle through all of our sigils on the board
            // However, if we specify some sigils, we will do the cycling on those ones instead
            IEnumerable<SigilDefinition> sigilCycler;
            if (forcedExclusiveSigils == null)
            {
                // Takes a list snapshot of the board, so the loop walks a fixed set of sigils.
                sigilCycler = mainBoard.ToList();
            }
            else
            {
                sigilCycler = forcedExclusiveSigils;
            }


            foreach (SigilDefinition sigil in sigilCycler)
            {

                if (sigil == null)
                {
                    continue;
                }

                // With affectHostile false, enemy sigils are skipped and only friendly sigils
                // produce effects.
                if (sigil.IsEnemySigil() && !affectHostile)
                {
                    continue;
                }


                
                List<SigilEffect> effects = sigil.GetEffects(trigger, mainBoard);

                // Base Sigils get any of their effects repeated for each Resonate stack
                if (trigger.type == SigilTrigger.SigilTriggerType.OnSigilTrigger_Base)
                {
                    // Each Resonate stack adds one more full copy of the sigil's effects. With 2
                    // stacks, GetEffects runs three times and the list holds three copies.
                    for (int i = 0; i < sigil.GetAttributeStacks(SpecialAttribute.attributeType.Resonate); i++)
                    {
                        effects = effects.Concat(sigil.GetEffects(trigger, mainBoard)).ToList();
                    }
                }

                // If there's any effects at all, add in an OnBoard Flash visual to the front of the list
                if (effects.Count > 0)
                {
                    // The flash is inserted once per sigil, after the Resonate copies are added,
                    // so a resonating sigil still flashes only once.
                    effects.Insert(0, new SigilFlashOnBoardEffect_VisualOnly());
                }


                // Feed the effects to the SigilEffectBuffer
                if (!queueFront)
                {
                    effects.ForEach(effect =>
                    {
                        effect.Sigil = sigil;
                        effect.sigilPose = mainBoard.GetPoseOfObject(sigil);
                        SigilEffectBuffer.AddLast(effect);
                    });

                }
                else
                {
                    // Reversing and then adding each item at the front keeps the list's order. For
                    // [Flash, A, B] the buffer becomes Flash, A, B, followed by what was queued
                    // before. Across several sigils, a later sigil's block lands ahead of an
                    // earlier one's.
                    effects.Reverse();
                    effects.ForEach(effect =>
                    {
                        effect.Sigil = sigil;
                        effect.sigilPose = mainBoard.GetPoseOfObject(sigil);
                        SigilEffectBuffer.AddFirst(effect);
                    });
                }

            }

            await ProcessEffectQueue();
        }

        /// <summary>
        /// Returns false without doing anything when a drain is already running and force is false,
        /// or when both the effect buffer and the death queue are empty. Otherwise it returns true
        /// after both have been drained.
        /// </summary>
        public async UniTask<bool> ProcessEffectQueue(bool force = false) {

            if (isProcessing && !force) {
                return false;
            }


            // When only death effects are waiting, the loop below is skipped and execution goes
            // straight to the enemy refresh and ProcessEnemyDeathEffects.
            if (SigilEffectBuffer.Count == 0 && enemyDeathEffects.Count == 0) {
                return false;
            }

            // A forced call made during another drain restores true here, so the outer drain still
            // counts as running after the inner one returns.
            var wasProcessing = isProcessing;
            isProcessing = true;



            while (SigilEffectBuffer.Count > 0) {


                await STasync.WaitUntil(() => !combatVisualizer.UpcomingVisualizationsExist());

                // The buffer is checked again after the wait because it can be emptied while
                // waiting, for example by SigilEffectBuffer.Clear in ProcessPlayerDeath.
                if (SigilEffectBuffer.Count == 0)
                {
                    break;
                }

                var sigilEffect = SigilEffectBuffer.First!.Value;

                SigilEffectBuffer.RemoveFirst();

                // Outside combat, dequeued effects are still removed from the buffer but discarded
                // without being run.
                if (inCombat)
                {
                    await ProcessEffect(sigilEffect);
                }

                await STasync.WaitUntil(() => !combatVisualizer.UpcomingVisualizationsExist());


                // After each effect resolves, loop through all enemies to update their indicators and see if they've been defeated
                foreach (var enemy in Enemy.GetEnemies()) {
                    UpdateEnemy(enemy);
                    await STasync.WaitUntil(() => !combatVisualizer.UpcomingVisualizationsExist());
                }


            }



            // In the strange chance some effect changed an enemy's maxhealth when they have no curhealth
            foreach (var enemy in Enemy.GetEnemies()) {
                UpdateEnemy(enemy);
            }


            // The flag is restored before the death effects run, so those effects run with the
            // flag as it was before this call.
            isProcessing = wasProcessing;



            // enemies dying, etc.
            await ProcessEnemyDeathEffects();


            return true;
        }

        public async UniTask ProcessEnemyDeathEffects() {
            if (enemyDeathEffects.Count == 0)
                return;

            while (true) {

                // Dequeues until the queue is empty, so death effects added while earlier ones are
                // processed are also handled in this same loop.
                if (!enemyDeathEffects.TryDequeue(out var result))
                    break;

                // Item2 is passed as the effect and Item1 as the source, with -1 as the intent
                // index.
                await EnemyEffectProcessing(result.Item2, -1, result.Item1);
            }
        }

        public async UniTask Unsafe_ProcessEffect(SigilEffect enemyEffect) {
            await ProcessEffect(enemyEffect);
        }

        /// <summary>
        /// Reads the board container, adds the shape and writes the container back, then refreshes
        /// placeability visuals so the new area shows up at once.
        /// </summary>
        public void AddBoardShape(Shape addedShape)
        {
            var shape = mainBoard.GetContainer();
            shape.AddShape(addedShape);
            mainBoard.SetContainer(shape);


            boardManager.UpdateGlobalPlaceablityVisuals();
        }

        #region Callable Sigil Query Functions



        int GetRememberedValueFromSigil(SigilDefinition sourceSigil)
        {
            return sourceSigil.rememberedValue;

        }

        #endregion


        #region Shape Target Grabbers


        /// <summary>
        /// Returns the first remembered target, or null when the list is null or empty.
        /// </summary>
        SigilDefinition CalculatePreviousSingleSigilTarget(SigilDefinition sourceSigil)
        {
            SigilDefinition targetSigil = null;

            if (sourceSigil.rememberedTargetSigils?.Count > 0)
            {
                targetSigil = sourceSigil.rememberedTargetSigils[0];
            }

            return targetSigil;
        }


        /// <summary>
        /// A lazy iterator: the remembered list is read only when the result is enumerated, and a
        /// null list yields nothing.
        /// </summary>
        IEnumerable<SigilDefinition> CalculateMultiplePreviousSigilTargets(SigilDefinition sourceSigil)
        {
            if (sourceSigil.rememberedTargetSigils == null)
                yield break;

            foreach (var sigil in sourceSigil.rememberedTargetSigils)
                yield return sigil;
        }

        #endregion


        /// <summary>
        /// Fills the options of a SigilFromSetSelection only when none were supplied and a source
        /// pile is named. The options are the sigils in that pile that pass sigilFilter. Any other
        /// selection type is left unchanged.
        /// </summary>
        private void PopulateRequiredSelectionFields(SelectionTarget selectionTarget)
        {
            if (selectionTarget is SigilFromSetSelection sigilFromSetTarget)
            {

                if (sigilFromSetTarget.sigilOptions.Count == 0 && sigilFromSetTarget.sourcePile != CombatPileType.None)
                {
                    var possibleSigils = combatPiles[sigilFromSetTarget.sourcePile];
                    sigilFromSetTarget.sigilOptions = possibleSigils.Where(sigil => sigilFromSetTarget.sigilFilter.Evaluate(sigil)).ToList();
                }
            }
        }



        #region Processing Effects

        /// <summary>
        /// One adjacency result is resolved here and passed to both steps, so damage and status use
        /// the same adjacency. Damage is applied before status.
        /// </summary>
        private async UniTask ApplyDamageAndStatusToEnemy(DamageInstance damageInstance, ApplyEffectInstance effectInstance, Enemy enemy, SigilEffect effect, AdjacencyResult<SigilDefinition> adjacency = null)
        {

            adjacency ??= effect.Sigil.GetCachedAdjacency();


            await ApplyDamageToEnemy(damageInstance, enemy, effect, adjacency);
            await ApplyStatusEffectToEnemy(effectInstance, enemy, effect, adjacency);

            // The short pause happens only when a real status with positive stacks was given.
            if (effectInstance != null && effectInstance.effect.type != StatusEffect.Status.None && effectInstance.effect.stacks > 0)
            {
                await UniTask.WaitForSeconds(0.1f);
            }
        }
        private async UniTask ApplyDamageToEnemy(DamageInstance damageInstance, Enemy enemy, SigilEffect effect, AdjacencyResult<SigilDefinition> adjacency = null)
        {
            // The target is set on the instance before the combat parameters are processed.
            damageInstance.target = enemy;

            adjacency ??= effect.Sigil.GetCachedAdjacency();


            var previewState = new PreviewState
            {
                pose = effect.sigilPose,
                board = mainBoard,
                combatManager = this,
            };


            // The parameters are processed first, so the hits below use the values after this
            // processing.
            ProcessSigilCombatParameter(effect.Sigil, damageInstance, previewState, adjacency);
            await ApplyDamageInstanceToEnemy(damageInstance, enemy, effect.Sigil);
        }


        private async UniTask ApplyDamageInstanceToEnemy(DamageInstance damageInstance, Enemy enemy, SigilDefinition source = null)
        {


            // half immpervious stacks
            if (damageInstance.imperviousHits > 0) {

                var imperviousDamageInstance = (DamageInstance) damageInstance.Copy();
                // The damage is zeroed on the instance returned by Copy(), while the normal hits
                // below use damageInstance itself.
                imperviousDamageInstance.damageAmount = 0;

                for (int i = 0; i < damageInstance.imperviousHits; i++) {
                    // Without a source sigil, hits are applied with no visuals.
                    if (source != null) {
                        await DealDamageVisuals(damageInstance, enemy, source);
                    }

                    await enemy.ReceiveDamage_Single(imperviousDamageInstance, this, true, true, false);
                }
            }


            for (int i = 0; i < damageInstance.damageCount; i++)
            {
                if (source != null) {
                    await DealDamageVisuals(damageInstance, enemy, source);
                }

                await enemy.ReceiveDamage_Single(damageInstance, this);

            }


        }


        /// <summary>
        /// The source's trigger visuals always play. The hit visual on the enemy is skipped once
        /// the enemy or its GameObject is gone.
        /// </summary>
        async UniTask DealDamageVisuals(DamageInstance damageInstance, Enemy enemy, SigilDefinition source) {
            await boardManager.SigilTriggeredVisuals(source);

            // prevent trying to display visuals on what could be dead enemies
            if (enemy == null || enemy?.gameObject == null || enemy.gameObject.IsDestroyed()) {
                return;
            }

            await boardManager.DealDamageVisuals(damageInstance, enemy, source);

        }



        /// <summary>
        /// Returns the enemy's own result for the removal, passing the status's type, stacks and
        /// affectAllies flag.
        /// </summary>
        private async UniTask<int> RemoveStatusEffectFromEnemy(StatusEffect status, Enemy enemy) {
            return await enemy.RemoveStatusEffect(status.type, status.stacks, status.affectAllies, false);
        }



        /// <summary>
        /// Visuals play only when a source is passed. The call from ApplyDamageAndStatusToEnemy
        /// passes none, so that path applies status with no visuals.
        /// </summary>
        private async UniTask ApplyStatusEffectToEnemy(ApplyEffectInstance effectInstance, Enemy enemy, SigilEffect effect, AdjacencyResult<SigilDefinition> adjacency = null, SigilDefinition source = null)
        {

            // Sanity Checks
            if (effect == null || effectInstance == null) {
                return;
            }


            effectInstance.target = enemy;

            adjacency ??= effect.Sigil.GetCachedAdjacency();


            var previewState = new PreviewState
            {
                pose = effect.sigilPose,
                board = mainBoard,
                combatManager = this,
            };


            // Only apply things if it's not a sigil target with no targets
            if (effectInstance.effect.type != StatusEffect.Status.None)
            {

                ProcessSigilCombatParameter(effect.Sigil, effectInstance, previewState, adjacency);

                

                if (source != null) {
                    await ApplyStatusEffectVisuals(effectInstance, enemy, source);
                }

                await enemy.ReceiveStatusEffect(effectInstance.effect);


                // Check if on enemy received status from player
                // Is it a positive effect and is it applied to an enemy

                // If the status is not cleansed, do the check (0 stacks = cleansed)
                if (effectInstance.effect.stacks > 0) {
                    // Sigil is friendly
                    if (!effect.Sigil.HasAttribute(SpecialAttribute.attributeType.Hostile, SpecialAttributeFilter.All)) {
                        await OnEnemyReceiveStatusFromPlayer(effect.Sigil);
                    }
                }
            }
        }

        private async UniTask ApplyStatusEffectVisuals(ApplyEffectInstance effectInstance, Enemy enemy, SigilDefinition source) {
            await boardManager.SigilTriggeredVisuals(source);
            await UniTask.WaitForSeconds(0.2f);
        }

        /// <summary>
        /// Resolves adjacency once and passes it to ApplyDamageToPlayer; this method has no
        /// separate status step.
        /// </summary>
        private void ApplyDamageAndStatusToPlayer(DamageInstance damageInstance, SigilEffect effect, AdjacencyResult<SigilDefinition> adjacency = null)
        {
            adjacency ??= effect.Sigil.GetCachedAdjacency();


            ApplyDamageToPlayer(damageInstance, effect, adjacency);
        }
        /// <summary>
        /// Runs synchronously. Trigger visuals and every hit are started with Forget and not
        /// awaited, so the method returns before they finish and the hits overlap.
        /// </summary>
        private void ApplyDamageToPlayer(DamageInstance damageInstance, SigilEffect effect, AdjacencyResult<SigilDefinition> adjacency = null)
        {
            damageInstance.target = playerRepresentation;

            adjacency ??= effect.Sigil.GetCachedAdjacency();

            var previewState = new PreviewState
            {
                pose = effect.sigilPose,
                board = mainBoard,
                combatManager = this,
            };


            ProcessSigilCombatParameter(effect.Sigil, damageInstance, previewState, adjacency);

            if (effect.Sigil != null) {
                boardManager.SigilTriggeredVisuals(effect.Sigil).Forget();
            }


            for (int i = 0; i < damageInstance.damageCount; i++)
            {
                playerRepresentation.ReceiveDamage_Single(damageInstance, this, false).Forget();

            }
        }

        /// <summary>
        /// The global trigger runs first, then the damage triggers, and only then is death checked.
        /// The GameOver check keeps analytics and the forced state change from running twice for
        /// one death.
        /// </summary>
        private async UniTask OnPlayerTakeDamage(SigilTrigger.DamageDealtData damageDealtData)
        {
            await SendGlobalTrigger(new SigilTrigger
            {
                type = SigilTrigger.SigilTriggerType.OnPlayerTakeDamage,
                data = damageDealtData
            }, true);

            await OnPlayerTakeDamage_Triggers(null);



            if (playerRepresentation.IsDead() && combatStateMachine.currentState != CombatStateMachine.CombatStateTypes.GameOver)
            {
                AnalyticsOnCombatComplete();
                combatStateMachine.ForceEnterState(CombatStateMachine.CombatStateTypes.GameOver);

            }
        }


        /// <summary>
        /// Every Mutating sigil outside the play area and the board takes the current shape of the
        /// most recently played sigil. Those in hand are also passed to UpgradeCard, one at a time.
        /// </summary>
        public async UniTask UpdateMutatingSigils()
        {
            // If we don't currently have a mostRecentlySigil, then we're at the start of battle and we can skip this. 
            if (mostRecentlyPlayedSigil == null)
            {
                return;
            }
            
            // Find mutating sigils and apply their shape
            foreach (CombatPileType pile in combatPiles.Keys)
            {



                // Don't change anything in the play area or on board
                if (pile == CombatPileType.PlayArea || pile == CombatPileType.OnBoard) {
                    continue;
                }


                foreach (SigilDefinition s in combatPiles[pile])
                {
                    if (s.HasAttribute(SpecialAttribute.attributeType.Mutating, SpecialAttributeFilter.All))
                    {
                        s.SetShape(mostRecentlyPlayedSigil.currentShape.shape);

                        // Upgrade the card in the hand
                        if (pile == CombatPileType.InHand) {
                            await SelectionManager.Instance.UpgradeCard(s);
                        }
                    }
                }
            }
        }






        /// <summary>
        /// Returns null both when nothing has been played and when the last played sigil has left
        /// the board, so callers get a sigil only while it is still on the board.
        /// </summary>
        public SigilDefinition GetMostRecentlyPlayedSigil()
        {
            if (mostRecentlyPlayedSigil == null) {
                return null;
            }


            if (!mainBoard.ContainsObject(mostRecentlyPlayedSigil)) {
                return null;
            }


            return mostRecentlyPlayedSigil;
        }



        #endregion

        #region Player Death


        /// <summary>
        /// Started without being awaited. The camera and board are reset and sigils removed before
        /// the run is recorded and the save deleted. Pending effects are cleared after that, and
        /// the Act 4 animation and dialog must finish before SelectionManager is told about the
        /// death.
        /// </summary>
        async UniTaskVoid ProcessPlayerDeath() {

            // Reset to standard Zoom
            SetNormalCameraZoom();
            MoonScaleSetter.ResetScale();

            // Reset Boss2 Translate for preset 
            TranslateBoardChunk_Boss2Preset_Close();

            // Animate the sigils off the board
            ForceRemoveAllSigils(playVFX: true);

            OnAfterGameOver.Invoke();


            EndRunAndDeleteSave(SaveUtility.RunData.RunConclusion.Loss);


            // Clear out any remaining sigil effects to ensure nothing residual waiting to go off
            SigilEffectBuffer.Clear();

            

            
            AudioManager.Trigger(AudioTrigger.TriggerType.Player_Destroyed);

            if (isBossfight) {
                AudioManager.SetMusicState(AudioManager.MusicState.Death);
            } else {
                AudioManager.SetMusicState(AudioManager.MusicState.Death);
            }

            // The moon-cracks animation is awaited before the dialog, and the dialog is shown only
            // if one is set up.
            if (IsAct4FinalBossEncounter())
            {
                await MoonCracks.WaitForDestroyAnimationAsync();

                SpecialDialogData act4DeathDialog = EncounterSetManager.Instance.GetAct4FinalBossPlayerDeathDialog();
                if (act4DeathDialog != null)
                {
                        await StageEventManager.WaitForSpecialDialog(act4DeathDialog);
                }
            }

            SelectionManager.Instance?.OnPlayerDeath();


            // Show the wishlist screen on the next startup
            WishlistScreen.ShowWishlistScreenOnNextStartup();

            
        }

        /// <summary>
        /// Plays the dialog at most once per fight. The flag is set before the await, so a call
        /// made while the dialog is still showing returns early.
        /// </summary>
        public async UniTask TryPlayAct4FirstTrackedCardReturnDialog()
        {
            if (hasPlayedAct4FirstTrackedCardReturnDialog || !IsAct4FinalBossEncounter() || EncounterSetManager.Instance == null) {
                return;
            }

            SpecialDialogData act4DialogData =
                EncounterSetManager.Instance.GetAct4FinalBossFirstTrackedCardReturnDialog();
            if (act4DialogData == null) {
                return;
            }

            hasPlayedAct4FirstTrackedCardReturnDialog = true;
            await StageEventManager.WaitForSpecialDialog(act4DialogData);
        }

        /// <summary>
        /// True only in a boss fight with cached run data whose current act has actDepth exactly 3.
        /// </summary>
        bool IsAct4FinalBossEncounter()
        {
            return isBossfight && SaveUtility.unsafe_cachedRunData != null &&
                   SaveUtility.unsafe_cachedRunData.currentAct.actDepth == 3;
        }
        
        /// <summary>
        /// The steps run in order: count the run, snapshot the card set, save the summary and
        /// report it, update victory and ascension data, save meta-progression, and only then
        /// delete the current run.
        /// </summary>
        public void EndRunAndDeleteSave(SaveUtility.RunData.RunConclusion runConclusion)
        {
            // Increment Run Count
            SaveGameLoader.IncrementRunCount();

            SaveUtility.RunHistoryCardSet cardSet = new SaveUtility.RunHistoryCardSet() {runCardSet = CardSetManager.Instance.GetCardSetCopy()};

            var summary = CompileRunSummary(runConclusion);
            SaveUtility.SaveNewRunSummary(summary, cardSet);
            AnalyticsManager.RunCompleted(summary.summary);


            if (runConclusion == SaveUtility.RunData.RunConclusion.Win) {
                SaveUtility.metaProgressionData.totalVictoryCount += 1;
            }

            // Checks to unlock ascension levels based on if we won and/or reached the end of Act 3
            if (runConclusion == SaveUtility.RunData.RunConclusion.Win || summary.summary.currentAct.actDepth >= 3) {

                bool wasShackled = AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_MustKillShackled);

                // Completed the full game, or at least reached the end of Act 3
                if (runConclusion == SaveUtility.RunData.RunConclusion.Win && summary.summary.currentAct.actDepth >= 3 || !wasShackled) {
                    // Records the class's currently selected ascension level as its highest level.
                    SaveUtility.metaProgressionData.SetHighestAscensionLevel(SaveUtility.currentPlayerClass.playerType, SaveUtility.metaProgressionData.GetAscensionSettings(SaveUtility.currentPlayerClass.playerType).ascensionLevel);
                }
            }

            SaveUtility.SaveMetaprogressionData();

            SaveUtility.DeleteCurrentRun();
        }



        /// <summary>
        /// Reads SaveUtility.unsafe_cachedRunData directly, so that data must be non-null when this
        /// is called.
        /// </summary>
        public SaveUtility.RunHistorySummary CompileRunSummary(SaveUtility.RunData.RunConclusion gameEndCondition) {

            RunSummary runSummary = new RunSummary
            {
                runNumber = SaveUtility.unsafe_cachedRunData.runCount,
                runSeed = SaveUtility.unsafe_cachedRunData.runSeed,
                playerClass = SaveUtility.currentPlayerClass,
                gameEndCondition = gameEndCondition,

                dateOfRun = DateTime.Now,

                currentAct = CardSetManager.Instance.cardRewardManager.currentAct
            };


            runSummary.PopulateStatsFrom(SaveUtility.unsafe_cachedRunData);

            runSummary.runTime = new RunSummary.IntegerGameplayStat { type = RunSummary.StatType.RunTime, value = RunTimer.Instance.GetRunTimeSeconds() };

            // Stored one higher than the run data's level, so a stored 0 is recorded as 1.
            runSummary.ascensionLevel = new RunSummary.IntegerGameplayStat { type = RunSummary.StatType.AscensionLevel, value = SaveUtility.unsafe_cachedRunData.ascensionLevel + 1};

            runSummary.AddEncounterTypes(MapGenerator.Instance);
            runSummary.gameVersion = Application.version;
            runSummary.platform = Application.platform;

            runSummary.currentHealth = playerRepresentation.state.curHealth;
            runSummary.maxHealth = playerRepresentation.state.maxHealth;

            // A missing item container or list is recorded as an empty list. Otherwise the items
            // are copied into a new list.
            if (SaveUtility.unsafe_cachedRunData.items == null || SaveUtility.unsafe_cachedRunData.items.items == null) {

                runSummary.items = new List<ItemKey>();
            } else {

                runSummary.items = new List<ItemKey>(SaveUtility.unsafe_cachedRunData.items.items);
            }



            runSummary.ascensionOptions = new List<AscensionOption.AscensionKey>(
                SaveUtility.unsafe_cachedRunData.packedAscensionData.currentAscensionOptions.Select(option => option.key)
            );

            return new SaveUtility.RunHistorySummary { summary = runSummary };
        }

        #endregion



        /// <summary>
        /// Returns the live board itself, not a copy.
        /// </summary>
        public ShapeCollection<SigilDefinition> GetMainBoard_DoNotModify()
        {
            return mainBoard;
        }
        
        #region Player Exiting


        /// <summary>
        /// Applies the eclipse bonus as a percentage. For a base of 200 with a 25% bonus, 200 ×
        /// 1.25 = 250. The int cast truncates, so 101 × 1.25 = 126.25 gives 126. With no recorded
        /// run, the result is 0.
        /// </summary>
        public int CalculateExperienceGainedMostRecentRun() {
            var latest = RunSummary.MostRecentRun();

            if (latest == null) {
                return 0;
            }

            int baseXP = latest.CalculateExperienceGain();


            // So we take the eclipse level and grab the bonus XP percentage
            int ascensionLevel = AscensionDataManager.GetData().ascensionLevel;

            // Don't apply stuff for custom settings.
            if (ascensionLevel < 0) {
                return baseXP;
            }

            int percentageBonusXP = AscensionDataManager.BonusXPPercentageFromEclipseLevel(ascensionLevel);

            float multiplier = (100 + percentageBonusXP) / 100.0f;

            return (int)(baseXP * multiplier);
        }

        #endregion


        #region Count Sector Rings

        /// <summary>
        /// Counts tiles of the given type per sector in the sigil's current shape, computed with
        /// adjacency and placed at the effect's pose, then scales each count. For a sector count of
        /// 2 with multiplier 3, the result is 6.
        /// </summary>
        public Dictionary<Rotation, int> CountTilesPerSectorPostTube(SigilEffect effect, Tile.TileTypes tileType, AdjacencyResult<SigilDefinition> adjacency = null, int multiplier = 1) {
            adjacency ??= effect.Sigil.GetCachedAdjacency();

            LocatedShape sigilShape = new LocatedShape(effect.Sigil.CalculateCurrentShape(this, adjacency).shape, effect.sigilPose);

            Dictionary<Rotation, int> counts = sigilShape.CountTilesInEachSectorOfType(tileType);


            // Loops over a copy of the keys so values can be written back while iterating.
            foreach (Rotation rot in new List<Rotation>(counts.Keys))
            {
                counts[rot] *= multiplier;
            }

            return counts;
        }

        #endregion



        #region Processing Enemy Effects

        /// <summary>
        /// A suppressed intent is passed on as index -1, the same index that death effects use.
        /// </summary>
        private async UniTask ProcessEffect(EnemyEffect enemyEffect, int intentIndex)
        {
            Debug.Log($"Processing {nameof(EnemyEffect)} of type {enemyEffect.GetType()}");

            if (enemyEffect.suppressIntent) {
                intentIndex = -1;
            }

            await enemyEffect.source.ProcessMove(enemyEffect, playerRepresentation, this, intentIndex);
        }

        #endregion
    }
}
