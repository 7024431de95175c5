/*
 * Runs the combat lifecycle and the victory flow that follows a won fight. Awake creates one empty
 * card pile per pile type and builds a state machine whose states each start one async combat
 * phase. It also wires the end-turn button and a shared "all enemies defeated" event to this
 * single instance. When that event fires, OnAllEnemiesDefeated stops combat, records boss progress
 * and achievements, clears the board, and offers rewards through CombatRewards. It then either
 * saves and shows the map, advances the act after a boss, or ends the run through one of the
 * conclusion methods.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor;
using RenreDor.Ascension;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Encounters;
using RenreDor.Environments;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Rendering;
using RenreDor.Shared;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using I2.Loc;
using MoreMountains.Feedbacks;
using QFSW.QC;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace RenreDor.Combat
{
    public partial class CombatManager : MonoBehaviour
    {
        /// <summary>
        /// Fight-type flags that only this class can set. A fight with neither flag set counts as
        /// normal, which is what IsNormalFight reports.
        /// </summary>
        public bool isBossfight { get; private set; }

        public bool isElitefight { get; private set; }

        public bool IsNormalFight()
        {
            return !isBossfight && !isElitefight;
        }

        /// <summary>
        /// Returns the stored field as is, with no check or fallback.
        /// </summary>
        public SigilDefinition GetMostRecentlyPlayedSigil_UnsafeRaw()
        {
            return mostRecentlyPlayedSigil;
        }

        /// <summary>
        /// Static handle to the live manager. Awake overwrites it, so it points at whichever
        /// instance woke last. This file also goes through it, for example to show the eclipse
        /// toast.
        /// </summary>
        public static CombatManager Instance;

        /// <summary>
        /// Awake clears this flag. OnAllEnemiesDefeated uses it as a guard, so the victory flow
        /// runs at most once until the flag is set again.
        /// </summary>
        public bool inCombat = false;

        public ControllerUIInputManager.ControllerUILayout layout;
        public ControllerUIInputManager.ControllerUILayout layout_SigilSelection;
        public ControllerUIInputManager.ControllerUILayout layout_CardInHandSelection;

        public BoardVisualizationManager boardManager;
        public SigilDefinition sharedItemSigil;

        private bool placementHasBeenCanceled;

        private bool turnStartSequenceInProgress;

        public SigilDefinition mostRecentSigil;

        [SerializeField] private SelectionManager selectionManager;

        public SelectionTarget previewedTarget;

        private string encounterInternalName;
        private int healthAtEncounterStart;

        public SigilDefinition cardBeingPlayedFromHand;

        private int retainedCards;

        [SerializeField] private EndTurnButtonManager endTurnButton;

        [SerializeField]
        public BossMoonSelector bossMoonSelector;

        [SerializeField]
        private Animator selectionManagerAnimator;

        [SerializeField]
        private Animator uiCanvasAnimator;

        [SerializeField]
        public Animator combatRewardCanvasAnimator;

        [SerializeField]
        public Animator mapCanvasAnimator;

        [SerializeField]
        public Canvas cardParentCanvas;
        [SerializeField]
        public CanvasScaler cardParentCanvasScaler;

        public PlayerRepresentation playerRepresentation;

        private UnityAction allEnemiesDefeatedAction;

        private CombatStateMachine combatStateMachine;

        public CombatVisualizer combatVisualizer;

        private bool currentlyPlayingSigil;

        public bool mapIsShowing { get; private set; }

        [SerializeField]
        private TurnStartToast turnStartToast;

        [SerializeField]
        private TutorialNonBlockingToast tutorialToast;


        /// <summary>
        /// Backing field for the property below. Only the setter should write it, so the change
        /// callback stays in step with the value.
        /// </summary>
        private bool _isWaitingOnSigilPlacement;

        /// <summary>
        /// Update writes this every frame. The setter only stores the value and raises
        /// onIsWaitingOnSigilPlacementChanged when the value differs, so the callback fires on
        /// transitions, not every frame.
        /// </summary>
        public bool isWaitingOnSigilPlacement {
            get {
                return _isWaitingOnSigilPlacement;
            }
            set {
                if (value != _isWaitingOnSigilPlacement) {
                    _isWaitingOnSigilPlacement = value;
                    onIsWaitingOnSigilPlacementChanged();
                }
            }
        }

        SigilDefinition mostRecentlyPlayedSigil;
        bool isTutorial;
        int encountersSinceRotation;

        CombatEncounterData mostRecentCombat;

        bool breakChainResolvedThisDialog;
        bool hasPlayedAct4FirstTrackedCardReturnDialog;
        public bool completedTutorialThisRun;

        public PopupDefinition TEMP_CHAR_UNLOCKED_POPUP;
        public PopupDefinition TEMP_CHAR_UNLOCKED_POPUP_Burn;

        /// <summary>
        /// Setup order matters here. The instance is registered and enemy statics are reset before
        /// anything can subscribe, and each pile type gets its own empty LinkedList before any
        /// combat phase can touch it.
        /// </summary>
        void Awake()
        {
            Instance = this;
            inCombat = false;
            Enemy.ResetStatics();
            combatStats.Initialize();
            combatPiles.Add(CombatPileType.InHand, new LinkedList<SigilDefinition>());
            combatPiles.Add(CombatPileType.PlayArea, new LinkedList<SigilDefinition>());
            combatPiles.Add(CombatPileType.DiscardPile, new LinkedList<SigilDefinition>());
            combatPiles.Add(CombatPileType.DrawPile, new LinkedList<SigilDefinition>());
            combatPiles.Add(CombatPileType.TrashPile, new LinkedList<SigilDefinition>());
            combatPiles.Add(CombatPileType.OnBoard, new LinkedList<SigilDefinition>());
            combatPiles.Add(CombatPileType.Obliterated, new LinkedList<SigilDefinition>());

            // Each state's enter action starts its async phase with Forget, so the state machine
            // does not wait for the phase to finish. The second constructor argument is null for
            // every state built here.
            CombatState StartEncounterState = new CombatState(
                () =>
                {
                    StartEncounter().Forget();
                },
                null);

            CombatState StartEnemyPreparationState = new CombatState(
                () =>
                {
                    StartEnemyPreparation().Forget();
                },
                null);

            CombatState StartFirstTurnState = new CombatState(
                () =>
                {
                    StartFirstTurn().Forget();
                },
                null);

            CombatState StartTurnState = new CombatState(
                () =>
                {
                    StartTurn().Forget();
                },
                null);

            CombatState EndTurnState = new CombatState(
                () =>
                {
                    EndTurn().Forget();
                },
                null);

            CombatState StartEnemyTurnState = new CombatState(
                () =>
                {
                    StartEnemyTurn().Forget();
                },
                null);

            CombatState EndEnemyTurnState = new CombatState(
                () =>
                {
                    EndEnemyTurn().Forget();
                },
                null);

            CombatState EndEncounterState = new CombatState(
                () =>
                {
                    EndEncounter().Forget();
                },
                null);

            // Unlike the other states, the death state calls a synchronous method, so it runs to
            // completion inside the state entry.
            CombatState ProcessPlayerDeathState = new CombatState(
                () =>
                {
                    ProcessPlayerDeath();
                },
                null);

            // The states are passed positionally, so this order must match the CombatStateMachine
            // constructor's parameter order. Swapping two arguments would silently route the wrong
            // phase.
            combatStateMachine = new CombatStateMachine(StartEncounterState, StartEnemyPreparationState, StartFirstTurnState,
                StartTurnState, EndTurnState,
                StartEnemyTurnState, EndEnemyTurnState,
                EndEncounterState, ProcessPlayerDeathState);

            // The end-turn button only requests an end of turn. TryEndTurn decides whether one
            // actually happens.
            endTurnButton.button.Selected.AddListener(() =>
            {
                TryEndTurn();
            });

            // The delegate is kept in a field so that OnDestroy can remove this exact instance. A
            // new lambda passed to RemoveListener would not match, and the static event would keep
            // calling into a destroyed manager.
            allEnemiesDefeatedAction = () =>
            {
                OnAllEnemiesDefeated().Forget();
            };
            Enemy.OnAllEnemiesDefeated.AddListener(allEnemiesDefeatedAction);
        }

        /// <summary>
        /// Returns without subscribing if either data manager is missing, so it must be called
        /// again once both exist or player damage is never handled here. Each call that passes the
        /// check adds one more damage listener.
        /// </summary>
        public void OnSceneFullyLoaded()
        {
            //Wait until we're sure we have an instance of the data we need
            if (CardSetManager.Instance == null || EncounterSetManager.Instance == null)
            {
                return;
            }

            playerRepresentation.onPlayerTakeDamage.AddListener((RenreDor.Sigils.Definitions.SigilTrigger.DamageDealtData damageData) =>
            {
                OnPlayerTakeDamage(damageData).Forget();
            });
        }

        /// <summary>
        /// Polls placement state every frame. The property setter filters out repeats.
        /// </summary>
        void Update()
        {
            isWaitingOnSigilPlacement = WaitingOnSigilPlacement();
        }

        [SerializeField]
        private GameObject bossChained;

        [SerializeField]
        private SigilDefinition _finalBoss_AttackRuneSigil;

        [SerializeField]
        private SigilDefinition _finalBoss_ShieldRuneSigil;

        bool turnEndQueued;
        bool isProcessing = false;

        bool isBoss2MoonOpen;

        /// <summary>
        /// Unsubscribes from the static event. Without this, the event would outlive the manager
        /// and keep invoking the stored delegate.
        /// </summary>
        private void OnDestroy()
        {
            Enemy.OnAllEnemiesDefeated.RemoveListener(allEnemiesDefeatedAction);
        }

        /// <summary>
        /// Victory flow, in order: stop combat, record boss progress and achievements, clear the
        /// board, offer rewards unless skipped, end the encounter and drain queued effects. After
        /// that, a non-boss fight saves and shows the map. A boss fight heals, advances the act,
        /// and shows the map or concludes the run.
        /// </summary>
        async UniTaskVoid OnAllEnemiesDefeated()
        {
            if (!inCombat)
            {
                return;
            }

            // Cleared before the first await, so a second raise of the event during this async
            // flow hits the guard above and returns.
            inCombat = false;
            CameraRig.Instance.SetNormalZoom();

            PlayerCharacterVisuals.TrySetIdlePostCast();
            OnCombatComplete.Invoke();

            endTurnButton.button.SetButtonDisabled(true);

            UpdateEncountersSinceRotation();

            AnalyticsOnCombatComplete();

            //Turn uncollected moon-only items into other, more generic moon items
            ItemDataManager.TransformMoonItems();

            CameraRig.Instance.SetTurnState(true);

            // Boss-only bookkeeping. Act depth 3 is the true final boss, depths 0 to 2 map to the
            // three act-boss achievements, and the eclipse progression check runs at the depth
            // chosen below.
            if (isBossfight)
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Boss_Victory);

                //Persist to meta
                if (SaveUtility.unsafe_cachedRunData.currentAct.actDepth == 3)
                {//We've defeated the true final boss, save this off to meta progression
                    // Only one per-class flag is set, matching the current class. Other class
                    // types set no flag but still unlock deck index 2 and save.
                    switch (SaveUtility.currentPlayerClass.playerType)
                    {
                        case PlayerClass.PlayerClassType.Burn:
                            SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Tark = true;
                            break;
                        case PlayerClass.PlayerClassType.Glass:
                            SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Alad = true;
                            break;
                        case PlayerClass.PlayerClassType.Persist:
                            SaveUtility.metaProgressionData.hasKilledTrueFinalBoss_Feld = true;
                            break;
                    }

                    //Unlock the E3 start deck
                    SaveUtility.metaProgressionData.UnlockStartingDeckForCharacter(SaveUtility.currentPlayerClass.playerType, 2);

                    SaveUtility.SaveMetaprogressionData();
                }

                // Requires exactly 1 health left after the killing blow.
                if (playerRepresentation.state.curHealth == 1) {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Defeat_Boss_1_HP, true);
                }
                // Starts as None and stays None for a depth outside 0 to 3, or at depth 3 for a
                // class not listed. It is still passed to the achievement call below in that case.
                SteamworksHelper.Achievement achievement = SteamworksHelper.Achievement.None;
                switch (SaveUtility.unsafe_cachedRunData.currentAct.actDepth) {
                    case 0:
                        achievement = SteamworksHelper.Achievement.Boss_1_Win;
                        break;
                    case 1:
                        achievement = SteamworksHelper.Achievement.Boss_2_Win;
                        break;
                    case 2:
                        achievement = SteamworksHelper.Achievement.Boss_3_Win;
                        // 60 * 45 = 2700 seconds, so this only fires when the timer reads under 45
                        // minutes at the act depth 2 boss win.
                        if (RunTimer.Instance.GetRunTimeSeconds() < (60 * 45)) {
                            SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Win_Quickly, true);
                        }
                        break;
                    case 3:
                        switch (SaveUtility.currentPlayerClass.playerType) {
                            case PlayerClass.PlayerClassType.Persist:
                                achievement = SteamworksHelper.Achievement.TrueVictory_Char1;
                                break;
                            case PlayerClass.PlayerClassType.Glass:
                                achievement = SteamworksHelper.Achievement.TrueVictory_Char2;
                                break;
                            case PlayerClass.PlayerClassType.Burn:
                                achievement = SteamworksHelper.Achievement.TrueVictory_Char3;
                                break;
                        }

                        var ascdata = AscensionDataManager.GetData();
                        var ascRefData = AscensionDataManager.GetReferenceDataset();

                        // Counts as "all eclipse" when the number of active ascension options
                        // equals the number in the reference dataset.
                        if (ascdata.currentAscensionOptions.Count == ascRefData.ascensionOptions.Count) {
                            SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Win_AllEclipse, true);
                        }
                        break;
                }

                SteamworksHelper.Steamworks_SetAchievement(achievement, true);

                // The depth at which eclipse progression is checked is 2 by default and 3 when
                // New_MustKillShackled is active. For example, with that key, beating the depth-2
                // boss skips this block entirely.
                int bossIndexForShackles = 2;
                if (AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_MustKillShackled)) {
                    bossIndexForShackles = 3;
                }
                
                if (SaveUtility.unsafe_cachedRunData.currentAct.actDepth == bossIndexForShackles) {
                    //winning at 3 does additional eclipse sdk stuff for just winning, this is for maxed progression
                    int highestEclipseLevel = SaveUtility.metaProgressionData.GetHighestAscensionLevel(SaveUtility.currentPlayerClass.playerType);
                    int completedEclipseLevel = SaveUtility.metaProgressionData.GetAscensionSettings(SaveUtility.currentPlayerClass.playerType).ascensionLevel;
                    int? highestPossibleAscensionLevel = AscensionDataManager.GetReferenceDataset()?.CalculateHighestPossibleAscension();

                    //new highest score
                    if (completedEclipseLevel >= 0 && completedEclipseLevel > highestEclipseLevel && highestPossibleAscensionLevel != null) {
                        //unlock next level
                        var unlockedEclipseLevel = completedEclipseLevel + 1;

                        string popupTitle;
                        string popupBody;

                        // Reaching exactly the maximum swaps in the completion popup, which takes
                        // only the class name.
                        if (completedEclipseLevel == highestPossibleAscensionLevel) {
                            //completed max
                            popupTitle = ScriptLocalization.UI_EclipsePopup_Complete.Title;
                            popupBody = string.Format(ScriptLocalization.UI_EclipsePopup_Complete.Body, SaveUtility.currentPlayerClass.LocalizeName_NameOnly());
                        }
                        else {
                            //normal level advance
                            popupTitle = ScriptLocalization.UI_EclipsePopup.Title;
                            popupBody = string.Format(ScriptLocalization.UI_EclipsePopup.Body, unlockedEclipseLevel, unlockedEclipseLevel + 1, SaveUtility.currentPlayerClass.LocalizeName_NameOnly());
                        }

                        Instance.SetTutorialToastMessage(popupTitle, popupBody, 6000);

                        // Stores the completed level, not the unlocked one, as the new highest.
                        // The next win must exceed it to show a popup again.
                        SaveUtility.metaProgressionData.SetHighestAscensionLevel(SaveUtility.currentPlayerClass.playerType, completedEclipseLevel);
                        SaveUtility.SaveMetaprogressionData();
                    }


                    //Check for the max level achievement

                    var completedMaxLevel = highestPossibleAscensionLevel != null && highestPossibleAscensionLevel == completedEclipseLevel;

                    // Each class must have reached at least the maximum. If the maximum is null,
                    // every lifted comparison is false, so the achievement cannot fire.
                    var hasReachedEclipse3_Inn = SaveUtility.metaProgressionData.GetHighestAscensionLevel(PlayerClass.PlayerClassType.Persist) >= highestPossibleAscensionLevel;
                    var hasReachedEclipse3_Alad = SaveUtility.metaProgressionData.GetHighestAscensionLevel(PlayerClass.PlayerClassType.Glass) >= highestPossibleAscensionLevel;
                    var hasReachedEclipse3_Tark = SaveUtility.metaProgressionData.GetHighestAscensionLevel(PlayerClass.PlayerClassType.Burn) >= highestPossibleAscensionLevel;

                    if (hasReachedEclipse3_Inn && hasReachedEclipse3_Alad && hasReachedEclipse3_Tark) {
                        SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Win_MaxEclipseLevel, true);
                    }
                }
            }
            else
            {
                AudioManager.Trigger(AudioTrigger.TriggerType.Combat_Victory);
            }

            // Set for both boss and normal victories, after the victory sting.
            AudioManager.SetMusicState(AudioManager.MusicState.Reward);

            EncounterEventRouter.Instance?.SendEncounterEvent(new EncounterEventRouter.EncounterEventMessage
            {
                trigger = EncounterEventRouter.EncounterTriggerType.EncounterEnd
            });

            UnityEngine.Debug.Log("All Enemies Defeated!");

            // Act depth decides these three flags. At depth 0 or 1 a boss gives normal rewards.
            // Depth 2 skips rewards and marks the fight as before the final boss. Depth 3 or more
            // skips rewards and concludes the run.
            bool shouldSkipRewards = false;
            bool shouldConcludeRun = false;
            bool isBeforeFinalBoss = false;

            if(isBossfight && CardSetManager.Instance.cardRewardManager.currentAct.actDepth >= 2)
            {
                shouldSkipRewards = true;
            }

            if(isBossfight && CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 2)
            {
                isBeforeFinalBoss = true;
            }

            if (isBossfight && CardSetManager.Instance.cardRewardManager.currentAct.actDepth >= 3)
            {
                shouldConcludeRun = true;
            }

            //typically this will already be true but if we're forced to do initial boss dialog and skipping rewards this won't be the case
            ShowCombatUI(false);
            // Un-hides the reward canvas before any reward selection opens.
            combatRewardCanvasAnimator.SetBool("Hide", false);

            // Forces out of any open or pending selection before switching to the out-of-combat
            // state, so no in-combat pick survives into the reward screens.
            selectionManager.ForceExitSelection();
            selectionManager.ForceExitPreSelection();

            selectionManager.SetSelectionState(SelectionManager.SelectionState.outOfCombat);

            boardManager?.TryDismissAllPreviewSigils();
            boardManager.ClearAllUntrackedSigils();

            //Do a timer that is a little longer than the length of the dismal animation
            //That lets them get ready before the board is actually cleared
            await UniTask.WaitForSeconds(0.625f, ignoreTimeScale: true);

            // Board teardown happens after the dismiss wait. The container is reset to the default
            // shape and emptied, then the visualizer is re-initialized against that empty board.
            MoonScaleSetter.ResetScale();

            //Reset the board after combat is complete?
            mainBoard.SetContainer(Shape.DefaultBoardShape());
            mainBoard.Clear();
            boardManager.Initialize(mainBoard, this);

            // Drops any buffered sigil effects so none carry over into the next combat.
            SigilEffectBuffer.Clear();

            // Finishing the tutorial fight restores the time-scale multiplier to 1. It records
            // completion both in meta progression and on the reward manager for this run, which
            // CombatRewards reads for the special first reward, then saves meta.
            if (isTutorial) {
                TimeManager.Instance.SetTimeScaleEffectMultipler(1);
                SaveUtility.metaProgressionData.hasCompletedTutorial = true;
                SaveUtility.forceTutorial = false;
                CardSetManager.Instance.cardRewardManager.completedTutorialThisRun = true;
                SaveUtility.SaveMetaprogressionData();
            }

            if (!shouldSkipRewards)
            {
                await CombatRewards();
            }

            // EndEncounter is awaited directly here rather than entered through the state machine.
            // The effect queue is drained afterwards.
            await EndEncounter();

            await ProcessEffectQueue(true);

            //Save that we're before the map, so if they quit while deciding their rewards/loot on the map it saves
            if (!isBossfight)
            {
                await SaveUtility.SaveCurrentRun(SaveUtility.RunData.RunSavePoint.EncounterEnd);
                AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
                ShowMap(afterEncounterComplete: true);
            }
            else
            {
                // Boss path: hide the board UI and the map without the zoom effect while the
                // post-boss sequence plays.
                boardManager.ShowBoardUI(false);

                HideMap(zoomEffect: false);

                if (CardSetManager.Instance.cardRewardManager.currentAct.actDepth < 3)
                {
                    await AstralMan_Controller.Instance.StartAppearance();
                }

                if(CardSetManager.Instance.cardRewardManager.currentAct.actDepth < 3)
                {
                    //Heal last boss battle's heal amount
                    bool hasHealingNerf = AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_LessHealing);
                    //heal missing health
                    int healAmount = (playerRepresentation.state.maxHealth - playerRepresentation.state.curHealth);
                    //if we have healing nerf, half that math
                    if (hasHealingNerf) {
                        healAmount = (healAmount + 1) / 2; // round up
                    }
                    await playerRepresentation.ProcessHealing_AndTrackStat(healAmount);
                }

                if(CardSetManager.Instance.cardRewardManager.currentAct.actDepth < 3) {
                    //special branched dialog, stating they shall survive to witness the end
                    if (CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 2) {
                        await RunAct3BossSoulChainFlowAsync();
                        return;
                    }

                    await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetBossKillDialog(CardSetManager.Instance.cardRewardManager.currentAct));
                
                    await AstralMan_Controller.Instance.Teleport();

                    //Now seems like a good time to bring the environment background up to its new state if applicable

                    Act act = await SaveUtility.SaveAndIncrementAct();
                    BackgroundLoader.Instance.LoadBackgroundByAct(act);

                    if(!isBeforeFinalBoss)
                    {
                        AstralMan_Controller.Instance.InstantAppearance();
                    }
                }

                // Only a depth 3 or deeper boss reaches this, and it ends the run with the true
                // victory. Every other boss outcome returns to the map.
                if (shouldConcludeRun)
                {
                    await FullGameConcludeRunWithVictory_True();
                }
                else
                {
                    if (!isBeforeFinalBoss)
                    {
                        await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetActLoadDialog(CardSetManager.Instance.cardRewardManager.currentAct));
                        await AstralMan_Controller.Instance.StartDisappearance();
                    }

                    AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);

                    // A scaled 0.7 s wait is added before the shared unscaled 0.7 s wait when this
                    // is the fight before the final boss.
                    if (isBeforeFinalBoss)
                    {
                        await UniTask.WaitForSeconds(0.7f, ignoreTimeScale: false);
                    }

                    await UniTask.WaitForSeconds(0.7f, ignoreTimeScale: true);

                    if (!isBeforeFinalBoss)
                    {
                        boardManager.ShowBoardUI(true);
                    }
                    ShowMap(afterEncounterComplete: true);
                }
            }
        }

        /// <summary>
        /// Builds and resolves the post-combat picks. One card choice comes first, then an item
        /// choice for bosses and an orb screen for elites. Card skips and item skips can each grant
        /// one dust.
        /// </summary>
        async UniTask CombatRewards()
        {
            // Example: base 3, plus 1 for MoreCardsInCombatRewards, minus 1 for
            // New_LessCardRewards, gives 3 options.
            int rewardCount = 2 + 1;//two plus one for forgetting 1 card
            if(ItemDataManager.GetCurrentItems().items.Contains(ItemKey.MoreCardsInCombatRewards))
            {
                ItemDataManager.ActivateItemVisuals(ItemKey.MoreCardsInCombatRewards);
                rewardCount++;
            }
            if(AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_LessCardRewards)) {
                rewardCount--;
            }
            int upgradedRewards = 0;
            if (ItemDataManager.GetCurrentItems().items.Contains(ItemKey.UpgradedCardInCombatReward))
            {
                upgradedRewards++;
            }

            // From act depth 1 on, one higher-rarity slot is added. With New_LessRares, a roll
            // under 0.5 removes it, so that slot appears about half the time. The roll is drawn
            // inside the reward randomness context scoped by the using block.
            if (CardSetManager.Instance.cardRewardManager.currentAct.actDepth >= 1) {
                float nerfRare;
                using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts)) {
                    nerfRare = Random.value;
                }
                int howManyHigherRarityCards = 1;
                if (nerfRare < 0.5f && AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_LessRares)) {
                    howManyHigherRarityCards = 0;
                }
                upgradedRewards += howManyHigherRarityCards;
            }

            SelectionTarget target;
            SigilFromSetSelection selections;


            // Special first reward: tutorial finished this run, exactly one encounter loaded, and
            // the Persist class. Options come from the fixed firstRewardSigils list rather than
            // the reward pool.
            if(CardSetManager.Instance.cardRewardManager.completedTutorialThisRun && EncounterSetManager.Instance.encountersLoaded == 1 && 
                SaveUtility.currentPlayerClass.playerType == PlayerClass.PlayerClassType.Persist)                                   //special event for act 1, combat 1 for player reveal
            {
                List<SigilDefinition> picks = new List<SigilDefinition>();
                foreach (var sigref in firstRewardSigils)
                {
                    picks.Add(sigref.GetSigilDefinition());
                }
                selections = SigilFromSetSelection.PickFromList(picks, 1);

            } else if (!isBossfight)
            {
                // Normal fights pass the upgraded-slot count. Boss fights use the forced-rare
                // variant, which takes only the option count and pick count.
                selections = SigilFromSetSelection.SingleFromCardReward(rewardCount, 1, true, upgradedRewards);
            }
            else
            {
                selections = SigilFromSetSelection.SingleFromCardReward_ForcedRare(rewardCount, 1);
            }

            target = null;
            target = await SelectionManager.Instance.SelectTarget(selections);
            // An empty pick counts as a skip and may grant one dust. A result that is not a set
            // selection is logged with no cards and grants nothing.
            if(target is SigilFromSetSelection sigSet)
            {
                if (!sigSet.targetedSigils.IsNullOrEmpty())
                {
                    sigSet.targetedSigils.ForEach(sigil =>
                    {
                        CardSetManager.Instance.AddCard(sigil);
                    });
                    AnalyticsManager.CardChoiceMade(sigSet.targetedSigils, selections.sigilOptions);
                }
                else
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip()) {
                        CardSetManager.Instance.CurrentDustCount++;
                    }
                }
            }
            else
            {
                AnalyticsManager.CardChoiceMade(new List<SigilDefinition>(), selections.sigilOptions);
            }

            //Item Reward
            if(isBossfight)
            {
                // Boss item choice from three options after a 600 ms delay. The `as` cast yields
                // null for any other result type, which falls into the rejected branch.
                var itemsets = SigilFromSetSelection.SingleItemFromOptions(3);
                await UniTask.Delay(600);
                target = await SelectionManager.Instance.SelectTarget(itemsets) as SigilFromSetSelection;
                if (target is SigilFromSetSelection itemSet && !itemSet.targetedSigils.IsNullOrEmpty())
                {
                    var itemSelected = itemSet.targetedSigils[0];
                    // Only item definitions are granted, by their item key. Any other selected
                    // definition is neither added nor counted as a skip.
                    if (itemSelected is ItemSigilDefintion defintion)
                    {
                        AnalyticsManager.ArtifactChoiceMade(new List<SigilDefinition>() {itemSelected}, itemsets.sigilOptions);
                        await ItemDataManager.AddItemByKey(defintion.itemkey);
                    }
                }
                else
                {
                    UnityEngine.Debug.Log("Boss item Rejected or Error");
                    // Item skips call the dust check with false, unlike the card skip above.
                    if (RewardBrowser.ShouldGiveDustOnSkip(false)) {
                        CardSetManager.Instance.CurrentDustCount++;
                    }
                    AnalyticsManager.ArtifactChoiceMade(new List<SigilDefinition>(), itemsets.sigilOptions);
                }
            }

            if(isBossfight)
            {
                // Ascension boss handling runs only after both boss picks are resolved.
                await AscensionDataManager.OnBossDefeated();
            }

            if (isElitefight) {
#pragma warning disable CS4014
                // The confirm selection is constructed without being awaited or kept, and then the
                // orb screen is awaited.
                new ConfirmOrbSelection();
#pragma warning restore CS4014
                target = await SelectionManager.Instance.ShowOrbScreen();
            }
        }

        /// <summary>
        /// First-win status is read before EndRunAndDeleteSave runs, and it picks the first-win
        /// dialog instead of the act's end-run dialog.
        /// </summary>
        async UniTask DemoConcludeRunWithVictory()
        {
            bool wasFirstWinThisSave = SaveUtility.metaProgressionData.totalVictoryCount == 0;
            EndRunAndDeleteSave(SaveUtility.RunData.RunConclusion.Win);
            AstralMan_Controller.Instance.InstantAppearance();

            SpecialDialogData dialog = null;

            if (!wasFirstWinThisSave)
            {
                dialog = EncounterSetManager.Instance.GetEndRunVictoryDialog(CardSetManager.Instance.cardRewardManager.currentAct);
            }
            else
            {
                dialog = EncounterSetManager.Instance.GetFirstWinDialog();
            }
            await StageEventManager.WaitForSpecialDialog(dialog);

            WishlistScreen.ShowWishlistScreenOnNextStartup();

            await AstralMan_Controller.Instance.Teleport();
            SelectionManager.Instance.OnPlayerVictory();
        }

        /// <summary>
        /// Minimal victory: end and delete the run, flag the wishlist screen, teleport, then hand
        /// off to the selection manager's victory handling.
        /// </summary>
        async UniTask FullGameConcludeRunWithVictory()
        {
            EndRunAndDeleteSave(SaveUtility.RunData.RunConclusion.Win);

            WishlistScreen.ShowWishlistScreenOnNextStartup();

            await AstralMan_Controller.Instance.Teleport();
            SelectionManager.Instance.OnPlayerVictory();
        }

        /// <summary>
        /// True-victory ending: the run is ended first, then the victory dialog, a 2 s screen shake
        /// timed with the destroy sound, a fixed 2 s teleport, victory music and the victory flow
        /// screen.
        /// </summary>
        async UniTask FullGameConcludeRunWithVictory_True()
        {
            EndRunAndDeleteSave(SaveUtility.RunData.RunConclusion.Win);

            await StageEventManager.WaitForSpecialDialog(EncounterSetManager.Instance.GetVictoryDialog_FullGame());

            ScreenShakeManager.Instance.Shake(new ScreenShakeManager.ScreenshakeSettings
            {
                duration = 2f, amplitude = 0.6f, frequency = 12f
            });

            AudioManager.Trigger(AudioTrigger.TriggerType.Victory_FinalBossDestroy);

            await AstralMan_Controller.Instance.Teleport_FixedDelay(2f);

            WishlistScreen.ShowWishlistScreenOnNextStartup();

            AudioManager.SetMusicState(AudioManager.MusicState.Victory);

            VictoryFlow.Instance.Show();
        }

        /// <summary>
        /// Sacrifice ending: a 0.2 s unscaled wait, then the run ends and control passes straight
        /// to the selection manager's victory handling, with no dialog or teleport.
        /// </summary>
        async UniTask FullGameConcludeRunWithVictory_Sacrifice()
        {
            await UniTask.WaitForSeconds(0.2f, ignoreTimeScale: true);
            EndRunAndDeleteSave(SaveUtility.RunData.RunConclusion.Win);

            WishlistScreen.ShowWishlistScreenOnNextStartup();

            SelectionManager.Instance.OnPlayerVictory();
        }
    }
}
