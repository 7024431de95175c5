// A whole run from the game's start: every act's nodes played up to its boss (fights shortened by the console
// command "Add Card To Hand", an instant kill), the first three bosses beaten into the next act, the soul chain
// broken by a player whose three characters have given their souls, the final act's boss fight started from its
// event and won, and the true victory leading to the game over screen, its mastery level-up's unlock popup closed,
// and on to the menu with the credits.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using RenreDor.Map;
using RenreDor.Menu;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.RunJobs
{
    [Collection(EngineCollection.Name)]
    public class FullRunTests
    {
        static int Act() => CardSetManager.Instance.cardRewardManager.currentAct.actDepth;

        [Fact]
        public void ARunGoesThroughTheActBossesAndTheBrokenSoulChainToTheFinalActAndTheTrueVictory()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            SaveUtility.MetaProgressionData meta = SaveUtility.metaProgressionData;
            meta.hasCompletedTutorial = meta.HasGivenSoulFeld = meta.HasGivenSoulAlara = meta.HasGivenSoulTark = true;
            SaveUtility.SaveMetaprogressionData();
            menu.startRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");

            for (int act = 0; act < 3; act++)
            {
                RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.BossCombat).OnSelected();
                int next = act + 1;
                RunPlay.Resolve(() => Act() == next && RunPlay.OnMap());
                Assert.Equal(next, SaveUtility.GetCurrentRunData_UnsafeSyncronous().currentAct.actDepth);
            }

            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.BossCombat).OnSelected();
            var moons = Object.FindObjectOfType<BossMoonSelector>();
            Assert.True(RunPlay.Advance(() => moons.transform.Find("innerContainer").gameObject.activeSelf), "the moons were not offered");
            foreach (string side in new[] { "left", "right" })
            {
                moons.transform.Find("innerContainer/" + side + "SelectButtonContainer/selectButton").GetComponent<GenericButtonManager>().Selected.Invoke();
                CardInBrowser[] cards = null;
                Assert.True(RunPlay.Advance(() => (cards = Object.FindObjectsOfType<CardInBrowser>().Where(c => c.originalSigil != null && c.IsInteractable()).ToArray()).Length > 0, skipRewards: false), "no moon was offered");
                cards[0].OnClickDown();
                Assert.True(RunPlay.Advance(() => moons.transform.Find("innerContainer/" + side + "CancelButton").gameObject.activeSelf, skipRewards: false), "the moon was not taken");
            }
            moons.transform.Find("innerContainer/confirmButton").GetComponent<GenericButtonManager>().Selected.Invoke();
            Assert.True(RunPlay.UntilTurn(), "the final boss fight did not start");
            Assert.True(CombatManager.Instance.isBossfight);
            RunPlay.WinFight();

            // The victory dialog, then the victory screen's clip proceeds to the game over screen; the mastery level
            // the run's experience reaches shows its unlocks until the popup is closed.
            var gameOver = Object.FindObjectOfType<GameOverUI>();
            Transform popup = gameOver.transform.Find("UnlockPopup/parent");
            Assert.True(RunPlay.Advance(() => popup.gameObject.activeSelf), "the unlock popup did not show");
            Assert.True(MainMenuManager.showCreditsOnNextMenuLoad);
            Assert.Equal(SaveUtility.RunData.RunConclusion.Win, RunSummary.MostRecentRun().gameEndCondition);
            var menuButton = gameOver.transform.Find("continueButton").GetComponent<GenericButtonManager>();
            Assert.True(menuButton.GetDisabledState());
            // Each level reached shows its popup in turn; the player closes each.
            var close = popup.Find("closeButton").GetComponent<GenericButtonManager>();
            int closed = 0;
            Assert.True(RunPlay.Advance(() =>
            {
                if (popup.gameObject.activeSelf && close.gameObject.activeInHierarchy)
                {
                    close.Selected.Invoke();
                    closed++;
                }
                return closed > 0 && !popup.gameObject.activeSelf && !menuButton.GetDisabledState();
            }), "the game over screen did not finish");
            Assert.True(MasteryManager.GetSavedMasteryInfo(RenreDor.Shared.PlayerClass.PlayerClassType.Persist).masteryLevel >= 1);

            menuButton.Selected.Invoke();
            Assert.True(RunPlay.Advance(() => GameHost.InScene("MainMenuScene") && Object.FindObjectOfType<MainMenuManager>() != null), "the menu did not come back");
            Assert.True(RunPlay.Advance(() => Object.FindObjectOfType<MainMenuManager>().transform.Find("creditsObject").gameObject.activeSelf), "the credits did not show");
        }
    }
}
