// The turn in a running combat against two wisps: the player ends the turn with the end-turn button as a
// player presses it, the enemies carry out the intents they showed, and the next player turn deals a fresh
// hand. Then the branches the turn rests on: a shield in an enemy's region takes from that enemy's attack,
// and an attack that kills the player ends the run in the game-over screen and back to the menu.
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.EnemyEffects;
using RenreDor.Geometry;
using RenreDor.Menu;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using UnityEngine;
using Xunit;
using Status = RenreDor.Combat.StatusEffect.Status;

namespace Tests.Combat
{
    [Collection(EngineCollection.Name)]
    public class TurnTests
    {
        static void Press(GenericButtonManager button)
        {
            button.OnSelectDown();
            button.OnFullClick();
        }

        // Presses the end-turn button and runs the enemy turn through to the player's next turn, closing the help
        // popups it opens.
        static void EndTurn()
        {
            int turns = CombatManager.combatStats.turnsCompleted.encounterValue;
            Press(Object.FindObjectOfType<EndTurnButtonManager>().button);
            Assert.True(GameHost.RunUntil(() =>
            {
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                return CombatManager.combatStats.turnsCompleted.encounterValue > turns && GameHost.IsIdle();
            }), "the next turn did not start");
        }

        // The damage an enemy's shown intent will deal, hit by hit.
        static int[] Intent(Enemy enemy)
        {
            return enemy.GetMoves().OfType<EnemyAttackEffect>().SelectMany(a => Enumerable.Repeat(a.attackDamage, a.attackCount)).ToArray();
        }

        [Fact]
        public void EndingTheTurnLetsTheEnemiesAttackAsTheyShowedAndDealsAFreshHand()
        {
            CombatManager combat = GameHost.StartCombat();
            CombatantState player = PlayerRepresentation.Instance.state;
            int health = player.curHealth;
            int damage = Enemy.GetEnemies().Sum(e => Intent(e).Sum());
            var hand = combat.combatPiles[CombatPileType.InHand].ToList();
            var drawPile = combat.combatPiles[CombatPileType.DrawPile].ToList();
            Assert.True(damage > 0);

            EndTurn();

            Assert.Equal(health - damage, player.curHealth);
            Assert.Equal(hand.OrderBy(c => c.GetHashCode()), combat.combatPiles[CombatPileType.DiscardPile].OrderBy(c => c.GetHashCode()));
            Assert.Equal(5, combat.GetPileCount(CombatPileType.InHand));
            Assert.All(combat.combatPiles[CombatPileType.InHand], c => Assert.Contains(c, drawPile));
            Assert.Equal(drawPile.Count - 5, combat.GetPileCount(CombatPileType.DrawPile));
        }

        [Fact]
        public void AShieldInAnEnemysRegionTakesItsStacksFromEachOfThatEnemysHits()
        {
            CombatManager combat = GameHost.StartCombat();
            CombatantState player = PlayerRepresentation.Instance.state;
            Enemy shielded = Enemy.GetEnemies()[0], other = Enemy.GetEnemies()[1];
            SigilDefinition guard = combat.AddCard(new SigilDefinition.SigilReference { internalName = "Persist_Guard" }.GetSigilDefinition(), CombatPileType.InHand).Result;
            List<Pose> poses = null;
            HashSet<Position> cells = null;
            guard.CalculateValidPoses(CombatManager.mainBoard, ref poses, ref cells, false);
            Assert.True(combat.TryPlaceSigil(guard, poses.First(p => guard.currentShape.shape.Tiles.Keys.All(t => shielded.RegionShape().Tiles.ContainsKey(t.Transformed(p))))));
            Assert.True(GameHost.RunUntilIdle(), "the play did not finish");
            int shield = shielded.CountStacksOf(Status.ShieldApplied), health = player.curHealth;
            Assert.Equal(4, shield);

            int expected = Intent(shielded).Sum(hit => System.Math.Max(0, hit - shield)) + Intent(other).Sum();
            EndTurn();

            Assert.Equal(health - expected, player.curHealth);
        }

        [Fact]
        public void AnAttackThatKillsThePlayerEndsTheRunAsALossAndTheGameOverScreenLeadsToTheMenu()
        {
            GameHost.StartCombat();
            PlayerRepresentation.Instance.state.curHealth = 1;
            int runs = SaveUtility.metaProgressionData.totalRunCount;

            Press(Object.FindObjectOfType<EndTurnButtonManager>().button);
            var menuButton = Object.FindObjectOfType<GameOverUI>().transform.Find("continueButton").GetComponent<GenericButtonManager>();
            Assert.True(GameHost.RunUntil(() => PlayerRepresentation.Instance.IsDead() && !SaveUtility.HasCurrentRun()), "the run did not end");
            Assert.True(GameHost.RunUntil(() => !menuButton.GetDisabledState()), "the game-over screen did not come up");

            Assert.Equal(runs + 1, SaveUtility.metaProgressionData.totalRunCount);
            Assert.Equal(SaveUtility.RunData.RunConclusion.Loss, RunSummary.MostRecentRun().gameEndCondition);

            Press(menuButton);
            Assert.True(GameHost.RunUntil(() =>
            {
                if (FullScreenPopupManager.Instance != null && FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                return GameHost.InScene("MainMenuScene") && Object.FindObjectOfType<MainMenuManager>() != null;
            }), "the menu did not come back");
            Assert.Contains(new PlayerClass { playerType = PlayerClass.PlayerClassType.Glass }, SaveUtility.metaProgressionData.UnlockedClasses);
        }
    }
}
