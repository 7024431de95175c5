/*
 * Singleton that picks encounters from a dataset, records which ones a run has used, and runs the
 * coroutine that moves play from the map into combat, a stage event or an astral encounter.
 * GenerateEncounter draws candidates and records their names in visitedEncounters. LoadEncounter
 * sets currentEncounter, optionally counts and saves, plays a transition and hands control to
 * CombatManager or StageEventManager, then raises OnEncounterLoaded. The remaining methods return
 * dialog from dialogDataset, either fixed assets or draws from weighted pools. GetGameStartDialog
 * also builds the run's boon choices and writes metaprogression data back to disk.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Encounters;
using RenreDor.Encounters.Dialog;
using RenreDor.Map;
using RenreDor.Shared;
using UnityEngine;
using UnityEngine.Events;

namespace RenreDor.GameState
{
    public class EncounterSetManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake with no guard, so the most recently awakened instance wins and callers
        /// must not use it before that Awake has run.
        /// </summary>
        public static EncounterSetManager Instance;

        #region Variables

        /// <summary>
        /// Names of encounters already used this run, with null names stored as an empty string.
        /// SetVisitedEncounters replaces the set by reference, so later additions mutate the
        /// caller's set.
        /// </summary>
        public HashSet<string> visitedEncounters { get; private set; } = new HashSet<string>(32);
        /// <summary>
        /// GenerateEncounter decrements before each attempt while the counter is still
        /// non-negative, so a value of 6 allows seven draws (6, 5, ..., 0).
        /// </summary>
        private int maxEncounterAttempts = 6;

        public EncounterData currentEncounter { get; private set; }

        [SerializeField] private EncounterDatasetDefinition encounterDataset;
        [SerializeField] private DialogDatasetDefinition dialogDataset;

        /// <summary>
        /// Used as-is when no boss was fought recently; otherwise GetGameStartDialog builds boons
        /// from the three weighted pools below.
        /// </summary>
        [SerializeField] private List<DialogSet.DialogResponse> boonOptionsBase;
        [SerializeField] private WeightedRandom<DialogSet.DialogResponse> boonOptionsMinor;
        [SerializeField] private WeightedRandom<DialogSet.DialogResponse> boonOptionsMajor;
        [SerializeField] private WeightedRandom<DialogSet.DialogReward> boonOptionsMajor_Drawbacks;

        /// <summary>
        /// Incremented only for loads that are not restored from a save.
        /// </summary>
        public int encountersLoaded = 0;
        /// <summary>
        /// Invoked by LoadEncounter after the encounter-specific handoff, or straight after saving
        /// for non-loading stage events.
        /// </summary>
        public UnityEvent OnEncounterLoaded = new UnityEvent();

        #endregion

        private void Awake()
        {
            Instance = this;
        }

        public void SetVisitedEncounters(HashSet<string> newVisitedEncounters) => visitedEncounters = newVisitedEncounters;

        #region Manual Loading

        /// <summary>
        /// Only packages the arguments; no dataset lookup or randomness happens here.
        /// </summary>
        public EncounterInfo GetEncounterInfo(EncounterType encounterType, int floorNum, Act act)
        {
            EncounterInfo encounterInfo = new EncounterInfo();
            encounterInfo.type = encounterType;
            encounterInfo.context = new EncounterContext()
            {
                floorNum = floorNum,
                act = act
            };

            return encounterInfo;
        }

        public EncounterTypeVisualDefinition GetVisualDefintion(EncounterInfo encounterInfo)
        {
            return encounterDataset.GetVisualDefintion(encounterInfo);
        }

        /// <summary>
        /// Each attempt asks the dataset for a candidate. A null result is logged and retried. If
        /// the dataset reports allowPreviousRePick as false, the candidate is taken without being
        /// recorded. Otherwise it is taken only if its name was not yet in visitedEncounters.
        /// </summary>
        public EncounterData GenerateEncounter(EncounterInfo encounterInfo)
        {
            EncounterData encounter = null;
            int i = maxEncounterAttempts;
            while (i >= 0)
            {
                i--;
                encounter = encounterDataset.GenerateEncounter(encounterInfo, out bool allowPreviousRePick);
                if (encounter == null)
                {
                    Debug.LogError("Null encounter in generation! Attempting to recover!");
                    continue;
                }
                else if (!allowPreviousRePick)
                {
                    break;
                }
                else
                {
                    // HashSet.Add returns false for a name already present, which sends the loop
                    // to another draw. If all seven draws repeat, the last one is returned anyway.
                    if (visitedEncounters.Add(encounter.GetInternalName() ?? ""))
                        break;
                }
            }

            // Only the final attempt's result counts: an earlier non-null pick followed by a null
            // last draw still ends here with null.
            if (encounter == null)
            {
                Debug.LogError($"ERROR: Encounter could not be found for info: TYPE {encounterInfo.type}, FLOOR {encounterInfo.context.floorNum}, ACT {encounterInfo.context.act.actDepth}! Returning Null!");
                return encounter;
            }

            // Linked encounters are marked as visited too, so later retry-checked draws in this
            // run treat them as already seen.
            encounter.markAsVisitedEncounters.ForEach(toMarkEncounter =>
            {
                visitedEncounters.Add(toMarkEncounter.internalName ?? "");
            });

            return encounter;
        }

        public CombatEncounterData GetTutorialEncounter()
        {
            // The as cast yields null if the configured tutorial data is not combat data.
            return encounterDataset.tutorialEncounter.GetData() as CombatEncounterData;
        }

        public CombatEncounterData GetFinalBossFight()
        {
            return encounterDataset.finalBossEncounter.GetData() as CombatEncounterData;
        }

        public EncounterData CreateInitialActBootEncounter()
        {
            // The run's first encounter is always a combat draw for floor 0 of act 0, going
            // through the same visited-name bookkeeping as any other draw.
            EncounterInfo encounterInfo = GetEncounterInfo(new EncounterType() { type = EncounterType.Type.Combat }, 0, new Act(0));
            return GenerateEncounter(encounterInfo);
        }


        #endregion



        /// <summary>
        /// Coroutine; start it with StartCoroutine or yield it. fromSave skips the counter,
        /// history, save and RNG setup, for restoring a run. forcePreventSaving skips only the
        /// save.
        /// </summary>
        public IEnumerator LoadEncounter(EncounterData encounter, bool fromSave = false, bool forcePreventSaving = false)
        {
            if (encounter == null)
            {
                Debug.LogError("Attempted to load null encounter!");
                yield break;
            }

            bool nonLoading = false;
            // Only stage events flagged isNonLoading take the short path; every other type,
            // including astral encounters, is a full load.
            if (encounter is StageEventEncounterData stageEventData)
            {
                if (stageEventData.isNonLoading)
                {
                    nonLoading = true;
                }
            }

            if (!nonLoading)
            {
                // Map selection is disabled and the board UI shown before the transition, and
                // nothing in this method turns selection back on.
                MapManager.Instance.allowSelection = false;
                CombatManager.Instance.boardManager.ShowBoardUI(true);
            }

            currentEncounter = encounter;

            if (!fromSave)
            {
                encountersLoaded++;
                // The null-conditional skips recording the encounter type when the cached run data
                // has no encounters list.
                SaveUtility.unsafe_cachedRunData.encounters?.Add(encounter.sourceInfo.type);

                if (!forcePreventSaving)
                    yield return SaveUtility.SaveCurrentRun(SaveUtility.RunData.RunSavePoint.EncounterStart);

                CardSetManager.Instance.cardRewardManager.InitializeAllRNGStates();
            }

            // Non-loading events still got counted and saved above. They then skip the transition,
            // music change and rich presence update, and refresh the map visuals instead.
            if (nonLoading)
            {
                OnEncounterLoaded.Invoke();
                MapGenerator.Instance.UpdateMapVisuals();
                yield break;
            }

            if (encounter is CombatEncounterData combatEncounterDefinition)
            {
                Debug.Log($"Loading Combat Encounter: {combatEncounterDefinition}");

                // Music follows the isBoss flag: Boss music for bosses, Combat music otherwise.
                if (!combatEncounterDefinition.isBoss)
                {
                    Audio.AudioManager.SetMusicState(Audio.AudioManager.MusicState.Combat);
                }
                else
                {
                    Audio.AudioManager.SetMusicState(Audio.AudioManager.MusicState.Boss);
                }

                CombatManager.Instance.HideMap(true);
                EncounterEventRouter.Instance.SendEncounterEvent(new EncounterEventRouter.EncounterEventMessage()
                {
                    trigger = EncounterEventRouter.EncounterTriggerType.OneShot,
                    visualType = EncounterEventRouter.EncounterVisualType.StarStreaks,
                });
                // Waits two seconds for the star-streak transition before combat starts.
                yield return new WaitForSeconds(2f);

                // InitializeCombat is fired with Forget, so OnEncounterLoaded can run before
                // combat setup finishes. It receives a copy of the player's card set.
                CombatManager.Instance.InitializeCombat(CardSetManager.Instance.GetCardSetCopy(), combatEncounterDefinition).Forget();
            }
            else if (encounter is StageEventEncounterData stageEventEncounterDefinition)
            {
                Debug.Log($"Loading Stage Event Encounter: {stageEventEncounterDefinition}");
                Audio.AudioManager.SetMusicState(Audio.AudioManager.MusicState.NonCombat);

                CombatManager.Instance.HideMap(true);
                CombatManager.Instance.ShowCombatUI(false);
                EncounterEventRouter.Instance.SendEncounterEvent(new EncounterEventRouter.EncounterEventMessage()
                {
                    trigger = EncounterEventRouter.EncounterTriggerType.OneShot,
                    visualType = EncounterEventRouter.EncounterVisualType.StarStreaks,
                });
                yield return new WaitForSeconds(2f);

                // Unlike combat, the stage event load is awaited through ToCoroutine, so
                // OnEncounterLoaded fires only after it completes.
                yield return StageEventManager.Instance.LoadStageEvent(stageEventEncounterDefinition).ToCoroutine();
            }
            else if (encounter is AstralEncounterData astralEncounterDefinition)
            {
                Debug.Log($"Loading Astral Encounter: {astralEncounterDefinition}");
                Audio.AudioManager.SetMusicState(Audio.AudioManager.MusicState.NonCombat);

                CombatManager.Instance.HideMap(true);
                CombatManager.Instance.ShowCombatUI(false);
                EncounterEventRouter.Instance.SendEncounterEvent(new EncounterEventRouter.EncounterEventMessage()
                {
                    trigger = EncounterEventRouter.EncounterTriggerType.OneShot,
                    visualType = EncounterEventRouter.EncounterVisualType.StarStreaks,
                });
                yield return new WaitForSeconds(2f);

                // Astral encounters have no manager of their own. Their dialog set is wrapped in a
                // new stage event with Rift visuals and run through StageEventManager.
                StageEventEncounterData fakeEncounter = new StageEventEncounterData();
                fakeEncounter.dialogSet = astralEncounterDefinition.dialogSet;
                fakeEncounter.visuals = new StageEventEncounterData.StageEventEncounterDataVisuals()
                {
                    visualType = EncounterEventRouter.EncounterVisualType.Rift
                };

                yield return StageEventManager.Instance.LoadStageEvent(fakeEncounter).ToCoroutine();
            }

            // Trigger OnEncounterLoaded
            OnEncounterLoaded.Invoke();

            // Reached after every loading path, including encounter types matched by none of the
            // branches above. Those get no transition but still fire the event.
            DiscordSocialManagaer.SetSmartRichPressence();
        }

        #region Special Dialog

        /// <summary>
        /// Get a dialog sequence for the specified act.
        /// </summary>
        public SpecialDialogData GetBossKillDialog(Act act, int clearCount = -1)
        {
            // act.actDepth must be a valid index into the per-act list. Rarities are reset before
            // each draw, and the same applies to the other per-act lookups below.
            WeightedRandom<SpecialDialogData> rand = dialogDataset.bossKillDialogByAct[act.actDepth];

            rand.ResetRarities();
            return rand.SelectRandom(null);
        }

        public SpecialDialogData GetEndRunVictoryDialog(Act act)
        {
            WeightedRandom<SpecialDialogData> rand = dialogDataset.endRunVictoryDialogByAct[act.actDepth];

            rand.ResetRarities();
            return rand.SelectRandom(null);
        }

        public SpecialDialogData GetFirstWinDialog()
        {
            return dialogDataset.firstVictoryDialog;
        }

        public SpecialDialogData GetVictoryDialog_FullGame()
        {
            return dialogDataset.victoryDialogue_fullGame;
        }

        /// <summary>
        /// Gets a snippet of dialog for arriving at the specified act.
        /// </summary>
        public SpecialDialogData GetActLoadDialog(Act act, int arrivalCount = -1)
        {
            WeightedRandom<SpecialDialogData> rand = dialogDataset.actLoadDialogByAct[act.actDepth];

            rand.ResetRarities();
            return rand.SelectRandom(null);
        }

        public SpecialDialogData GetAct3SoulChainIntroDialog(bool hasGivenSoulForCurrentCharacter)
        {
            // The flag only chooses which weighted pool to draw from; both pools go through
            // SelectWeightedSpecialDialog.
            return SelectWeightedSpecialDialog(hasGivenSoulForCurrentCharacter
                ? dialogDataset.act3SoulChainDialogData.introDialog_HasGivenSoul
                : dialogDataset.act3SoulChainDialogData.introDialog_HasNotGivenSoul);
        }

        public SpecialDialogData GetAct3SoulChainChainedDialog(bool hasGivenSoulForCurrentCharacter,
            PlayerClass.PlayerClassType playerType)
        {
            // Without a given soul, the dialog is a fixed per-class lookup. With one, it is a
            // weighted draw shared by all classes.
            if (!hasGivenSoulForCurrentCharacter)
            {
                return dialogDataset.act3SoulChainDialogData.chainedDialog_HasNotGivenSoul.Get(playerType);
            }

            return SelectWeightedSpecialDialog(dialogDataset.act3SoulChainDialogData.chainedDialog_HasGivenSoul);
        }

        public SpecialDialogData GetAct3SoulChainEndRunDialog(bool hadGivenSoulBeforeThisEncounter,
            PlayerClass.PlayerClassType playerType)
        {
            // A character who had already given a soul before this encounter gets the repeat
            // variant; otherwise they get the first-soul variant, both keyed by class.
            return hadGivenSoulBeforeThisEncounter
                ? dialogDataset.act3SoulChainDialogData.endRunDialog_RepeatSoul.Get(playerType)
                : dialogDataset.act3SoulChainDialogData.endRunDialog_FirstSoul.Get(playerType);
        }

        public SpecialDialogData GetAct3SoulChainPostFirstSoulDialog(PlayerClass.PlayerClassType playerType)
        {
            return dialogDataset.act3SoulChainDialogData.postFirstSoulDialog.Get(playerType);
        }

        public SpecialDialogData GetAct3SoulChainFinalSoulGivenDialog()
        {
            return dialogDataset.act3SoulChainDialogData.finalSoulGivenDialog;
        }

        public SpecialDialogData GetAct3SoulChainPreBreakChainDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act3SoulChainDialogData.preBreakChainDialog);
        }

        public SpecialDialogData GetAct3SoulChainFirstLoopDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act3SoulChainDialogData.breakChainLoopDialog_First);
        }

        public SpecialDialogData GetAct3SoulChainLoopDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act3SoulChainDialogData.breakChainLoopDialog);
        }

        public SpecialDialogData GetAct3SoulChainLoopDialog_NoOrbs()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act3SoulChainDialogData.breakChainLoopDialog_NoOrbs);
        }

        public SpecialDialogData GetAct3SoulChainRefusedBreakChainDialog_HasOrbs()
        {
            return SelectWeightedSpecialDialog(
                dialogDataset.act3SoulChainDialogData.refusedBreakChainDialog_HasOrbs);
        }

        public SpecialDialogData GetAct3SoulChainRefusedBreakChainDialog_HasOrbs_FullRefusal()
        {
            return SelectWeightedSpecialDialog(
                dialogDataset.act3SoulChainDialogData.refusedBreakChainDialog_HasOrbs_FullRefusal);
        }

        public SpecialDialogData GetAct3SoulChainRefusedBreakChainDialog()
        {
            return SelectWeightedSpecialDialog(
                dialogDataset.act3SoulChainDialogData.refusedBreakChainDialog);
        }

        public SpecialDialogData GetAct3SoulChainFinalDialog()
        {
            return SelectWeightedSpecialDialog(
                dialogDataset.act3SoulChainDialogData.allSoulsCompleteDialog);
        }

        public SpecialDialogData GetAct4FinalBossPreFightDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act4FinalBossDialogData.preFightBeforeMoonSelection);
        }

        public SpecialDialogData GetAct4FinalBossBelowHalfHealthTransitionDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act4FinalBossDialogData.belowHalfHealthScream);
        }

        public SpecialDialogData GetAct4FinalBossPlayerDeathDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act4FinalBossDialogData.playerDeathBeforeGameOver);
        }

        public SpecialDialogData GetAct4FinalBossFirstTrackedCardReturnDialog()
        {
            return SelectWeightedSpecialDialog(dialogDataset.act4FinalBossDialogData.firstTrackedCardReturn);
        }

        /// <summary>
        /// Read directly from dialog data, so the break-chain threshold is configured in the
        /// dataset and not in code.
        /// </summary>
        public int GetAct3SoulChainRequiredBreakChainCount()
        {
            return dialogDataset.act3SoulChainDialogData.requiredBreakChainCount;
        }

        /// <summary>
        /// Gets a snippet of dialog for starting a run, with its boon options filled in.
        /// </summary>
        public SpecialDialogData GetGameStartDialog(int startCount)
        {
            // The metaprogression data is read into a local, changed, then assigned back and saved
            // at the end.
            SaveUtility.MetaProgressionData metaData = SaveUtility.metaProgressionData;
            dialogDataset.gameStartDialog.ResetRarities();
            SpecialDialogData dialog = dialogDataset.gameStartDialog.SelectRandom();
            // The boon event must be the last dialog step, so dialogSteps needs at least one
            // entry. Its response options are overwritten below.
            StageEventEncounterData boonEvent =
                dialog.dialogSteps[dialog.dialogSteps.Count - 1];
            List<DialogSet.DialogResponse> boonOptions = new();
            // Base boons are used unless the latest run summary or the stored meta flag shows a
            // boss fight. Holding B while cheats are allowed forces the weighted path.
            if (RunSummary.FoughtBossInMostRecentRun() == false && metaData.foughtBossLastGame == false &&
                !(CombatManager.allowCheats && Input.GetKey(KeyCode.B)))
            {
                boonOptions.AddRange(boonOptionsBase);
            }
            else
            {
                boonOptionsMinor.ResetRarities();

                // Remove Astral Gem if not seen orb
                if (metaData.hasSeenOrb == false)
                {
                    // Only the last key whose rewards include an AstralGem is removed, and only
                    // when the player has not yet seen an orb.
                    DialogSet.DialogResponse keyToRemove = null;
                    foreach (var key in boonOptionsMinor.rarities.Keys)
                    {
                        if (key.rewards.Any(reward =>
                                reward.type == DialogSet.DialogReward.RewardType.AstralGem))
                            keyToRemove = key;
                    }

                    if (keyToRemove != null)
                        boonOptionsMinor.RemoveKey(keyToRemove);
                }

                // Each using block scopes draws to the card-and-artifact reward randomness stream.
                using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
                {
                    // Two minor responses are drawn, making them the first two boon options.
                    boonOptions.AddRange(boonOptionsMinor.SelectRandom(null, 2));
                }


                boonOptionsMajor.ResetRarities();
                DialogSet.DialogResponse majorBoon;

                using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
                {
                    majorBoon = boonOptionsMajor.SelectRandom();

                    // Keeps redrawing the major boon until none of its rewards fails
                    // CanPairWithTypeInBoon against any reward already in the two minor options.
                    while (majorBoon.rewards.Any(reward =>
                               boonOptions.Any(inSetOption =>
                                   inSetOption.rewards.Any(inSetReward =>
                                       !DialogSet.DialogReward.CanPairWithTypeInBoon(inSetReward.type, reward.type)))))
                    {
                        majorBoon = boonOptionsMajor.SelectRandom();
                    }
                }


                // A new list is built so that appending the drawback does not alter the rewards
                // list of the pooled major response.
                DialogSet.DialogResponse majorBoon_Drawback = new DialogSet.DialogResponse()
                {
                    _responseLocKey = majorBoon._responseLocKey,
                    rewards = new List<DialogSet.DialogReward>(majorBoon.rewards)
                };

                boonOptionsMajor_Drawbacks.ResetRarities();
                DialogSet.DialogReward dialogOption;

                using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
                {
                    dialogOption = boonOptionsMajor_Drawbacks.SelectRandom();

                    // Here each major reward is passed first and the candidate drawback second:
                    // the reverse order of the major-boon check.
                    while (majorBoon_Drawback.rewards.Any(reward =>
                               !DialogSet.DialogReward.CanPairWithTypeInBoon(reward.type, dialogOption.type)))
                    {
                        dialogOption = boonOptionsMajor_Drawbacks.SelectRandom();
                    }
                }



                majorBoon_Drawback.rewards.Add(dialogOption);
                // Result on this path: three options, being two minor boons plus the major boon's
                // rewards with one drawback reward added.
                boonOptions.Add(majorBoon_Drawback);

            }

            boonEvent.dialogSet.responseOptions = boonOptions;

            // The flag is cleared on every call. A later call takes the base path unless
            // RunSummary reports a boss fight.
            metaData.foughtBossLastGame = false;
            SaveUtility.metaProgressionData = metaData;
            SaveUtility.SaveMetaprogressionData();

            return dialog;
        }

        #endregion

        #region Intro dialog lines

        public SpecialDialogData GetFirstStartDialog(PlayerClass.PlayerClassType playerType)
        {
            SpecialDialogData data;
            // Persist maps to introDialog, Glass to introDialog_Alad and Burn to introDialog_Tark.
            // Any other class logs a warning and uses introDialog.
            switch (playerType)
            {
                case PlayerClass.PlayerClassType.Persist:
                    data = dialogDataset.introDialog;
                    break;
                case PlayerClass.PlayerClassType.Glass:
                    data = dialogDataset.introDialog_Alad;
                    break;
                case PlayerClass.PlayerClassType.Burn:
                    data = dialogDataset.introDialog_Tark;
                    break;
                default:
                    Debug.LogWarning($"Missing intro dialog mapping for player type {playerType}");
                    data = dialogDataset.introDialog;
                    break;
            }

            // A class mapped to an unassigned asset also falls back to introDialog, so a null is
            // returned only if introDialog itself is unassigned.
            if (data == null)
            {
                Debug.LogWarning($"Missing intro dialog asset for player type {playerType}; falling back to default intro dialog");
                return dialogDataset.introDialog;
            }

            return data;
        }

        #endregion

        #region Editor Overrides

        public void Editor_ForceLoadEncounter(EncounterData encounter)
        {
            // Runs with default arguments, so the forced load is counted, recorded and saved like
            // a normal map pick.
            StartCoroutine(LoadEncounter(encounter));
        }

        #endregion

        /// <summary>
        /// ResetRarities is called before every draw, so each call starts from the pool's reset
        /// state instead of whatever earlier draws left behind.
        /// </summary>
        private static SpecialDialogData SelectWeightedSpecialDialog(WeightedRandom<SpecialDialogData> weightedDialogData)
        {
            weightedDialogData.ResetRarities();
            return weightedDialogData.SelectRandom();
        }

    }
}
