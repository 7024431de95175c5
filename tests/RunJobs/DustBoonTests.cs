// The dust boon at a run's start (for a player who has seen the orb, so dust counts) pays the dust its reward states.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RenreDor.Combat;
using RenreDor.Encounters.Dialog;
using RenreDor.GameState;
using RenreDor.Map;
using Tests.Support;
using Xunit;

namespace Tests.RunJobs
{
    [Collection(EngineCollection.Name)]
    public class DustBoonTests
    {
        [Fact]
        public void TheDustBoonPaysTheDustItsRewardStates()
        {
            var menu = GameHost.StartToMainMenu();
            SaveUtility.metaProgressionData.hasCompletedTutorial = SaveUtility.metaProgressionData.hasSeenOrb = true;
            SaveUtility.SaveMetaprogressionData();
            menu.startRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");
            var boons = (List<DialogSet.DialogResponse>)typeof(EncounterSetManager).GetField("boonOptionsBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EncounterSetManager.Instance);
            int stated = boons.Single(b => b._responseLocKey == "Boon/Dust").rewards.Single().count;

            Assert.True(RunPlay.Advance(RunPlay.OnMap, RunPlay.Prefer("Gain dust")), "the map did not come up");

            Assert.Equal(stated, CardSetManager.Instance.CurrentDustCount);
        }
    }
}
