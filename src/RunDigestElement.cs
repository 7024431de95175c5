/*
 * Fills one run-history row from a run summary and routes its buttons to the history manager, save
 * utility and run resumer. A null summary is handled: times and counts go blank, the deck and
 * stats buttons are deactivated and disabled, and the conclusion shows the dimmed localized error
 * text with the error icon. Initialize stores the summary, and the button handlers read that
 * stored value.
 */
using RenreDor.SceneManagement;
using RenreDor.Shared;
using static RenreDor.Shared.PlayerClass;
using I2.Loc;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RunDigestElement : MonoBehaviour { 
    [SerializeField] private Image characterIcon;
    [SerializeField] private TMP_Text runCountTmp;
    [SerializeField] private TMP_Text runConclusionTypeTmp;
    [SerializeField] private TMP_Text runTimerTmp;
    [SerializeField] private Sprite feldrynIcon;
    [SerializeField] private Sprite aladaraIcon;
    [SerializeField] private Sprite tarkThulIcon;
    [SerializeField] private Sprite errorIcon;
    [SerializeField] private GenericButtonManager deckButton; 
    [SerializeField] private GenericButtonManager statsButton;
    [SerializeField] private RunResumer runResumer;

    private RunSummary runSummary;

    private RunHistoryManager runHistoryManager;

    public void Initialize(RunSummary runSummary, RunHistoryManager manager)
    {
        this.runSummary = runSummary;
        this.runHistoryManager = manager;
        
        if(runSummary == null)
        {
            this.runTimerTmp.text = "";
            this.runCountTmp.text = "";
            this.deckButton.SetButtonActive(false);
            this.deckButton.SetButtonDisabled(true);
            this.statsButton.SetButtonActive(false);
            this.statsButton.SetButtonDisabled(true);
        }
        else
        {
            this.runTimerTmp.text = RunSummary.LocalizeGameplayStat(this.runSummary.runTime);
            this.runCountTmp.text = this.runSummary.runNumber.ToString();
        }
        
        SetRunConclusionTypeText(this.runSummary);
        UpdateCharacterIcon(this.runSummary);
    }

    private void UpdateTextColors(RunSummary runSummary)
    {
        if (runSummary == null)
        {
            // Dimmed to 40% alpha for the error state; a real summary resets it to opaque white.
            this.runConclusionTypeTmp.color = new Color(1, 1, 1, 0.4f);
            return;
        }
        
        this.runConclusionTypeTmp.color = new Color(1, 1, 1, 1);
    }

    private void SetRunConclusionTypeText(RunSummary summary)
    {
        
        string condition;
        string timeSinceRun;
        if (summary == null)
        {
            condition = ScriptLocalization.UI_RunSummary_GameEnd.Error;
            timeSinceRun = "";
        }
        else
        {
            condition = this.runSummary.GameEndConditionAsString();
            timeSinceRun = this.runSummary.TimeSinceRunString();
        }

        // An empty time-since string drops the second line entirely, so no trailing newline or
        // empty styled text is added.
        if (timeSinceRun == "")
        {
            this.runConclusionTypeTmp.text =  condition;
        }
        else
        {
            // The time since the run goes on a second line in grey at 65% size, using TextMeshPro
            // rich-text tags.
            this.runConclusionTypeTmp.text = condition + "\n" + "<color=#BBBBBB>" + "<size=65%>" + timeSinceRun + "</size>" + "</color>";
        }
        UpdateTextColors(summary);
    }

    public void UpdateCharacterIcon(RunSummary runSummary)
    {
        if (runSummary == null)
        {
            this.characterIcon.sprite = this.errorIcon;
            return;
        }
        
        // Only these three class types set a sprite; any other value leaves the previous icon in
        // place.
        switch (runSummary.playerClass.playerType)
        {
            case PlayerClassType.Persist:
                this.characterIcon.sprite = this.feldrynIcon;
                break;
            
            case PlayerClassType.Glass:
                this.characterIcon.sprite = this.aladaraIcon;
                break;
            
            case PlayerClassType.Burn:
                this.characterIcon.sprite = this.tarkThulIcon;
                break;
        }
    }

    public void ShowDeckBrowser()
    {
        // On any result other than Success, the deck button is switched off so this row stops
        // offering its deck.
        if (SaveUtility.TryLoadRunCardSet(new SaveUtility.RunHistorySummary {summary = this.runSummary}, out SaveUtility.RunHistoryCardSet runSet) == RunSummary.CardSetResult.Success)
        {
            var currentSet = runSet.runCardSet.cards;
            runHistoryManager.ShowDeckBrowser(currentSet);
        }
        else
        {
            deckButton.SetButtonActive(false);
            deckButton.SetButtonDisabled(true);
        }
    }

    public void ShowRunStatsScreen()
    {
        // The stored summary is passed as is, including null.
        this.runHistoryManager.ShowRunStatScreen(this.runSummary);
    }

    public void ResumeRun()
    {
        // Forget starts the resume task without awaiting it, so this handler returns immediately.
        this.runResumer.ResumeRunFromSummary(this.runSummary).Forget();
    }
}
