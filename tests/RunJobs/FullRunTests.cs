// A whole run from the game's start: every act's nodes played up to its boss (fights shortened by the console
// command "Add Card To Hand", an instant kill), the first three bosses beaten into the next act, the soul chain
// broken by a player whose three characters have given their souls, the final act's boss fight started from its
// event and won, and the true victory leading to the game over screen, its mastery level-up's unlock popup closed,
// and on to the menu with the credits. A player who has not given their soul gives it to the chain instead, and the
// run ends there in victory.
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

        // A new run played from the start through the bosses of the first acts, up to the map of the act after the last.
        static void PlayThroughActs(MainMenuManager menu, int acts)
        {
            menu.startRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");
            for (int act = 0; act < acts; act++)
            {
                RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.BossCombat).OnSelected();
                int next = act + 1;
                RunPlay.Resolve(() => Act() == next && RunPlay.OnMap());
                Assert.Equal(next, SaveUtility.GetCurrentRunData_UnsafeSyncronous().currentAct.actDepth);
            }
        }

        // Metaprogression as a player past the tutorial has it, saved before the run starts.
        static MainMenuManager Meta(bool soulsGiven)
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            SaveUtility.MetaProgressionData meta = SaveUtility.metaProgressionData;
            meta.hasCompletedTutorial = true;
            meta.HasGivenSoulFeld = meta.HasGivenSoulAlara = meta.HasGivenSoulTark = soulsGiven;
            SaveUtility.SaveMetaprogressionData();
            return menu;
        }

        // Closes each mastery level's unlock popup in turn, as the player does, until the game over screen's menu
        // button can be pressed.
        static void CloseUnlockPopups(GenericButtonManager menuButton)
        {
            Transform popup = Object.FindObjectOfType<GameOverUI>().transform.Find("UnlockPopup/parent");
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
        }

        [Fact]
        public void ARunGoesThroughTheActBossesAndTheBrokenSoulChainToTheFinalActAndTheTrueVictory()
        {
            PlayThroughActs(Meta(soulsGiven: true), 2);
            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.BossCombat).OnSelected();
            RunPlay.Resolve(() => Act() == 3 && RunPlay.OnMap());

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
            CloseUnlockPopups(menuButton);
            Assert.True(MasteryManager.GetSavedMasteryInfo(RenreDor.Shared.PlayerClass.PlayerClassType.Persist).masteryLevel >= 1);

            menuButton.Selected.Invoke();
            Assert.True(RunPlay.Advance(() => GameHost.InScene("MainMenuScene") && Object.FindObjectOfType<MainMenuManager>() != null), "the menu did not come back");
            Assert.True(RunPlay.Advance(() => Object.FindObjectOfType<MainMenuManager>().transform.Find("Credits").gameObject.activeSelf), "the credits did not show");
        }

        [Fact]
        public void APlayerWhoHasNotGivenTheirSoulGivesItToTheChainAndTheRunEndsInVictory()
        {
            PlayThroughActs(Meta(soulsGiven: false), 2);
            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.BossCombat).OnSelected();
            var gameOver = Object.FindObjectOfType<GameOverUI>();
            RunPlay.Resolve(() => gameOver.transform.Find("UnlockPopup/parent").gameObject.activeSelf);
            CloseUnlockPopups(gameOver.transform.Find("continueButton").GetComponent<GenericButtonManager>());

            Assert.True(SaveUtility.metaProgressionData.HasGivenSoulFeld);
            Assert.False(SaveUtility.metaProgressionData.HasGivenSoulAlara);
            Assert.Equal(SaveUtility.RunData.RunConclusion.Win, RunSummary.MostRecentRun().gameEndCondition);
            Assert.Equal(2, RunSummary.MostRecentRun().currentAct.actDepth);
        }
    }
}
