/*
 * Runs the end-of-run screen. On death or victory it fills in the run text, starts the fade-in
 * animation, grants and saves mastery experience for the run, then animates the experience meter
 * level by level before the continue and deck buttons appear. The mastery status read before
 * experience is granted and the one read after are the two ends the meter moves between.
 * StartUnlockMeterRecursive raises the old status one level at a time and shows each unlock until
 * the levels match. The menu button tries character unlocks, waits for any full-screen popup to
 * close and then loads the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.SceneManagement;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using System;

public class GameOverUI : MonoBehaviour
{
    [SerializeField] Animator animator;

    [SerializeField] TriangleMeter unlockMeter;
    [SerializeField] UnlockPopup unlockPopup;

    [SerializeField] TMP_Text masteryLevelText;
    [SerializeField] TMP_Text speedrunTimerText;

    [SerializeField] TMP_Text gameOverTypeText;
    [SerializeField] TMP_Text gameOverDescriptionText;
    [SerializeField] TMP_Text ascensionLevelText;
    
    [SerializeField] GenericButtonManager continueButton;
    [SerializeField] GenericButtonManager deckBrowserButton;
    [SerializeField] GameObject notInDemoWarning;
    [SerializeField] GameObject buttonZone;

    // Layouts
    [SerializeField] ControllerUIInputManager.ControllerUILayout layout;
    
    /// <summary>
    /// newMasteryStatus is the saved result; oldMasteryStatus is changed during the animation to
    /// track the level currently drawn.
    /// </summary>
    MasterySaveData.MasteryStatus oldMasteryStatus, newMasteryStatus;

    RunSummary mostRecentRun;
    //In cases where multiple classes end a run on the same frame, only one of them should respond to clicking the menu button, which this bool manages.
    bool clickProcessed = false;

    /// <summary>
    /// Death uses the delayed "Show" animation; victory passes false and uses "ShowSkipDelay".
    /// </summary>
    public void OnPlayerDeath()
    {
        PrepareToShow(true);
    }

    public void OnPlayerVictory()
    {
        PrepareToShow(false);
    }

    void PrepareToShow(bool delay = true)
    {
        // Both buttons stay hidden and disabled until StartUnlockMeter has finished.
        continueButton.SetButtonDisabled(true);
        continueButton.SetButtonActive(false);

        deckBrowserButton.SetButtonDisabled(true);
        deckBrowserButton.SetButtonActive(false);

        mostRecentRun = RunSummary.MostRecentRun();

        SetGameOverText(mostRecentRun);
        StartShowSequence(delay);

        ControllerUIInputManager.Instance.AddUILayout(layout, true);
        AchievementChecks();
    }

    void SetGameOverText(RunSummary runSummary)
    {
        speedrunTimerText.text = RunSummary.LocalizeGameplayStat(runSummary.runTime);

        // Level 0 hides the line entirely.
        if(runSummary.ascensionLevel.value >= 1)
        {
            ascensionLevelText.gameObject.SetActive(true);
            // If string.Format throws on the localized format string, a hardcoded fallback label
            // is used.
            try
            {
                ascensionLevelText.text = string.Format(I2.Loc.ScriptLocalization.UI_GameOver.AscensionLevel, RunSummary.LocalizeGameplayStat(runSummary.ascensionLevel));
            }
            catch
            {
                ascensionLevelText.text = "[Eclipse Level " + RunSummary.LocalizeGameplayStat(runSummary.ascensionLevel);
            }
        }
        else
        {
            ascensionLevelText.gameObject.SetActive(false);
        }

        switch(runSummary.gameEndCondition)
        {
            case SaveUtility.RunData.RunConclusion.Win:
                // The heading switches at depth 3 or more, while the body matches exact depths.
                // Example: actDepth 2 gives the normal victory heading with Body_Act3, and depth 0
                // gives Body_Act1.
                if(runSummary.currentAct.actDepth < 3)
                {
                    gameOverTypeText.text = I2.Loc.ScriptLocalization.UI_GameOver_VictoryMessage.Heading;
                }
                else
                {
                    gameOverTypeText.text = I2.Loc.ScriptLocalization.UI_GameOver_VictoryMessage.Heading_RealWin;
                }
                
                switch(runSummary.currentAct.actDepth)
                {
                    case 3:
                        gameOverDescriptionText.text = I2.Loc.ScriptLocalization.UI_GameOver_VictoryMessage.Body_RealWin;;
                        break;
                    case 2:
                        gameOverDescriptionText.text = I2.Loc.ScriptLocalization.UI_GameOver_VictoryMessage.Body_Act3;;
                        break;
                    case 1:
                        gameOverDescriptionText.text = I2.Loc.ScriptLocalization.UI_GameOver_VictoryMessage.Body_Act2;;
                        break;
                    default:
                        gameOverDescriptionText.text = I2.Loc.ScriptLocalization.UI_GameOver_VictoryMessage.Body_Act1;;
                        break;
                }
                break;
            // Loss, abandoned and any other conclusion all share the defeat text.
            case SaveUtility.RunData.RunConclusion.Loss:
            case SaveUtility.RunData.RunConclusion.Abandoned:
            default:
                gameOverTypeText.text = I2.Loc.ScriptLocalization.UI_GameOver_DefeatMessage.Heading;
                gameOverDescriptionText.text = I2.Loc.ScriptLocalization.UI_GameOver_DefeatMessage.Body;
                break;
        }
    }

    public void StartShowSequence(bool delay = true)
    {
        if(delay)
        {
            animator.SetBool("Show", true);
        }
        else
        {
            animator.SetBool("ShowSkipDelay", true);
        }
        
        // Check mastery levels and stuff
        oldMasteryStatus = MasteryManager.GetSavedMasteryInfo(SaveUtility.currentPlayerClass.playerType);
        UpdateMasteryLevelText(oldMasteryStatus.masteryLevel);

        // Give experience based on your last play session and start the meter sequence
        MasteryManager.GainExperience(SaveUtility.currentPlayerClass.playerType,
            CombatManager.Instance.CalculateExperienceGainedMostRecentRun());
        newMasteryStatus = MasteryManager.GetSavedMasteryInfo(SaveUtility.currentPlayerClass.playerType);
        SetUnlockMeterStateInstant(oldMasteryStatus);

        // Saves the gained experience at once, without waiting for the meter animation.
        SaveUtility.SaveMetaprogressionData();
    }

    public void UpdateMasteryLevelText(int masteryLevel)
    {
        try
        {
            // The format string gets the current level as {0} and the maximum level as {1}; a
            // format failure shows a plain error text.
            masteryLevelText.text = string.Format(I2.Loc.ScriptLocalization.UI_GameOver.MasteryLevel, masteryLevel, MasteryManager.MaximumMasteryLevel());
        }
        catch
        {
            masteryLevelText.text = "loc error";
        }
    }

    /// <summary>
    /// Rebuilds the meter for this level's required experience and triangle count, filled to the
    /// status's current experience.
    /// </summary>
    public void SetUnlockMeterStateInstant(MasterySaveData.MasteryStatus masteryStatus)
    {
        MasteryManager.ExperiencePerLevel xpStats = MasteryManager.RequiredXPForNextLevel(masteryStatus);
        unlockMeter.Initialize(xpStats.requiredExperience, masteryStatus.currentExperience, xpStats.triangleSegments);
        notInDemoWarning.SetActive(false);
    }

    public void AchievementChecks()
    {
    }

    public void updateDemoWarning()
    {
    }

    // Animation "events"
    public void OnAfterFadedIn()
    {
        // Once the fade-in has finished, the meter is redrawn at the pre-run status and the
        // animation starts.
        SetUnlockMeterStateInstant(oldMasteryStatus);
        StartUnlockMeter().Forget();
    }

    /// <summary>
    /// Grants 1000 more experience, rereads the saved status, then animates from the current old
    /// status to it.
    /// </summary>
    public void BonusXPButton()
    {
        MasteryManager.GainExperience(SaveUtility.currentPlayerClass.playerType, 1000);
        newMasteryStatus = MasteryManager.GetSavedMasteryInfo(SaveUtility.currentPlayerClass.playerType);
        StartUnlockMeter().Forget();
    }

    /// <summary>
    /// The buttons are enabled only after every level-up step and unlock popup has finished.
    /// </summary>
    public async UniTask StartUnlockMeter()
    {
        await StartUnlockMeterRecursive();
        continueButton.SetButtonDisabled(false);
        continueButton.SetButtonActive(true);

        deckBrowserButton.SetButtonDisabled(false);
        deckBrowserButton.SetButtonActive(true);
    }

    /// <summary>
    /// Example: old is level 2 with 40 xp, new is level 4 with 10 xp. The meter fills to its max,
    /// pauses 300 ms and old becomes level 3 at 0 xp, then that unlock is shown. The next call does
    /// the same for level 4, and the last call sees equal levels and animates to 10 xp.
    /// </summary>
    public async UniTask StartUnlockMeterRecursive()
    {
        // Animate change in xp and mastery level based on the data stored in this class
        // Then call this recursively so that if the target was above the max, we keep going
        if(newMasteryStatus.masteryLevel == oldMasteryStatus.masteryLevel)
        {
            await unlockMeter.SetTargetValueAsync(newMasteryStatus.currentExperience);
        }
        else
        {
            // Extend the max value to allow AT LEAST current xp + however much the new mastery will give us
            // If current xp is 0, this means the reported mastery level will stay the same, so add 1 to it
            // We only want to do this for the FIRST level, so set target level after
            await unlockMeter.SetMaxValueAsync(
                oldMasteryStatus.currentExperience + MasteryManager.ExperienceDifference(newMasteryStatus, oldMasteryStatus));

            await UniTask.Delay(300);

            // The unlock lookup below uses this raised status, so each level's unlock is shown
            // once as the meter passes it.
            oldMasteryStatus = new()
            {
                masteryLevel = oldMasteryStatus.masteryLevel + 1,
                currentExperience = 0,
                character = oldMasteryStatus.character,
            };

            SetUnlockMeterStateInstant(oldMasteryStatus);
            UpdateMasteryLevelText(oldMasteryStatus.masteryLevel);

            // Retrieve what we unlocked earlier
            MasteryDefinition.UnlockLevel unlock = MasteryManager.Instance.UnlockForMasteryStatus(oldMasteryStatus);
            // Waits for the unlock popup to finish before animating the next level.
            await unlockPopup.Show_Async(unlock.contentsToUnlock, oldMasteryStatus.masteryLevel);

            // Do this recursively, so that further level-ups keep animating the meter
            await StartUnlockMeterRecursive();
        }
    }

    public void OnMenuButtonClicked()
    {
        // Only the first click starts the task; later clicks are ignored.
        if(!clickProcessed)
        {
            MenuButtonClickedTask().Forget();        
            clickProcessed = true;
        }
    }

    public async UniTask MenuButtonClickedTask()
    {
        // The burn unlock is tried only when the main archetype is Glass; the persist unlock is
        // tried for every run.
        if(SaveUtility.currentPlayerClass.GetMainArchetype() == SigilArchetype.Glass)
        {
            CombatManager.Instance.TryUnlockBurnCharacter();
        }
        CombatManager.Instance.TryUnlockPeristCharacter();

        buttonZone.SetActive(false);

        // Waits while any full-screen popup is open before leaving the scene, with the button zone
        // hidden meanwhile.
        await UniTask.WaitWhile(() => FullScreenPopupManager.Instance.IsShowing());
        buttonZone.SetActive(true);
        SceneLoader.Instance.LoadMainMenuSceneWithTransition();
    }
}
