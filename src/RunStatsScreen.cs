/*
 * Fills in and shows the detail panel for one finished run. SetRunSummary hides the ascension and
 * artifact sections when their lists are empty and clears every container. It then adds encounter,
 * ascension and artifact icons, the run time line and the header texts. Show and Hide push and pop
 * a controller layout and set the animator's Showing flag, while FlickerVerticalLayoutGroup
 * toggles the layout group across frames so its sizes are rebuilt.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using RenreDor.Shared;
using TMPro;
using I2.Loc;

public class RunStatsScreen : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private GameObject container;
    [SerializeField] private GameObject iconContainer;
    [SerializeField] private GameObject statsContainer;
    [SerializeField] private SingleLineStat singleLineStatPrefab;
    [SerializeField] private SingleCombatIcon combatIconPrefab;
    [SerializeField] private VerticalLayoutGroup verticalLayoutGroup;
    [SerializeField] private TMP_Text runNumberTmp;
    [SerializeField] private TMP_Text gameEndTypeTmp;
    [SerializeField] private TMP_Text characterNameTmp;
    [SerializeField] private TMP_Text artifactLabel;
    [SerializeField] private TMP_Text ecliipseLabel;
    [SerializeField] private GameObject artifactContainer;
    [SerializeField] private GameObject eclipseContainer;
    [SerializeField] private ControllerUIInputManager.ControllerUILayout layout;
    private RunSummary runSummary;

    /// <summary>
    /// Containers are cleared before any populate step so icons from a previously shown run do not
    /// pile up. Destroy runs at the end of the frame, so old children linger until then.
    /// </summary>
    public void SetRunSummary(RunSummary summary)
    {
        runSummary = summary;

        UpdateContainerVisibility();
        ClearContainers();
        PopulateIcons();
        PopulateStats();
        PopulateText();
    }

    /// <summary>
    /// Each section and its label are shown only when the summary has at least one entry for that
    /// section.
    /// </summary>
    private void UpdateContainerVisibility()
    {
        if (runSummary.ascensionOptions.Count == 0)
        {
            eclipseContainer.SetActive(false);
            ecliipseLabel.gameObject.SetActive(false);
        }
        else
        {
            eclipseContainer.SetActive(true);
            ecliipseLabel.gameObject.SetActive(true);
        }

        if (runSummary.items.Count == 0)
        {
            artifactContainer.SetActive(false);
            artifactLabel.gameObject.SetActive(false);
        }
        else
        {
            artifactContainer.SetActive(true);
            artifactLabel.gameObject.SetActive(true);
        }
    }

    private void PopulateText()
    {
        gameEndTypeTmp.text = runSummary.GameEndConditionAsString();
        // A missing or malformed localized pattern makes Format throw. The fallback then shows the
        // number after a hash, such as #12.
        try
        {
            runNumberTmp.text = string.Format(ScriptLocalization.UI_RunSummary.RunNumberLabel, runSummary.runNumber);
        }
        catch
        {
            runNumberTmp.text = $"#{runSummary.runNumber}";
        }

        // Class types not listed here leave the previous name in place.
        switch (runSummary.playerClass.playerType)
        {
            case PlayerClass.PlayerClassType.Persist:
                characterNameTmp.text = ScriptLocalization.Characters_Persist.NameClean;
                break;
            case PlayerClass.PlayerClassType.Glass:
                characterNameTmp.text = ScriptLocalization.Characters_Glass.NameClean;
                break;
            case PlayerClass.PlayerClassType.Burn:
                characterNameTmp.text = ScriptLocalization.Characters_Fire.NameClean;
                break;
        }

        // The fallback builds the label from a different localized term, followed by a colon and
        // the level.
        try
        {
            ecliipseLabel.text = string.Format(ScriptLocalization.UI_GameOver.AscensionLevel, runSummary.ascensionLevel.value);
        }
        catch
        {
            ecliipseLabel.text = $"{ScriptLocalization.UI_AscensionSelect.AscensionLevel}: {runSummary.ascensionLevel.value}";
        }

        // An empty localized term falls back to the compendium's artifact label.
        string artifactsLabel = ScriptLocalization.UI_RunSummary.Artifacts;
        if (artifactsLabel == "")
        {
            artifactsLabel = ScriptLocalization.UI_Compendium_Mode.Artifact;
        }
        artifactLabel.text = artifactsLabel;

    }

    /// <summary>
    /// Icons are only ever added, so ClearContainers must run first, as SetRunSummary does.
    /// </summary>
    public void PopulateIcons()
    {
        SingleCombatIcon icon = null;
        // Empty and boss-combat encounters get no icon; every other encounter adds one to the icon
        // row.
        foreach (RunSummary.CompletedEncounter encounter in runSummary.encounterHistory)
        {
            switch (encounter.encounterType)
            {
                case RenreDor.Map.EncounterType.Type.Empty:
                case RenreDor.Map.EncounterType.Type.BossCombat:
                    break;
                default:
                    icon = Instantiate(combatIconPrefab, iconContainer.transform);
                    icon.SetCombatType(encounter.encounterType);
                    break;
            }
        }

        // Only the last encounter icon is tinted, to mark how the run ended. With no encounter
        // icons, or an outcome not listed here, nothing is tinted.
        if (icon != null)
        {
            switch (runSummary.gameEndCondition)
            {
                case SaveUtility.RunData.RunConclusion.Loss:
                    icon.SetColor(new Color(0.95f, 0.14f, 0.21f));
                    break;
                case SaveUtility.RunData.RunConclusion.Win:
                    icon.SetColor(new Color(0.12f, 0.83f, 0.33f));
                    break;
                case SaveUtility.RunData.RunConclusion.Abandoned:
                    icon.SetColor(new Color(0.5f, 0.5f, 0.5f));
                    break;
            }
        }

        // The icon variable is reused only after the tint has been applied, so ascension and
        // artifact icons are never tinted.
        foreach (RenreDor.Ascension.AscensionOption.AscensionKey ascensionKey in runSummary.ascensionOptions)
        {
            icon = Instantiate(combatIconPrefab, eclipseContainer.transform);
            icon.SetEclipseModifier(ascensionKey);
        }

        foreach (RenreDor.Items.ItemKey itemKey in runSummary.items)
        {
            icon = Instantiate(combatIconPrefab, artifactContainer.transform);
            icon.SetArtifact(itemKey);
        }


    }

    /// <summary>
    /// Adds a single line for the run time, scaled to half size on x and y.
    /// </summary>
    public void PopulateStats()
    {
        SingleLineStat stat = Instantiate(singleLineStatPrefab, statsContainer.transform);
        stat.SetText(ScriptLocalization.UI_Stats.RunTime, RunSummary.LocalizeGameplayStat(runSummary.runTime));
        stat.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);


        string seedLabel = ScriptLocalization.UI_RunSummary.RunSeed;
    }

    public void ClearContainers()
    {
        foreach (Transform child in iconContainer.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in artifactContainer.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in eclipseContainer.transform)
        {
            Destroy(child.gameObject);
        }

        foreach (Transform child in statsContainer.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Show and Hide must pair up, because Hide pops whatever controller layout is on top.
    /// </summary>
    public void Show()
    {
        ControllerUIInputManager.Instance.AddUILayout(layout);
        animator.SetBool("Showing", true);
    }

    public void Hide()
    {
        ControllerUIInputManager.Instance.ClearTopLayout();
        animator.SetBool("Showing", false);
    }

    public IEnumerator FlickerVerticalLayoutGroup()
    {
        //Yeah I know we really shouldn't be doing this but the content size flicker issue is actually really hard to solve
        verticalLayoutGroup.gameObject.SetActive(true);
        yield return null;
        verticalLayoutGroup.gameObject.SetActive(false);
        yield return null;
        verticalLayoutGroup.gameObject.SetActive(true);
    }
}
