// A player who won a combat and then died gains that combat's experience at game over, though the run's map was
// reloaded from the save when the combat scene started.
using RenreDor.Combat;
using RenreDor.Map;
using RenreDor.Shared;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.RunJobs
{
    [Collection(EngineCollection.Name)]
    public class MasteryExperienceTests
    {
        [Fact]
        public void APlayerWhoWonACombatAndThenDiedGainsThatCombatsExperience()
        {
            GameHost.StartCombat();
            int before = MasteryManager.GetSavedMasteryInfo(PlayerClass.PlayerClassType.Persist).currentExperience;
            RunPlay.WinFight();
            RunPlay.Pick(EncounterType.Type.Combat);
            Assert.True(RunPlay.UntilTurn(), "the second combat did not start");

            PlayerRepresentation.Instance.state.curHealth = 1;
            var endTurn = Object.FindObjectOfType<EndTurnButtonManager>().button;
            endTurn.OnSelectDown();
            endTurn.OnFullClick();
            Assert.True(GameHost.RunUntil(() => PlayerRepresentation.Instance.IsDead() && !SaveUtility.HasCurrentRun()), "the player did not die");

            Assert.Equal(before + 10, MasteryManager.GetSavedMasteryInfo(PlayerClass.PlayerClassType.Persist).currentExperience);
        }
    }
}
