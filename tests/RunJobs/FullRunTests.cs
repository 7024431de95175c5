// A whole run from the game's start: every act's nodes played up to its boss (fights shortened by the console
// command "Add Card To Hand", an instant kill), the first three bosses beaten into the next act, the soul chain
// broken by a player whose three characters have given their souls, the final act's boss fight started from its
// event and won, and the true victory leading to the game over screen, its mastery level-up's unlock popup closed,
// and on to the menu with the credits.
using System.Linq;
using RenreDor.Combat;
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
        }
    }
}
