/*
 * Partial CombatManager code that places sigils on the main board, sends triggers to sigils,
 * expires and removes them, and rotates or shifts the board itself. Triggers and expirations add
 * SigilEffects to the shared linked list SigilEffectBuffer, and ProcessEffectQueue then resolves
 * them, so the order of insertion decides the order of resolution. Board changes always update two
 * things: the mainBoard data (object shapes, poses and the container of legal cells) and the
 * boardManager visuals. Several methods read the parity of the encounter's total board rotation,
 * which SpinBoard keeps up to date, to pick orientations and indicator sprites.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.GameState;
using RenreDor.Rendering;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using BrivoTro.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = System.Random;
using Rotation = RenreDor.Geometry.Rotation;
using UnityEngine.Events;
using I2.Loc;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Interface;
using RenreDor.Combat.Enemies;
using RenreDor.Items;
using Sirenix.Utilities;

namespace RenreDor.Combat
{   
    public partial class CombatManager : MonoBehaviour
    {
        #region Sigil Placement
        /// <summary>
        /// Place a sigil on the main board. Sigil placement resovles effects.
        /// </summary>
        /// <param name="sigil"/>
        /// <param name="pose"/>
        /// <param name="fromHand"></param>
        /// <param name="triggerEffects"></param>
        /// <returns></returns>
		public bool TryPlaceSigil(SigilDefinition sigil, Pose pose, bool fromHand = true, bool triggerEffects = true)
		{
            // Rejects a new placement while another sigil is still being played, so two plays
            // never resolve at once.
            if (currentlyPlayingSigil)
            {
                return false;
            }
			if (!sigil.CanBePlacedAt(mainBoard, pose))
			{
				return false;
			}
			// A sigil played from hand must actually be in the InHand pile; callers that pass
			// fromHand false skip this check.
			if (fromHand && !combatPiles[CombatPileType.InHand].Contains(sigil))
            {
                return false;
            }
        
            // PlaySigil is fire-and-forget here, so true is returned before the play and its
            // effects resolve; TryPlaceSigil_Async awaits the same call instead.
            PlaySigil(sigil, pose, fromHand, triggerEffects).Forget();
            
            // gravel analytics
            if (sigil._internalName == "special_gravel")
            {
                combatStats.gravelPlayed.IncrementValue(1);
                // The achievement is requested each time the per-encounter gravel count is 30 or
                // more, not only when it first reaches 30.
                if (combatStats.gravelPlayed.encounterValue >= 30)
                {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Play_Many_Gravel);
                }
            }

			// if this sigil is in the compendium, mark it as seen
            SaveUtility.SetCompendiumValue_Single(sigil, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
            
			return true;
		}

        /// <summary>
        /// Place a sigil on the main board. Sigil placement resovles effects.
        /// </summary>
        /// <param name="sigil"/>
        /// <param name="pose"/>
        /// <param name="fromHand"></param>
        /// <param name="triggerEffects"></param>
        /// <returns>True if the sigil was placed successfully</returns>
		public async UniTask<bool> TryPlaceSigil_Async(SigilDefinition sigil, Pose pose, bool fromHand = true, bool triggerEffects = true)
		{
            if (currentlyPlayingSigil)
            {
                return false;
            }
			if (!sigil.CanBePlacedAt(mainBoard, pose))
			{
				return false;
			}
			if (fromHand && !combatPiles[CombatPileType.InHand].Contains(sigil))
            {
                return false;
            }
        
            // Unlike TryPlaceSigil, this waits for the whole play to finish and records no gravel
            // stats.
            await PlaySigil(sigil, pose, fromHand, triggerEffects);

			// if this sigil is in the compendium, mark it as seen
            SaveUtility.SetCompendiumValue_Single(sigil, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
            
			return true;
		}

        /// <summary>
        /// Place a sigil on the main board with no validation and no animation. DOES NOT CALL SIGIL TRIGGER PLACEMENT.
        /// Just spawns it and adds it to the board.
        /// </summary>
        /// <param name="sigil"/>
        /// <param name="pose"/>
        private async UniTask DirectPlaceSigil_Async(SigilDefinition sigil, Pose pose)
        {
			// The visual is spawned before the data entry is added; the board stores the sigil's
			// current shape at the given pose.
			boardManager.SpawnSigilOnBoard(sigil, pose);
			mainBoard.AddObject(sigil, new LocatedShape(sigil.currentShape.shape, pose));

            SigilPlayVisual(sigil);

            // Returns only once the visualizer has drained every pending visualization, including
            // the one SigilPlayVisual queued.
            await STasync.WaitUntil(() =>
            {
                return (!combatVisualizer.UpcomingVisualizationsExist());
            });
        }

        /// <summary>
        /// Place a sigil on the main board with no validation. DOES NOT CALL SIGIL TRIGGER PLACEMENT.
        /// Just spawns it and adds it to the board.
        /// </summary>
        /// <param name="sigil"/>
        /// <param name="pose"/>
		private void DirectPlaceSigil(SigilDefinition sigil, Pose pose)
		{
			boardManager.SpawnSigilOnBoard(sigil, pose);
			mainBoard.AddObject(sigil, new LocatedShape(sigil.currentShape.shape, pose));

            SigilPlayVisual(sigil);
        }

        /// <summary>
        /// Returns true only for an Ashen sigil whose tiles are all placed on top of ash sigils.
        /// Each colliding ash sigil removes its tiles from a copy of the placed shape, and the loop
        /// stops at the first point the copy is empty. Example: a three-tile Ashen sigil over one
        /// ash sigil covering two of its tiles and another covering the third becomes empty after
        /// the second and gives true; with only the first it keeps one tile and gives false.
        /// </summary>
        static bool BonusFromAshPlacement(SigilDefinition sigil, Pose pose)
        {
            bool bonus = false;
            if (sigil.HasAttribute(SpecialAttribute.attributeType.Ashen))
            {
				Shape onBoardShape = new LocatedShape(sigil.currentShape.shape, pose).TransformedShape;
				CollisionResult<SigilDefinition> collision = mainBoard.CheckCollision(sigil.currentShape.shape, pose);
				// Ash sigils are matched by internal name against the card set's ash sigil, not by
				// reference.
				string ashName = CardSetManager.Instance.GetAshSigil()._internalName;

				for (int i = 0; i < collision.CollidingObjects.Count; i++)
				{
					if (collision.CollidingObjects[i]._internalName == ashName)
					{
						collision.CollidingShapes[i].TransformedShape.Tiles.Keys.ForEach(tilePosition => onBoardShape.RemoveTile(tilePosition));
						if (onBoardShape.Tiles.Count == 0)
						{
							bonus = true;
							break;
						}
					}
				}
			}
            return bonus;
        }
		
		public bool WaitingOnSigilPlacement()
		{
			// Returns true only when nothing is pending: no buffered effects, no queued
			// visualizations, player actions allowed by the state machine, no special selection
			// and no turn start sequence running.
			if (SigilEffectBuffer.Count > 0)
			{
				return false;
			}
			else if (combatVisualizer.UpcomingVisualizationsExist())
			{
				return false;
			}
			else if (!combatStateMachine.PlayerActionsAllowed())
			{
				return false;
			}
			else if (SelectionManager.Instance.InSpecialSelectionState())
			{
				return false;
			}
			else if (turnStartSequenceInProgress)
			{
				return false;
			}

			return true;
		}

        async UniTask OnPlacementCanceled()
        {
            // Dropping the buffered effects first means nothing from the canceled play resolves;
            // cards in the play area then go back to hand.
            SigilEffectBuffer.Clear();
            CancelSigilPlacementVisual();
            await MovePile(CombatPileType.PlayArea, CombatPileType.InHand, false);
            SelectionManager.Instance.ForceExitSelection();
            SelectionManager.Instance.ForceExitPreSelection();
            // Set last, after the cards are back in hand and both selection states are closed.
            placementHasBeenCanceled = true;
        }
		
		void onIsWaitingOnSigilPlacementChanged()
		{
			// Forwards the current flag value, so it has to be called after
			// isWaitingOnSigilPlacement changes.
			SelectionManager.Instance.OnWaitingOnSigilPlacementChanged(isWaitingOnSigilPlacement);
		}
		#endregion

		#region trigger sigils
        // one half of the Publisher-Subscriber pattern
		public async UniTask SendSigilTrigger(SigilDefinition sigil, SigilTrigger trigger)
        {
            // Effects are appended to the end of the buffer, so they resolve after anything
            // already queued.
            sigil.GetEffects(trigger, mainBoard)
                .ForEach(effect => SigilEffectBuffer.AddLast(effect));

            await ProcessEffectQueue();
        }

        // publish changes to all subscribed sigils
        public async UniTask SendGlobalTrigger(SigilTrigger globalTrigger, bool showToast = true)
        {
            // Without a toast a short fixed pause still runs, so every global trigger starts with
            // a delay.
            if (showToast)
            {
                await ShowEventToast(globalTrigger);
            }
            else
            {
                await UniTask.WaitForSeconds(0.1f);
            }

            // from piles
            foreach (var pair in combatPiles)
            {
                // The same trigger object is reused and its context is overwritten for each pile
                // and then for the board, so effects see the context of the source currently being
                // collected.
                globalTrigger.context = pair.Key;

                foreach (var sigil in pair.Value)
                {
                    sigil.GetEffects(globalTrigger, mainBoard)
                        .ForEach(effect => SigilEffectBuffer.AddLast(effect));
                }

                // The queue is processed once per pile, so one pile's effects fully resolve before
                // the next pile is asked.
                await ProcessEffectQueue();
            }
            

            // from board
            globalTrigger.context = CombatPileType.OnBoard;
            // Board sigils are visited in the order GetSortedSigilDefinitions gives for this
            // trigger, and all their effects are queued before a single processing pass.
            foreach (var sigil in mainBoard.GetSortedSigilDefinitions(globalTrigger))
            {
                List<SigilEffect> effects = sigil.GetEffects(globalTrigger, mainBoard);
                if (effects.Count > 0)
                {
                    // A visual-only flash goes in front of a sigil's effects only when it has any,
                    // so sigils that don't react are not highlighted.
                    effects.Insert(0, new SigilFlashOnBoardEffect_VisualOnly());
                }

                effects.ForEach(effect =>
                {
                    // Board effects are tagged with their source sigil and its current pose here;
                    // pile effects are not tagged in this method.
                    effect.Sigil = sigil;
                    effect.sigilPose = mainBoard.GetPoseOfObject(sigil);
                    SigilEffectBuffer.AddLast(effect);
                });
            }
            await ProcessEffectQueue();

            //items
            await ItemDataManager.OnCombatTrigger(globalTrigger);
            // Items react first, then each enemy in turn, each awaited before the next starts.
            foreach (var enemy in Enemy.GetEnemies())
            {
                await enemy.ProcessGlobalTrigger(globalTrigger);
            }
		}

        public async UniTask ShowEventToast(SigilTrigger trigger)
        {
			// Only player and enemy turn starts play sound, move the camera and show a toast; any
			// other trigger returns at once.
			if (trigger.type == SigilTrigger.SigilTriggerType.OnTurnStart)
			{
				AudioManager.Trigger(AudioTrigger.TriggerType.Turn_Start);
                CameraRig.Instance.SetTurnState(true);

				turnStartToast.ShowToast(ScriptLocalization.UI_Toast.YourTurn);
                await UniTask.WaitForSeconds(0.8f);
			}
			if (trigger.type == SigilTrigger.SigilTriggerType.OnEnemyTurnStart)
			{
				AudioManager.Trigger(AudioTrigger.TriggerType.Enemy_Turn);
                CameraRig.Instance.SetTurnState(false);
				turnStartToast.ShowToast(ScriptLocalization.UI_Toast.EnemyTurn);
				await UniTask.WaitForSeconds(0.8f);
			}
		}

        private async UniTask SigilPersistanceTick()
        {
            // publish persistance reaction
            List<SigilDefinition> expiredSigils = new List<SigilDefinition>();
            // Works on a copy of the board contents because expiring sigils removes them from the
            // board.
            foreach (var sigil in mainBoard.AllContentsCopy())
            {
                // This counter advances for every sigil on the board, Eternal and Durable ones
                // included; the plain counter below advances only for the rest.
                sigil.expendedPersistance_IncludeBypassedTicks += 1;
                
                // check if sigil should apply SigilExpireEffect
                if (!sigil.HasAttribute(SpecialAttribute.attributeType.Eternal) && !sigil.HasAttribute(SpecialAttribute.attributeType.Durable))
                {
                    sigil.expendedPersistance += 1;
		            if (sigil.HasNonStandardPersistance())
		            {
						await TryUpdateSigilAttributes(sigil);
					}
					if (sigil.ShouldExpire())
					{
						expiredSigils.Add(sigil);
					}
				}
            }
            // Expiry waits until every sigil has ticked, so removing one sigil can't change the
            // counts the others get in this tick.
            foreach (var expiredSigil in expiredSigils)
            {
                await ExpireSigil(expiredSigil);
            }
        }

        /// <summary>
        /// Expires a sigil, causing it to apply sigils effects and remove it from the main board.
        /// </summary>
        /// <param name="expiredSigil"></param>
        /// <returns></returns>
		public async UniTask ExpireSigil(SigilDefinition expiredSigil, bool addFirst = false, bool useBurnVisuals = false)
        {
			// The isExpired flag makes the method idempotent; a second call for the same sigil
			// does nothing.
			if (expiredSigil.isExpired)
			{
				return;
			}
			expiredSigil.isExpired = true;
            var effects = expiredSigil.GetEffects(new SigilTrigger { context = CombatPileType.OnBoard, type = SigilTrigger.SigilTriggerType.OnExpire, data = null }, mainBoard, null);
            
            // Check if the expired sigil already has an expire effect
            bool addExpireEffect = false;
            if (effects.Find((SigilEffect effect) => effect is SigilExpireEffect) == null)
            {
                addExpireEffect = true;
            }
            
            // Get pose of expired sigil
            Pose sigilPose = new Pose(new Position(0, 0, 0), Rotation.Twelve);
            // A sigil that is no longer on the board keeps the default pose at the origin with
            // Rotation.Twelve.
            if (mainBoard.ContainsObject(expiredSigil))
            {
                sigilPose = mainBoard.GetPoseOfObject(expiredSigil);
            }
            for (int i = 0; i < effects.Count; i++)
            {
                effects[i].Sigil = expiredSigil;
                effects[i].sigilPose = sigilPose;
            }


            // Add effect results to the buffer stack
            // First in will be applied last
            if (!addFirst)
            {
                // In the normal order the sigil's own effects come first, then the other board
                // sigils' OnExpire reactions, and the SigilExpireEffect is added last.
                effects.ForEach(effect => SigilEffectBuffer.AddLast(effect));

                await SendAdditionalOnBoardTriggers(SigilTrigger.SigilTriggerType.OnExpire, true, new() { expiredSigil }, false);

                if (addExpireEffect)
                {
					SigilEffectBuffer.AddLast(new SigilExpireEffect { Sigil = expiredSigil, sigilPose = sigilPose, useBurnVisuals = useBurnVisuals });
                }
            }
            else // Reaction to phoenix
            {
                // Every insertion in this branch uses AddFirst, in reverse order, so the queue
                // ends with the sigil's effects in their original order ahead of the expire
                // effect, and all of them ahead of effects already buffered.
                if (addExpireEffect)
                {
					SigilEffectBuffer.AddFirst(new SigilExpireEffect { Sigil = expiredSigil, sigilPose = sigilPose, useBurnVisuals = useBurnVisuals });
                }
				
				await SendAdditionalOnBoardTriggers(SigilTrigger.SigilTriggerType.OnExpire, true, new() { expiredSigil }, true);

				// Walking backwards with AddFirst keeps effects[0] at the very front.
				for (int i = effects.Count -1; i >= 0; i--)
                {
                    SigilEffectBuffer.AddFirst(effects[i]);
                }
            }

            await ProcessEffectQueue();
        }

        private async UniTask ForceRemoveAllSigils(bool playVFX = true, bool playSFX = false, int delayMs = 250)
        {
	        // Does nothing on an empty board, so no expire sound plays.
	        if (mainBoard.GetContentsList().Count > 0)
	        {
		        AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Expires);
                boardManager.ClearSigilsOnBoard(playVFX, playSFX);
		        // The visual clear starts before the delay and the data is cleared after it, so
		        // the animation can play while the data still lists the sigils.
		        if (delayMs > 0)
		        {
			        await UniTask.Delay(delayMs);
		        }
		        mainBoard.Clear();
	        }
        }

        private async UniTask ChipSigil(SigilDefinition sigil)
        {
            // The scoped RNG context makes the removed tile come from the combat randomness
            // stream. Without reorienting, the other tiles keep the board cells they occupy.
            using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_Other))
            {
				sigil.RemoveRandomTile(reorient: false);
            }

            // The board data takes the reduced shape first, then the visual follows it, then a
            // short pause runs.
            mainBoard.UpdateShapeOfObject(sigil, sigil.currentShape.shape);
			
			boardManager.UpdateSigilShape(sigil, true, true);
            await UniTask.WaitForSeconds(0.2f);
        }
        #endregion

        #region shift board
        /// <summary>
        /// Rotates the board by clockwiseAmount steps of 60 degrees. The total is added to the
        /// encounter counter first, so the parity below already includes this spin. The pivot is
        /// animated, snapped back to identity, and the rotation is then written into the board
        /// data, so visuals and data do not both carry it.
        /// </summary>
        public async UniTask SpinBoard(int clockwiseAmount)
        {
            boardManager.boardPreviewer.Clear();
            StarStreakManager.Instance?.StartVFX();

            combatStats.boardRotations_TotalAmount.IncrementValue(clockwiseAmount);

            bool isOddRotation = (combatStats.boardRotations_TotalAmount.encounterValue % 2 != 0);

            var boardPivot = boardManager.GetScalerTransform();

            var shakeKey = ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.MediumOngoing);

            float spinTime = 0.5f;
            float remainingSpinTime = spinTime;

            Transform moonSpinnerTransform = null;
            if (Boss2MoonSpinner.Instance != null)
            {
                moonSpinnerTransform = Boss2MoonSpinner.Instance.targetTransform;
            }

            // Start animation
            float baselineRotation = isOddRotation ? 0 : (60 * clockwiseAmount);
            float finalRotation = isOddRotation ? (60 * clockwiseAmount) : 0;

            Enemy.GetEnemies().ForEach(enemy => enemy.regionIndicator.FadeOutBeforeSpin());
            while (remainingSpinTime > 0)
            {
                // The last SmoothStep argument falls from 1 to 0, so the pivot turns from 0 up to
                // 60 * clockwiseAmount degrees.
                boardPivot.localRotation = Quaternion.Euler(0, 0, Mathf.SmoothStep(60 * clockwiseAmount, 0, remainingSpinTime / spinTime));
                boardManager.boss2SplitPivot.localRotation = Quaternion.Euler(0, 0, Mathf.SmoothStep(60 * clockwiseAmount + baselineRotation, baselineRotation, remainingSpinTime / spinTime));
                if (moonSpinnerTransform != null)
                {
                    moonSpinnerTransform.localRotation = Quaternion.Euler(0, 180, Mathf.SmoothStep(60 * clockwiseAmount + baselineRotation, baselineRotation, remainingSpinTime / spinTime));
                }

                remainingSpinTime -= Time.deltaTime;
                await UniTask.NextFrame();
            }

            ScreenShakeManager.StopShake(shakeKey);

            // The loop's last frame can stop short of the target, so every pivot is set to its
            // final value directly.
            boardPivot.localRotation = Quaternion.identity;
            if (isOddRotation)
            {
                boardManager.boss2SplitPivot.localRotation = Quaternion.Euler(0, 0, finalRotation);
                if (moonSpinnerTransform != null)
                {
				    moonSpinnerTransform.localRotation = Quaternion.Euler(0, 180, finalRotation);
                }
            }
            else
            {
                boardManager.boss2SplitPivot.localRotation = Quaternion.Euler(0, 0, finalRotation);
                if (moonSpinnerTransform != null)
                {
				    moonSpinnerTransform.localRotation = Quaternion.Euler(0, 180, finalRotation);
                }
            }

            List<SigilDefinition> boardContents = mainBoard.GetContentsList();

            List<LocatedShape> locShapes = new List<LocatedShape>();
            // Each sigil's world-space shape is rotated, then converted back relative to its
            // unchanged pose, so only the stored shape changes and the pose stays fixed.
            for (int i = 0; i < boardContents.Count; i++)
            {
				LocatedShape sigilShape = mainBoard.GetShapeOfObject(boardContents[i]);
                var newShape = sigilShape.TransformedShape.Rotated(new Rotation(clockwiseAmount));
                newShape = newShape.InverseTransformed(sigilShape.Pose);
                locShapes.Add(new LocatedShape(newShape, sigilShape.Pose));
            }
            // Every object is removed before any is re-added, so rotated shapes never collide with
            // the old positions of other sigils during the rebuild.
            mainBoard.RemoveAllObjects();
            for (int i = 0; i < boardContents.Count; i++)
            {
                mainBoard.AddObject(boardContents[i], locShapes[i]);
				boardManager.UpdateSigilShape(boardContents[i], false, false, true);
            }
                
            // The container of legal cells is rotated by the same amount, keeping sigils and cells
            // aligned.
            mainBoard.SetContainer(mainBoard.GetContainer().Rotated(new Rotation(clockwiseAmount)));

            
            boardManager.UpdateGlobalPlaceablityVisuals();
			
			ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);

            StarStreakManager.Instance?.StopVFX();

            // After a spin the expanded region indicators must match the new parity, so they are
            // re-expanded with the matching sprite variant.
            if (isBoss2MoonOpen)
            {
                var spriteVariant = EnemyRegionIndicator.ExpandedSpriteVariation.Even;
                if (isOddRotation)
                {
                    spriteVariant = EnemyRegionIndicator.ExpandedSpriteVariation.Odd;
                }
                Enemy.GetEnemies().ForEach(enemy => enemy.regionIndicator.Expand(spriteVariant));
            }

            Enemy.GetEnemies().ForEach(enemy => enemy.regionIndicator.FadeInAfterSpin());
            await UniTask.WaitForSeconds(0.4f);
        }

        // Preset modifications
        public void Editor_Test_TranslateBoardChunk(ShapeList shapeList, Position offsetPosition, bool reverse)
        {
            // Only the first shape of the list is used.
            TranslateBoardChunk(shapeList.GetShapes()[0], offsetPosition, reverse);
        }

        public void TranslateBoardChunk_Boss2Preset_Open()
        {
            // The flag makes opening idempotent; it is set right after the board edit is applied.
            if (isBoss2MoonOpen)
                return;

            Enemy.EnemyBoardEdit(this, boardEditsBoss2_OpenMoon);
            isBoss2MoonOpen = true;

            Boss2MoonSplitter.SplitMoon(true);
            boardManager.SplitMoon(true);
            ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
            
            // The expanded indicators use the sprite variant that matches the current rotation
            // parity, the same choice SpinBoard makes after a spin.
            bool isOddRotation = (combatStats.boardRotations_TotalAmount.encounterValue % 2 != 0);
            var spriteVariant = EnemyRegionIndicator.ExpandedSpriteVariation.Even;
            if (isOddRotation)
            {
                spriteVariant = EnemyRegionIndicator.ExpandedSpriteVariation.Odd;
            }
            Enemy.GetEnemies().ForEach(enemy => enemy.regionIndicator.Expand(spriteVariant));
        }
        public void TranslateBoardChunk_Boss2Preset_Close()
        {
            // Closing does nothing unless the moon is open, which keeps open and close paired.
            if (!isBoss2MoonOpen)
                return;

            Enemy.EnemyBoardEdit(this, boardEditsBoss2_CloseMoon);
            isBoss2MoonOpen = false;

            Boss2MoonSplitter.SplitMoon(false);
			boardManager.SplitMoon(false);

            ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);

            Enemy.GetEnemies().ForEach(enemy => enemy.regionIndicator.Collapse());
        }

        /// <summary>
        /// Translates the board from a to b
        /// </summary>
        /// <param name="boardChunk"></param>
        /// <param name="offsetPosition"></param>
        public void TranslateBoardChunk(Shape boardChunk, Position offsetPosition, bool reverse = false)
        {
            // After an odd number of rotation steps, the chunk and the offset are both rotated one
            // step so the edit lines up with the rotated board.
            bool isOddRotation = (combatStats.boardRotations_TotalAmount.encounterValue % 2 != 0);
            var movingShape = boardChunk.Copy();
            if (isOddRotation)
            {
                offsetPosition = offsetPosition.Rotated(new Rotation(1));
                movingShape = movingShape.Rotated(new Rotation(1));
            }

            // In reverse mode the chunk is first moved to its destination and the offset is
            // inverted, so the edit moves those cells back. Example: offset (1,0,0) gives a chunk
            // shifted by (1,0,0) and an offset of its inverse.
            if (reverse)
            {
                movingShape = movingShape.Translated(offsetPosition);
                offsetPosition = offsetPosition.Inversed();
			}
			
			var translatedShape = movingShape.Translated(offsetPosition);

            var boardContents = mainBoard.GetContentsList();
            var locShapes = new List<LocatedShape>();

            for (int i = 0; i < boardContents.Count; i++)
			{
				LocatedShape sigilShape = mainBoard.GetShapeOfObject(boardContents[i]);
 
                if (sigilShape != null)
                {
                    var transformedShape = sigilShape.TransformedShape;

                    bool didOverlap = transformedShape.Overlaps(movingShape);
                    
                    List<(Position, Tile)> validTiles = new List<(Position, Tile)>();
                    // Only tiles of this sigil that fall inside the moving chunk are collected;
                    // its other tiles stay in place.
                    foreach (var position in movingShape.Tiles.Keys)
                    {
						if (transformedShape.ContainsPosition(position))
						{
							validTiles.Add((position, transformedShape.Tiles[position]));
						}
					}
					// All collected tiles are removed before any is re-added, so a moved tile
					// never lands on a tile of the same sigil that has not been moved yet.
					validTiles.ForEach(posTile => transformedShape.RemoveTile(posTile.Item1));
					foreach (var posTile in validTiles)
					{
                        transformedShape.AddTile(posTile.Item1.Translated(offsetPosition), posTile.Item2);
					}

					Shape newShape = transformedShape.InverseTransformed(sigilShape.Pose);
                    locShapes.Add(new LocatedShape(newShape, sigilShape.Pose));
				}
            }

			// As in SpinBoard, the board is cleared and then rebuilt from the stored shapes, with
			// each sigil's pose unchanged.
			mainBoard.RemoveAllObjects();
            for (int i = 0; i < boardContents.Count; i++)
            {
                mainBoard.AddObject(boardContents[i], locShapes[i]);
				boardManager.UpdateSigilShape(boardContents[i], false, false, true);
            }

            var oldContainer = mainBoard.GetContainer();
            // The container loses the chunk's old cells and gains the translated cells, so the
            // legal area moves together with the sigil tiles.
            foreach (var pos in movingShape.Tiles.Keys)
            {
                oldContainer.RemoveTile(pos);
            }

            oldContainer.AddShape(translatedShape);
            mainBoard.SetContainer(oldContainer);
            
            boardManager.UpdateGlobalPlaceablityVisuals();
        }

        public async UniTask RemoveSigil(SigilDefinition expiredSigil, bool useBurnVisuals = false)
        {
            // The visual runs after a short pause, and the sigil leaves the board data only after
            // every pending visualization has finished.
            await UniTask.WaitForSeconds(0.2f);
            SigilExpireVisual(expiredSigil, useBurnVisuals);

            await STasync.WaitUntil(() =>
            {
                return (!combatVisualizer.UpcomingVisualizationsExist());
            });

            // Only sigils still on the board are removed, so calling this for a sigil that is
            // already gone still raises OnAfterSigilRemoved.
            if (mainBoard.ContainsObject(expiredSigil))
            {
                mainBoard.RemoveObject(expiredSigil);
            }

            OnAfterSigilRemoved.Invoke();
        }
        #endregion
    }
}
