/*
 * Runs the run-history menu. It pages through saved run summaries six at a time, building one
 * digest element per run with dividers between them, and it lists player-wide totals and stats.
 * Start reads the highest run count from SaveUtility to fix the page count, then builds the first
 * page and the stats panel. Each digest element receives this manager, whose ShowDeckBrowser and
 * ShowRunStatScreen open the card browser or the stats screen and then nudge their layouts over
 * the next frames.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using I2.Loc;
using RenreDor.Cards;
using RenreDor.Sigils.Definitions;
using RenreDor.SceneManagement;

public class RunHistoryManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so the static SetShowing can reach the scene's manager; SetShowing does nothing
    /// while it is null.
    /// </summary>
    public static RunHistoryManager Instance;

    [SerializeField] private GameObject container;
    [SerializeField] private GameObject runDigestContainer;
    [SerializeField] private RunDigestElement runDigestElementPrefab;
    [SerializeField] private GameObject dividerPrefab;
    [SerializeField] private TMPro.TMP_Text runDigestPageTmp;
    [SerializeField] private SingleLineStat singleLineStatPrefab;
    [SerializeField] private GameObject playerStatRegion;
    [SerializeField] private CardBrowser cardBrowser;
    [SerializeField] private RunStatsScreen runStatsScreen;
    [SerializeField] private PileInfo cardBrowserPileInfo;
    [SerializeField] private ControllerUIInputManager.ControllerUILayout layout;
    private const int runsPerPage = 6;
    private int runHistoryPageCount = 1;
    private int currentPage = 1;
    private int totalRuns;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Skipped unless scene bootstrapping has finished. The page count is a ceiling division with
    /// at least one page: 13 runs give 12 / 6 + 1 = 3 pages, and 0 runs give 1 because -1 / 6
    /// truncates to 0.
    /// </summary>
    private void Start()
    {
        if (!SceneLoader.bootstrappingComplete)
        {
            return;
        }
        totalRuns = SaveUtility.GetHighestRunCount();
        runHistoryPageCount = (totalRuns - 1) / runsPerPage + 1;
        UpdateRunSummaryList();
        UpdatePlayerStats();
    }

    public void TryAdvancePageForward()
    {
        TryAdvancePage(true);
    }

    public void TryAdvancePageBackward()
    {
        TryAdvancePage(false);
    }

    /// <summary>
    /// Returns false and changes nothing at either end, so the page stays within 1 to
    /// runHistoryPageCount; only a real move rebuilds the list.
    /// </summary>
    public bool TryAdvancePage(bool forward = true)
    {
        if (!forward && currentPage <= 1)
        {
            return false;
        }

        if (forward && currentPage >= runHistoryPageCount)
        {
            return false;
        }

        currentPage += forward ? 1 : -1;

        UpdateRunSummaryList();

        return true;
    }

    private void UpdateRunSummaryList()
    {
        ClearRunSummaryList();
        GenerateRunSummaries();

        // If formatting the localized page label throws, for example on a missing or malformed
        // pattern, the bare page number is shown instead.
        try
        {
            runDigestPageTmp.text = string.Format(ScriptLocalization.UI_RunSummary.PageLabel, currentPage);
        }
        catch
        {
			runDigestPageTmp.text = currentPage.ToString();
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so old children still exist while the new ones
    /// are added.
    /// </summary>
    private void ClearRunSummaryList()
    {
        foreach (Transform child in runDigestContainer.transform)
        {
            Destroy(child.gameObject);
        }
    }

    private void GenerateRunSummaries()
    {
        int runsOnPage = runsPerPage;

        // The last page holds the remainder. With 13 runs, 13 % 6 = 1 run goes on page 3; with 12
        // runs the remainder is 0, so page 2 is a full 6.
        if (currentPage >= runHistoryPageCount)
        {
            runsOnPage = totalRuns % runsPerPage;
            runsOnPage = runsOnPage == 0 ? runsPerPage : runsOnPage;
        }

        // The offset skips all earlier pages, counting from the most recent run, so page 2 starts
        // at index 6.
        List<SaveUtility.RunHistorySummary> summaries = SaveUtility.GetRunSummarySliceFromMostRecent(runsOnPage, (currentPage - 1) * runsPerPage);

        foreach (SaveUtility.RunHistorySummary summary in summaries)
        {
            RunDigestElement element = Instantiate(runDigestElementPrefab, runDigestContainer.transform);
            element.Initialize(summary.summary, this);
            // A divider goes between summaries but not after the last one.
            if (summary != summaries.Last())
            {
                Instantiate(dividerPrefab, runDigestContainer.transform);
            }
        }
    }

    public static void SetShowing(bool show)
    {
        if (Instance != null)
        {
            if (show)
            {
                Instance.Show();
            }
            else
            {
                Instance.Hide();
            }
        }
    }

    private void UpdatePlayerStats()
    {
        ClearPlayerStats();
        GeneratePlayerStats();
    }

    private void ClearPlayerStats()
    {
        foreach (Transform child in playerStatRegion.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Adds five fixed totals and a blank spacer line. When a stats list exists, it then adds every
    /// tracked stat in sorted order.
    /// </summary>
    private void GeneratePlayerStats()
    {
        Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText(ScriptLocalization.UI_RunSummary_Stat.TotalRuns, SaveUtility.metaProgressionData.totalRunCount.ToString());
        Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText(ScriptLocalization.UI_RunSummary_Stat.PersistRuns, SaveUtility.metaProgressionData.totalRunCount_Feldryn.ToString());
        Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText(ScriptLocalization.UI_RunSummary_Stat.GlassRuns, SaveUtility.metaProgressionData.totalRunCount_Aladara.ToString());
        Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText(ScriptLocalization.UI_RunSummary_Stat.BurnRuns, SaveUtility.metaProgressionData.totalRunCount_TarkThul.ToString());
        Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText(ScriptLocalization.UI_RunSummary_Stat.Victories, SaveUtility.metaProgressionData.totalVictoryCount.ToString());
        Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText_Empty();

        if (SaveUtility.metaProgressionData.stats?.stats != null)
        {
            SaveUtility.metaProgressionData.stats.SortStats();
            foreach (RunSummary.IntegerGameplayStat stat in SaveUtility.metaProgressionData.stats.stats)
            {
                Instantiate(singleLineStatPrefab, playerStatRegion.transform).SetText(RunSummary.LocalizeStatType(stat.type), stat.value.ToString());
            }
        }
    }

    /// <summary>
    /// Show pushes this screen's controller layout and Hide pops the top one. The calls need to
    /// pair up, with no other layout pushed in between.
    /// </summary>
    public void Show()
    {
        ControllerUIInputManager.Instance.AddUILayout(layout);
        container.SetActive(true);
    }

    public void Hide()
    {
        ControllerUIInputManager.Instance.ClearTopLayout();
        container.SetActive(false);
    }

    /// <summary>
    /// The card list is view-only, with its title and caption overridden. The pile label's layout
    /// refresh then runs twice, on a coroutine owned by this manager.
    /// </summary>
    public void ShowDeckBrowser(IEnumerable<SigilDefinition> cards)
    {
        cardBrowser.OpenBrowser();
        cardBrowser.SetBrowserState(new CardBrowser.CardBrowserState
        {
            sigils = cards,
            viewOnly = true,
            overrideStringTitle = ScriptLocalization.UI_RunSummary_CardViewer.Title,
            overrideStringCaption = ScriptLocalization.UI_RunSummary_CardViewer.Caption
        });

        cardBrowserPileInfo.OnTextChange(this, null, null, null, 1);
    }

    public void ShowRunStatScreen(RunSummary summary)
    {
        runStatsScreen.Show();
        runStatsScreen.SetRunSummary(summary);
        StartCoroutine(OnShowStatScreen_Coroutine());
    }

    /// <summary>
    /// Runs the stat screen's flicker twice in sequence, each pass waiting for the previous one to
    /// finish.
    /// </summary>
    public IEnumerator OnShowStatScreen_Coroutine()
    {
        yield return StartCoroutine(runStatsScreen.FlickerVerticalLayoutGroup());
        yield return StartCoroutine(runStatsScreen.FlickerVerticalLayoutGroup());
    }

}
