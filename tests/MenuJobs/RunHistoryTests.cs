// The run history opened from the menu: a past run's row with its stats screen, its deck and a new run from its deck.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Map;
using RenreDor.Menu;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// Builds one past run and then opens it from the run history, checking its stats, its deck and
    /// resuming from it.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class RunHistoryTests
    {
        // A run that reached its first combat, given up for a new one.
        static RunHistoryManager HistoryOfOnePastRun()
        {
            // The first run is started straight into combat. Back at the menu, a second run is
            // started, which gives up the first; a second return to the menu then opens the
            // history.
            GameHost.StartCombat();
            Menu.StartRun(Menu.BackToMenu().startRunButton);
            MainMenuManager menu = Menu.BackToMenu();
            Menu.Button(menu, "RunHistoryButton").OnFullClick();
            var history = Object.FindObjectOfType<RunHistoryManager>();
            // The active container confirms the history screen actually opened.
            Assert.True(Menu.Field<GameObject>(history, "container").activeSelf);
            return history;
        }

        [Fact]
        public void ARowShowsItsStatsAndDeckAndThePageArrowStaysOnTheLastPage()
        {
            RunHistoryManager history = HistoryOfOnePastRun();
            var page = Menu.Field<TMPro.TMP_Text>(history, "runDigestPageTmp");
            string firstPage = page.text;
            // With a single run there is only one page, so the page text must not change when
            // moving forward.
            Menu.Button(history, "PageForwardButton").OnFullClick();
            Assert.Equal(firstPage, page.text);
            RunDigestElement row = Assert.Single(Menu.Field<GameObject>(history, "runDigestContainer").GetComponentsInChildren<RunDigestElement>());

            Menu.Field<GenericButtonManager>(row, "statsButton").OnFullClick();
            var stats = Object.FindObjectOfType<RunStatsScreen>();
            // The stats screen counts as open when its animator's "Showing" flag is set and at
            // least one combat icon is listed.
            Assert.True(Menu.Field<Animator>(stats, "animator").GetBool("Showing"));
            Assert.NotEmpty(Menu.Field<GameObject>(stats, "iconContainer").GetComponentsInChildren<SingleCombatIcon>());

            Menu.Field<GenericButtonManager>(row, "deckButton").OnFullClick();
            // The deck button fills the history's card browser with the 10 cards of the past run.
            Assert.Equal(10, Menu.Field<CardBrowser.CardBrowserState>(Menu.Field<CardBrowser>(history, "cardBrowser"), "currentState").sigils.Count());
        }

        [Fact]
        public void ResumeStartsANewRunWithThePastRunsDeckLateInTheSecondAct()
        {
            RunHistoryManager history = HistoryOfOnePastRun();
            RunDigestElement row = Menu.Field<GameObject>(history, "runDigestContainer").GetComponentInChildren<RunDigestElement>();

            // Resume starts a new run, and the test waits on the same conditions StartRun uses.
            Menu.Button(row, "ResumeButton").OnFullClick();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");

            SaveUtility.RunData run = SaveUtility.GetCurrentRunData_UnsafeSyncronous();
            // The new run is expected at act depth 2 with the past run's 10 cards.
            Assert.Equal(2, run.currentAct.actDepth);
            Assert.Equal(10, run.cardSet.cards.Count);
        }
    }
}
