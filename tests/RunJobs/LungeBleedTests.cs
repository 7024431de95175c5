// Lunge's status is one the combat ticks: the bleed it leaves on the struck enemy hurts it at the start of its turn
// and wears off by one.
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using Tests.Support;
using UnityEngine;
using Xunit;
using static RenreDor.Combat.StatusEffect;

namespace Tests.RunJobs
{
    [Collection(EngineCollection.Name)]
    public class LungeBleedTests
    {
        [Fact]
        public void TheBleedLungeLeavesHurtsTheEnemyAtItsTurnStart()
        {
            CombatManager combat = GameHost.StartCombat();
            Enemy struck = Enemy.GetEnemies()[0];
            RunPlay.PlayOn("Persist_Lunge", struck);
            Assert.True(GameHost.RunUntilIdle(), "the play did not finish");
            Assert.Equal(2, struck.CountStacksOf(Status.Bleed));
            int health = struck.state.curHealth, turns = CombatManager.combatStats.turnsCompleted.encounterValue;

            var endTurn = Object.FindObjectOfType<EndTurnButtonManager>().button;
            endTurn.OnSelectDown();
            endTurn.OnFullClick();
            Assert.True(RunPlay.Advance(() => CombatManager.combatStats.turnsCompleted.encounterValue > turns && GameHost.IsIdle(), skipRewards: false), "the enemy turn did not pass");

            Assert.Equal(health - 2, struck.state.curHealth);
            Assert.Equal(1, struck.CountStacksOf(Status.Bleed));
        }
    }
}
