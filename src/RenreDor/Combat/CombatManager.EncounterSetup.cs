/*
 * Runs the encounter-facing side of the combat manager: run-start intros, combat setup, enemy
 * spawning, map visibility, the act-3 soul-chain dialog sequence and the final-boss moon board.
 * Most steps await a dialog from StageEventManager and then branch on saved meta-progression
 * flags. Per-character soul flags live in SaveUtility.metaProgressionData and are read or written
 * through a switch on the current player type. InitializeCombat resets piles and the board, loads
 * the deck, seeds Unity's random generator, spawns enemies, then forces the state machine to None
 * and advances it. StartEncounter creates a fresh death-effect queue, reshuffles outside the
 * tutorial, sends OnEncounterStart and advances the state machine again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Cysharp.Threading.Tasks;
using RenreDor.Ascension;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Combat.Selection;
using RenreDor.Encounters;
using RenreDor.Environments;
using RenreDor.Geometry;
using RenreDor.GameState;
using RenreDor.Map;
using RenreDor.Rendering;
using RenreDor.Settings;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using Sirenix.Utilities;
using Steamworks;
using UnityEngine;

namespace RenreDor.Combat
{
	public partial class CombatManager : MonoBehaviour
	{
		/// <summary>
		/// There are three outcomes. A character giving its soul for the first time ends the run by
		/// sacrifice. A character who gave it before also ends the run unless every character has
		/// now given theirs. Otherwise the chain-break loop runs, and when every chain breaks the
		/// act advances and the map opens.
		/// </summary>
		private async UniTask RunAct3BossSoulChainFlowAsync()
		{
			// The flag is captured once, before any dialog. SetCurrentCharacterHasGivenSoul flips
			// the saved flag later, but every branch below still uses this snapshot.
			bool hasGivenSoulForCurrentCharacter = CurrentCharacterHasGivenSoul();
			await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainIntroDialog(hasGivenSoulForCurrentCharacter));
			await AstralMan_Controller.Instance.Teleport();
			if (bossChained != null)
			{
				bossChained.SetActive(value: true);
			}
			AudioManager.SetWorld(BackgroundType.AstralPrison);
			AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
			await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainChainedDialog(hasGivenSoulForCurrentCharacter, SaveUtility.currentPlayerClass.playerType));
			// First-time giver: the flag is written before AllCharactersHaveGivenSoul is checked.
			// The character who completes the set of three therefore gets the final-soul dialog
			// instead of the post-first-soul one.
			if (!hasGivenSoulForCurrentCharacter)
			{
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainEndRunDialog(hadGivenSoulBeforeThisEncounter: false, SaveUtility.currentPlayerClass.playerType));
				SetCurrentCharacterHasGivenSoul(hasGivenSoul: true);
				AudioManager.Trigger(AudioTrigger.TriggerType.Special_Give_Soul);
				if (AllCharactersHaveGivenSoul())
				{
					await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainFinalSoulGivenDialog());
				}
				else
				{
					await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainPostFirstSoulDialog(SaveUtility.currentPlayerClass.playerType));
				}
				await ConcludeSoulChainRunAsync();
				return;
			}
			// Reached only when this character had already given its soul. The run still ends here
			// unless all three flags are set.
			if (!AllCharactersHaveGivenSoul())
			{
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainEndRunDialog(hadGivenSoulBeforeThisEncounter: true, SaveUtility.currentPlayerClass.playerType));
				await ConcludeSoulChainRunAsync();
				return;
			}
			await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainPreBreakChainDialog());
			// Mathf.Max forces at least one loop pass. A configured count of 0 or -2 gives 1 pass,
			// and a count of 3 gives 3.
			int requiredBreakChainCount = Mathf.Max(1, EncounterSetManager.Instance.GetAct3SoulChainRequiredBreakChainCount());
			for (int i = 0; i < requiredBreakChainCount; i++)
			{
				// The flag is reset before each dialog because only ResolveBreakChainRewardAsync
				// sets it during that dialog. Without the reset, a true left over from the
				// previous pass would count as a new break.
				breakChainResolvedThisDialog = false;
				// The first pass uses the first-loop prompt. Later passes pick their dialog by
				// whether the player still has gems.
				await StageEventManager.WaitForSpecialDialog(GetChainBreakLoopDialog(i == 0));
				if (breakChainResolvedThisDialog)
				{
					OnChainBreak(requiredBreakChainCount, i + 1);
					continue;
				}
				// With no gems the player gets the refusal dialog and the run ends. With gems they
				// get one more dialog in which to resolve the break.
				if (!HasAstralGemsForChainBreak())
				{
					await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainRefusedBreakChainDialog());
					await ConcludeSoulChainRunAsync();
					return;
				}
				// The flag is reset again so that only the second-chance dialog can mark this pass
				// as broken.
				breakChainResolvedThisDialog = false;
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainRefusedBreakChainDialog_HasOrbs());
				if (breakChainResolvedThisDialog)
				{
					OnChainBreak(requiredBreakChainCount, i + 1);
					continue;
				}
				// Refusing both offers ends the run, even partway through the required breaks.
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetAct3SoulChainRefusedBreakChainDialog_HasOrbs_FullRefusal());
				await ConcludeSoulChainRunAsync();
				return;
			}
			// Reached only after every required break has resolved. The achievement is set before
			// the final dialog is awaited.
			SpecialDialogData act3SoulChainFinalDialog = EncounterSetManager.Instance.GetAct3SoulChainFinalDialog();
			SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Unshackled, unlock: true);
			await StageEventManager.WaitForSpecialDialog(act3SoulChainFinalDialog);
			// SaveAndIncrementAct returns the new act, and the background for that act is loaded
			// without a transition animation.
			Act newAct = await SaveUtility.SaveAndIncrementAct();
			BackgroundLoader.Instance.LoadBackgroundByAct(newAct, transitionAnimation: false);
			if (bossChained != null)
			{
				bossChained.SetActive(value: false);
			}
			AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
			// The first wait counts scaled game time and the second counts unscaled time. At a
			// time scale of 1 the map opens after about 1.4 seconds.
			await UniTask.WaitForSeconds(0.7f, ignoreTimeScale: false, PlayerLoopTiming.Update);
			await UniTask.WaitForSeconds(0.7f, ignoreTimeScale: true);
			ShowMap(afterEncounterComplete: true);
		}

		private async UniTask ConcludeSoulChainRunAsync()
		{
			await FullGameConcludeRunWithVictory_Sacrifice();
		}

		/// <summary>
		/// Three player types map to their own saved flags. Any other type logs a warning and
		/// reports false, which would send it down the first-time branch.
		/// </summary>
		private bool CurrentCharacterHasGivenSoul()
		{
			switch (SaveUtility.currentPlayerClass.playerType)
			{
			case PlayerClass.PlayerClassType.Persist:
				return SaveUtility.metaProgressionData.HasGivenSoulFeld;
			case PlayerClass.PlayerClassType.Glass:
				return SaveUtility.metaProgressionData.HasGivenSoulAlara;
			case PlayerClass.PlayerClassType.Burn:
				return SaveUtility.metaProgressionData.HasGivenSoulTark;
			default:
				Debug.LogWarning($"Missing soul flag mapping for player type {SaveUtility.currentPlayerClass.playerType}");
				return false;
			}
		}

		/// <summary>
		/// An unmapped type logs and returns early, so the visual refresh and screen shake run only
		/// after a flag was actually written.
		/// </summary>
		private void SetCurrentCharacterHasGivenSoul(bool hasGivenSoul)
		{
			switch (SaveUtility.currentPlayerClass.playerType)
			{
			case PlayerClass.PlayerClassType.Persist:
				SaveUtility.metaProgressionData.HasGivenSoulFeld = hasGivenSoul;
				break;
			case PlayerClass.PlayerClassType.Glass:
				SaveUtility.metaProgressionData.HasGivenSoulAlara = hasGivenSoul;
				break;
			case PlayerClass.PlayerClassType.Burn:
				SaveUtility.metaProgressionData.HasGivenSoulTark = hasGivenSoul;
				break;
			default:
				Debug.LogWarning($"Missing soul flag mapping for player type {SaveUtility.currentPlayerClass.playerType}");
				return;
			}
			// Both the bossChained object and its BossChainedVisuals component may be absent.
			// Either case skips the refresh.
			bossChained?.GetComponent<BossChainedVisuals>()?.RefreshVisuals();
			ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Medium);
		}

		/// <summary>
		/// True only when all three per-character flags are set.
		/// </summary>
		private bool AllCharactersHaveGivenSoul()
		{
			if (SaveUtility.metaProgressionData.HasGivenSoulFeld && SaveUtility.metaProgressionData.HasGivenSoulAlara)
			{
				return SaveUtility.metaProgressionData.HasGivenSoulTark;
			}
			return false;
		}

		/// <summary>
		/// Sets the flag the chain-break loop reads after each awaited dialog. It returns an
		/// already completed UniTask, so it does no waiting itself.
		/// </summary>
		public UniTask ResolveBreakChainRewardAsync()
		{
			breakChainResolvedThisDialog = true;
			return default(UniTask);
		}

		/// <summary>
		/// After the first pass, the gem count decides between the normal loop dialog and the
		/// no-orbs variant.
		/// </summary>
		private SpecialDialogData GetChainBreakLoopDialog(bool isFirstLoopPrompt)
		{
			if (isFirstLoopPrompt)
			{
				return EncounterSetManager.Instance.GetAct3SoulChainFirstLoopDialog();
			}
			if (HasAstralGemsForChainBreak())
			{
				return EncounterSetManager.Instance.GetAct3SoulChainLoopDialog();
			}
			return EncounterSetManager.Instance.GetAct3SoulChainLoopDialog_NoOrbs();
		}

		private bool HasAstralGemsForChainBreak()
		{
			// Unity's bool conversion is false for a missing or destroyed CardSetManager, which
			// then counts as having no gems.
			if ((bool)CardSetManager.Instance)
			{
				return CardSetManager.Instance.CurrentOrbCount > 0;
			}
			return false;
		}

		/// <summary>
		/// The remaining count is clamped at zero and only logged. For example, 3 required and 1
		/// completed logs 2 remaining.
		/// </summary>
		private static void OnChainBreak(int requiredBreakChainCount, int completedBreakCount)
		{
			ShackledPrison.RemoveChain();
			int chainsRemaining = Mathf.Max(0, requiredBreakChainCount - completedBreakCount);
			Debug.Log($"Soul chain broken. Chains remaining: {chainsRemaining}");
		}

		/// <summary>
		/// Adds the Glass class to the unlocked set. The popup, the new-character flag and the save
		/// happen only when HashSet.Add reports a new entry, so repeat calls do nothing.
		/// </summary>
		public void TryUnlockPeristCharacter()
		{
			HashSet<PlayerClass> unlockedClasses = SaveUtility.metaProgressionData.UnlockedClasses;
			PlayerClass glassClass = default(PlayerClass);
			glassClass.playerType = PlayerClass.PlayerClassType.Glass;
			if (unlockedClasses.Add(glassClass))
			{
				FullScreenPopupManager.TrySetCurrentPopups(new List<PopupDefinition> { TEMP_CHAR_UNLOCKED_POPUP });
				SaveUtility.metaProgressionData.newCharacterUnlockedLastGame = true;
				SaveUtility.SaveMetaprogressionData();
			}
		}

		/// <summary>
		/// Same pattern for the Burn class with its own popup, and it likewise acts only on the
		/// first successful Add.
		/// </summary>
		public void TryUnlockBurnCharacter()
		{
			HashSet<PlayerClass> unlockedClasses = SaveUtility.metaProgressionData.UnlockedClasses;
			PlayerClass burnClass = default(PlayerClass);
			burnClass.playerType = PlayerClass.PlayerClassType.Burn;
			if (unlockedClasses.Add(burnClass))
			{
				FullScreenPopupManager.TrySetCurrentPopups(new List<PopupDefinition> { TEMP_CHAR_UNLOCKED_POPUP_Burn });
				SaveUtility.metaProgressionData.newCharacterUnlockedLastGame = true;
				SaveUtility.SaveMetaprogressionData();
			}
		}

		public void ShowCombatUI(bool shouldShow)
		{
			// Both animators take the inverse of shouldShow, because their parameter means hidden.
			selectionManagerAnimator.SetBool("Hide", !shouldShow);
			uiCanvasAnimator.SetBool("Hide", !shouldShow);
		}

		private void AnalyticsOnCombatComplete()
		{
			// The health change is current minus starting health. Starting at 50 and ending at 38
			// reports -12.
			AnalyticsManager.CombatCompleted(encounterInternalName, playerRepresentation.state.curHealth - healthAtEncounterStart, combatStats.turnsCompleted.encounterValue, playerRepresentation.IsDead());
		}

		public void CheckForHideEndTurnWarning()
		{
			// The warning is hidden only when no preview sigils remain and both references exist.
			if (boardManager != null && boardManager.NoPreviewSigilsExist() && endTurnButton != null)
			{
				endTurnButton.HideWarning();
			}
		}

		public void HideMap(bool zoomEffect = false)
		{
			// The close sound plays only on a real shown-to-hidden change, but the animator flags
			// and OnMapClosed run on every call.
			if (mapIsShowing)
			{
				AudioManager.Trigger(AudioTrigger.TriggerType.Map_Close);
			}
			mapIsShowing = false;
			mapCanvasAnimator.SetBool("Hide", value: true);
			mapCanvasAnimator.SetBool("PushInNav", zoomEffect);
			mapCanvasAnimator.SetBool("ShowNav", value: false);
			MapManager.Instance.OnMapClosed();
		}

		public void ShowMap(bool afterEncounterComplete = false)
		{
			// Selection is re-enabled only when opening after an encounter. A plain toggle leaves
			// allowSelection unchanged.
			if (afterEncounterComplete)
			{
				MapManager.Instance.allowSelection = true;
			}
			if (!mapIsShowing)
			{
				AudioManager.Trigger(AudioTrigger.TriggerType.Map_Open);
			}
			mapIsShowing = true;
			MapGenerator.Instance.UpdateMapVisuals();
			mapCanvasAnimator.SetBool("Hide", value: false);
			mapCanvasAnimator.SetBool("ShowNav", value: true);
			mapCanvasAnimator.SetBool("PushInNav", value: false);
			MapManager.Instance.OnMapOpened();
		}

		public void ShowMapIfAppropriate()
		{
			// The map opens automatically only outside combat, when selection is allowed and
			// neither the card browser nor settings is open.
			if (!mapIsShowing && !inCombat && MapManager.Instance.allowSelection && !SelectionManager.Instance.PlayerCardBrowserIsOpen() && !SettingsManager.Instance.SettingsMenuIsOpen())
			{
				ShowMap(afterEncounterComplete: true);
			}
		}

		public void ToggleMap()
		{
			if (mapIsShowing)
			{
				HideMap();
			}
			else
			{
				ShowMap();
			}
		}

		/// <summary>
		/// The tutorial path runs the character's first-start dialog with no pauses. The normal
		/// path adds short unscaled pauses around the dialog unless the character's first-run intro
		/// is used.
		/// </summary>
		public async UniTask GameStart(int gamesStarted)
		{
			// Selection is blocked for the whole intro and re-enabled just before the map opens on
			// either path.
			MapManager.Instance.allowSelection = false;
			float appearanceDelay = 0.75f;
			bool shouldUseCharacterFirstRunIntro = ShouldUseCharacterFirstRunIntro();
			if (!SaveUtility.metaProgressionData.hasCompletedTutorial || SaveUtility.forceTutorial)
			{
				boardManager.ShowBoardUI(show: false);
				await AstralMan_Controller.Instance.StartAppearance();
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetFirstStartDialog(SaveUtility.currentPlayerClass.playerType));
				AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
				await AstralMan_Controller.Instance.StartDisappearance();
				boardManager.ShowBoardUI(show: true);
				MapManager.Instance.allowSelection = true;
				ShowMap();
				return;
			}
			boardManager.ShowBoardUI(show: false);
			if (!shouldUseCharacterFirstRunIntro)
			{
				await UniTask.WaitForSeconds(appearanceDelay, ignoreTimeScale: true);
			}
			await AstralMan_Controller.Instance.StartAppearance();
			if (shouldUseCharacterFirstRunIntro)
			{
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetFirstStartDialog(SaveUtility.currentPlayerClass.playerType));
			}
			else
			{
				await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetGameStartDialog(gamesStarted));
			}
			AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
			await AstralMan_Controller.Instance.StartDisappearance();
			if (!shouldUseCharacterFirstRunIntro)
			{
				await UniTask.WaitForSeconds(0.2f, ignoreTimeScale: true);
			}
			boardManager.ShowBoardUI(show: true);
			MapManager.Instance.allowSelection = true;
			ShowMap();
		}

		/// <summary>
		/// The tutorial always uses the first-run intro. Otherwise only Glass and Burn use it, and
		/// only while their own run count is zero. Every other type gets the generic start dialog.
		/// </summary>
		private static bool ShouldUseCharacterFirstRunIntro()
		{
			if (!SaveUtility.metaProgressionData.hasCompletedTutorial || SaveUtility.forceTutorial)
			{
				return true;
			}
			return SaveUtility.currentPlayerClass.playerType switch
			{
				PlayerClass.PlayerClassType.Glass => SaveUtility.metaProgressionData.totalRunCount_Aladara == 0, 
				PlayerClass.PlayerClassType.Burn => SaveUtility.metaProgressionData.totalRunCount_TarkThul == 0, 
				_ => false, 
			};
		}

		public async UniTask InitializeCombat(CardSetDefinition playerDeck, CombatEncounterData encounterFromMap)
		{
			// Returns at once if this component has already been destroyed.
			if (this.SafeIsUnityNull())
			{
				return;
			}
			retainedCards = 0;
			hasPlayedAct4FirstTrackedCardReturnDialog = false;
			// The same tutorial test as GameStart. It decides the fixed tutorial encounter and
			// deck, and whether shuffles are skipped.
			isTutorial = !SaveUtility.metaProgressionData.hasCompletedTutorial || SaveUtility.forceTutorial;
			mostRecentCombat = new CombatEncounterData();
			if (isTutorial)
			{
				Debug.Log("Starting First Combat Special Flow");
				mostRecentCombat = EncounterSetManager.Instance.GetTutorialEncounter();
				TimeManager.Instance.SetTimeScaleEffectMultipler(0.8f);
			}
			else
			{
				// The seed is the run seed plus the number of encounters loaded. For example, run
				// seed 1000 with 4 encounters loaded gives 1004, so each map node picks a
				// repeatable variant.
				int seed = SaveUtility.unsafe_cachedRunData.runSeed + EncounterSetManager.Instance.encountersLoaded;
				mostRecentCombat = encounterFromMap.GetSeededEncounter(seed);
			}

			Debug.Log("Starting combat for encounter: " + mostRecentCombat.GetInternalName());
			inCombat = true;
			encounterInternalName = mostRecentCombat.GetInternalName();
			// Stored so AnalyticsOnCombatComplete can report the health change over this fight.
			healthAtEncounterStart = playerRepresentation.state.curHealth;
			HideMap();
			isBossfight = mostRecentCombat.isBoss;
			isElitefight = mostRecentCombat.isElite;
			SetNormalCameraZoom();
			if (isBossfight)
			{
				// Boss fights send the StarStorm visual, and elite fights that are not bosses send
				// EliteFight. Both calls are skipped if no router instance exists.
				EncounterEventRouter.Instance?.SendEncounterEvent(new EncounterEventRouter.EncounterEventMessage
				{
					trigger = EncounterEventRouter.EncounterTriggerType.EncounterStart,
					visualType = EncounterEventRouter.EncounterVisualType.StarStorm
				});
			}
			else if (isElitefight)
			{
				EncounterEventRouter.Instance?.SendEncounterEvent(new EncounterEventRouter.EncounterEventMessage
				{
					trigger = EncounterEventRouter.EncounterTriggerType.EncounterStart,
					visualType = EncounterEventRouter.EncounterVisualType.EliteFight
				});
			}
			if (isBossfight)
			{
				// The boss flag is saved immediately, before any deck or enemy setup.
				SaveUtility.metaProgressionData.foughtBossLastGame = true;
				SaveUtility.SaveMetaprogressionData();
			}
			ShowCombatUI(shouldShow: true);
			combatRewardCanvasAnimator.SetBool("Hide", value: true);

			// Cards, selection, visuals, stats, board shape, board contents and the effect buffer
			// are all cleared before any new card or enemy is added.
			ClearCards();
			selectionManager.ClearCards();
			combatVisualizer.ClearCards();
			combatStats.ResetEncounterValues();
			mainBoard.SetContainer(Shape.DefaultBoardShape());
			mainBoard.Clear();
			boardManager.Initialize(mainBoard, this);
			SigilEffectBuffer.Clear();
			if (!isTutorial)
			{
				// A boss at act depth 3 takes the moon-selection setup. Every other non-tutorial
				// fight adds the player's deck unchanged.
				if (isBossfight && CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 3)
				{
					SaveUtility.metaProgressionData.hasFoughtTrueFinalBoss = true;
					SaveUtility.SaveMetaprogressionData();
					// A copy is used so removing the chosen moons does not change
					// playerDeck.cards.
					var finalBossCardSetCopy = new List<SigilDefinition>(playerDeck.cards);
					boardManager.SetScalingState(4);
					SpecialDialogData preFightDialog = EncounterSetManager.Instance.GetAct4FinalBossPreFightDialog();
					if (preFightDialog != null)
					{
						await StageEventManager.WaitForSpecialDialog(preFightDialog);
					}
					ControllerUIInputManager.Instance.AddUILayout(layout);
					// The container is set to an empty shape while the selector runs. It is
					// replaced only if two selections come back.
					mainBoard.SetContainer(new Shape());
					List<SigilDefinition> selectionTarget = await bossMoonSelector.SelectMoons(finalBossCardSetCopy);
					// At least two selections are needed. Index 0 is placed on the left shape and
					// index 1 on the right.
					if (!selectionTarget.IsNullOrEmpty() && selectionTarget.Count >= 2)
					{
						Shape leftShape = bossMoonSelector.leftSpawnedShape;
						Shape rightShape = bossMoonSelector.rightSpawnedShape;

						// Combine both into the full shape
						leftShape.AddShape(rightShape);

						mainBoard.SetContainer(leftShape);
						boardManager.UpdateGlobalPlaceablityVisuals();

						// Existing sigils are cleared before the runes go down, so only runes
						// occupy the combined board.
						await ForceRemoveAllSigils();

						PlaceRuneSigil_FinalBoss(selectionTarget[0], bossMoonSelector);
						PlaceRuneSigil_FinalBoss(selectionTarget[1], bossMoonSelector, left: false);
						await UniTask.Delay(500, ignoreTimeScale: true);
						// Each chosen moon removes one matching entry from the copy, so it does
						// not also enter the draw pile.
						foreach (SigilDefinition selectedSigil in selectionTarget)
						{
							if (finalBossCardSetCopy.Contains(selectedSigil))
							{
								finalBossCardSetCopy.Remove(selectedSigil);
							}
						}
					}
					else
					{
						// On this path the copied deck is still added whole, and the board keeps
						// the empty container.
						Debug.LogError("CRITICAL ERROR: Sigil from set selection does not match expected type in final boss");
					}
					boardManager.ShowBoardUI(show: true);
					AddCards(finalBossCardSetCopy, CombatPileType.DrawPile);
				}
				else
				{
					AddCards(playerDeck.cards, CombatPileType.DrawPile);
				}
			}
			else
			{
				foreach (SigilDefinition.SigilReference tutorialSigil in CardSetManager.Instance.tutorialDeck)
				{
					await AddCard(tutorialSigil.GetSigilDefinition(), CombatPileType.DrawPile);
				}
			}
			ControllerUIInputManager.Instance.AddUILayout(layout);
			// This fires after the deck is in the draw pile but before the combat seed is set.
			await SendGlobalTrigger(new SigilTrigger
			{
				type = SigilTrigger.SigilTriggerType.OnAfterDeckLoaded,
				context = CombatPileType.OnBoard
			});
			// The seed is set before the shuffle and the enemy spawns, so both draw from the
			// seeded Unity generator.
			SetCombatSeed(mostRecentCombat);
			if (!isTutorial)
			{
				await Shuffle(CombatPileType.DrawPile);
			}
			// Enemies spawn one at a time, and each spawn awaits a 0.75 second unscaled pause.
			foreach (EncounterEnemy spawnEnemy in mostRecentCombat.GetSmartEncounterEnemies())
			{
				await SpawnEnemy(spawnEnemy);
			}
			boardManager.UpdateEnemyRegionSigils(false);
			await AscensionDataManager.OnCombatStart();
			// Forcing the None state with transitions suppressed, then advancing, starts the state
			// machine from a known state whatever the previous fight left.
			combatStateMachine.ForceEnterState(CombatStateMachine.CombatStateTypes.None, suppressTransitions: true);
			combatStateMachine.AdvanceState();
		}

		private void SetNormalCameraZoom()
		{
			if (IsAct3Bossfight())
			{
				CameraRig.Instance.SetAct3BossZoom();
			}
			else
			{
				CameraRig.Instance.SetNormalZoom();
			}
		}

		/// <summary>
		/// Checks run in priority order: act-4 final boss, then act-3 boss, then a forced left
		/// zoom. After that, rotations 1 or 2 zoom left and 4 or 5 zoom right. The first matching
		/// rotation in set order wins. Rotations 0 and 3 match neither, and if nothing matches the
		/// zoom is unchanged.
		/// </summary>
		private void EnemyCameraZoom(HashSet<Rotation> enemyRotation, bool forceAnimation = false)
		{
			if (IsAct4FinalBossEncounter())
			{
				SetNormalCameraZoom();
				return;
			}
			if (IsAct3Bossfight())
			{
				CameraRig.Instance.SetAct3BossZoom();
				return;
			}
			if (forceAnimation)
			{
				CameraRig.Instance.SetEnemyLeftZoom();
				return;
			}
			foreach (Rotation rotation in enemyRotation)
			{
				if (rotation.RotationAmount == 1 || rotation.RotationAmount == 2)
				{
					CameraRig.Instance.SetEnemyLeftZoom();
					break;
				}
				if (rotation.RotationAmount == 4 || rotation.RotationAmount == 5)
				{
					CameraRig.Instance.SetEnemyRightZoom();
					break;
				}
			}
		}

		/// <summary>
		/// Returns false in every case.
		/// </summary>
		public bool IsAct3Bossfight()
		{
			return false;
		}
		/// <summary>
		/// Tiles are cleared on the removed side and sigils no longer on the board are destroyed.
		/// The survivors are reshaped, and then the container shape itself loses that half.
		/// </summary>
		public void RemoveBoardHalf(bool left)
		{
			// get a list of all the things on the board to be removed too.
			List<SigilDefinition> currentBoard = mainBoard.GetContentsList();
			// destroy them from the logic and visual
			// while we are at it, remove the tiles from the new shape
			foreach (Position tilePos in mainBoard.GetContainer().Copy().GetAllPositions())
			{
				// A tile is cleared unless it lies clearly on the kept side. With left true, x of
				// -1 or 0 is cleared and x of 2 is kept. The 0.01 margin puts the centre column on
				// the cleared side.
				if (!(tilePos.ToXY().x > 0.01f & left) && !(tilePos.ToXY().x < -0.01f & !left))
				{
					mainBoard.ClearTile(tilePos);
				}
			}
			foreach (SigilDefinition def in currentBoard)
			{
				if (!mainBoard.ContainsObject(def))
				{
					boardManager.RemoveSigilOnBoard(def).PrepDestroy();
				}
				else
				{
					boardManager.UpdateSigilShape(def, playSFX: true, playVFX: true);
				}
			}
			Shape boardShape = mainBoard.GetContainer();
			boardShape.RemoveHalf(left);
			mainBoard.SetContainer(boardShape);
			boardManager.UpdateGlobalPlaceablityVisuals();
		}

		/// <summary>
		/// For each shield or damage tile in the chosen sigil's default shape, this places a copy
		/// of the matching rune sigil. Each rune covers that one tile, moved into the selector's
		/// positioning for the left or right side.
		/// </summary>
		public void PlaceRuneSigil_FinalBoss(SigilDefinition selectedSigil, BossMoonSelector selector, bool left = true)
		{
			BossMoonSelector.BossMoonPositioningDetail positioningDetail = (left ? selector.leftPositioning : selector.rightPositioning);

			foreach (Position location in selectedSigil._defaultShape.shape.Tiles.Keys)
			{
				Tile tile = selectedSigil._defaultShape.shape.Tiles[location];
				if (tile.Type == Tile.TileTypes.Shield || tile.Type == Tile.TileTypes.Damage)
				{
					SigilDefinition sigilDefinition = ((tile.Type == Tile.TileTypes.Shield) ? _finalBoss_ShieldRuneSigil : _finalBoss_AttackRuneSigil);
					sigilDefinition = sigilDefinition.Copy();
					sigilDefinition.SetShape(Shape.ExpandedFromPosition(location));
					Shape newShape = new Shape();
					newShape.AddTile(location, new Tile(Tile.TileTypes.Default));
					// Transform order is rotate, then the pre-scale offset, then an optional
					// expansion from the single tile, then the post-scale offset. Changing the
					// order moves where the rune lands.
					newShape = newShape.Rotated(positioningDetail.preScaleRotation).Translated(positioningDetail.preScaleOffset);
					if (positioningDetail.expanded)
					{
						newShape = Shape.ExpandedFromPosition(newShape.Tiles.Keys.First());
					}
					newShape = newShape.Translated(positioningDetail.postScaleOffset);
					// Replace tile types for the sigils
					newShape.ReplaceAllTilesWith(new Tile(Tile.TileTypes.Default), Tile.TileTypes.Empty);
					sigilDefinition.SetShape(newShape);
					DirectPlaceSigil(sigilDefinition, Pose.Identity);
				}
			}
		}

		/// <summary>
		/// Card definitions in the draw pile are edited in place. For each card, removals run after
		/// additions.
		/// </summary>
		public void EditAllCardsInDrawPile(IEnumerable<SpecialAttribute> attributesToAdd, IEnumerable<SpecialAttribute> attributesToRemove)
		{
			foreach (SigilDefinition card in combatPiles[CombatPileType.DrawPile])
			{
				foreach (SpecialAttribute attributeToAdd in attributesToAdd)
				{
					card.AddAttributeToDefault(attributeToAdd);
				}
				foreach (SpecialAttribute attributeToRemove in attributesToRemove)
				{
					card.RemoveDefaultAttribute(attributeToRemove);
				}
			}
		}

		public async UniTask SpawnEnemy(EncounterEnemy encounterEnemy, int overrideHealth = -1, List<StatusEffect> overrideStatuses = null)
		{
			Transform spawnTransform = transform;
			// Enemies with useOverrideTransform are parented to this manager. Others use the
			// anchor for their region position.
			if (!encounterEnemy.useOverrideTransform)
			{
				spawnTransform = boardManager.enemyAnchorMap[(int)encounterEnemy.GetRegionPosition()];
			}
			Enemy newEnemy = UnityEngine.Object.Instantiate(encounterEnemy.enemy.GetEnemy(), spawnTransform);
			if (overrideStatuses != null)
			{
				// When the prefab had SlimeSplit and overrides are given, a one-stack SlimeSplit
				// is inserted at index 0. The override list is assigned by reference, so the
				// caller's list gains that entry too.
				bool hasSplitStatusEffect = false;
				if (newEnemy.state.statusEffects.Any((StatusEffect status) => status.type == StatusEffect.Status.SlimeSplit))
				{
					hasSplitStatusEffect = true;
				}
				newEnemy.state.statusEffects = overrideStatuses;
				if (hasSplitStatusEffect)
				{
					newEnemy.state.statusEffects.Insert(0, new StatusEffect
					{
						stacks = 1,
						type = StatusEffect.Status.SlimeSplit
					});
				}
			}
			if (overrideHealth == -1)
			{
				newEnemy.Initialize(this, new HashSet<Rotation>(encounterEnemy.EnemyRegions), (int)encounterEnemy.defaultEnemyBoardPosition, encounterEnemy.turnOffset, encounterEnemy.healthOffset, (int)encounterEnemy.GetRegionPosition());
			}
			else
			{
				// The override becomes an offset from the prefab's max health. An override of 20
				// against a max of 30 passes -10.
				newEnemy.Initialize(this, new HashSet<Rotation>(encounterEnemy.EnemyRegions), (int)encounterEnemy.defaultEnemyBoardPosition, encounterEnemy.turnOffset, overrideHealth - newEnemy.state.maxHealth, (int)encounterEnemy.GetRegionPosition());
			}
			boardManager.UpdateEnemyRegionSigils(true);
			// This unscaled wait runs per enemy, so three enemies take at least 2.25 seconds in
			// InitializeCombat.
			await UniTask.WaitForSeconds(0.75f, ignoreTimeScale: true);
			StatusEffectZone statusEffectZone = newEnemy.GetStatusEffectZone_Unsafe();
			// The status zone refresh is skipped when the enemy has no zone or it was destroyed
			// during the wait.
			if (!statusEffectZone.SafeIsUnityNull())
			{
				statusEffectZone.UpdateFromCombatant(newEnemy);
			}
		}

		private void SetCombatSeed(EncounterData encounterData)
		{
			// The run seed, encounter name, load count and a fixed label are combined, so repeated
			// fights in one run get different seeds.
			UnityEngine.Random.InitState(HashCode.Combine(SaveUtility.unsafe_cachedRunData.runSeed, encounterData.GetInternalName(), EncounterSetManager.Instance.encountersLoaded, "COMBAT"));
		}

		public async UniTaskVoid StartEncounter()
		{
			// A fresh queue drops any death effects left over from an earlier encounter.
			enemyDeathEffects = new Queue<(EnemyEffect, Enemy)>();
			// The end-turn button is disabled before the awaits, so it cannot be pressed during
			// the shuffle and start triggers.
			endTurnButton.button.SetButtonDisabled(disabled: true);
			if (!isTutorial)
			{
				await Shuffle(CombatPileType.DrawPile);
			}
			await SendGlobalTrigger(new SigilTrigger
			{
				type = SigilTrigger.SigilTriggerType.OnEncounterStart,
				context = CombatPileType.None
			});

			combatStateMachine.AdvanceState();
		}
	}
}
