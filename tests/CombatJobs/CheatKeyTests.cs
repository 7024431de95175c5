// The cheat keys: the keyboard's K held in combat turns a hit into a killing one once cheats are on
// (the console's SetCheatMode); with cheats off the held key changes nothing.
using System.Linq;
using QFSW.QC;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using Tests.Combat;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class CheatKeyTests
    {
        [Fact]
        public void HoldingKWithCheatsOnMakesAStrikeKill()
        {
            CombatManager combat = GameHost.StartCombat();
            int health = Enemy.GetEnemies().Sum(e => e.state.curHealth);
            int count = Enemy.GetEnemies().Count;
            Input.SetKey(KeyCode.K, true);
            try
            {
                HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike"));
                Assert.InRange(Enemy.GetEnemies().Sum(e => e.state.curHealth), health - 10, health - 1);
                Assert.Equal(count, Enemy.GetEnemies().Count);

                QuantumConsoleProcessor.InvokeCommand("SetCheatMode true");
                HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike"));
                // The struck enemy had far more health left than a strike takes: the held key made the hit kill.
                Assert.True(Enemy.GetEnemies().Count < count);
            }
            finally
            {
                Input.SetKey(KeyCode.K, false);
                CombatManager.allowCheats = false;
            }
        }
    }
}
