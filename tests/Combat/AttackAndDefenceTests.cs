// Attack and defence cards from data/Cards.json, played from the hand as the player plays them in a running
// combat against two wisps: the damage, shield and status a card gives, its targeting mode, and the on-hit
// status rules of AttackEffect.
using System.Collections.Generic;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using Xunit;
using Status = RenreDor.Combat.StatusEffect.Status;

namespace Tests.Combat
{
    /// <summary>
    /// Runs in the engine collection, so xUnit does not run these tests in parallel with the other
    /// tests in that collection, which share static state such as SelectionManager.Instance and
    /// CombatManager.mainBoard.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class AttackAndDefenceTests
    {
        // Adds the dataset card to the hand and places it where it first fits, or within the enemy's region.
        static SigilDefinition Place(CombatManager combat, string name, Enemy region = null)
        {
            // AddCard is waited on through Result; the definition it returns, not the one looked
            // up, is the one placed and returned.
            SigilDefinition card = combat.AddCard(new SigilDefinition.SigilReference { internalName = name }.GetSigilDefinition(), CombatPileType.InHand).Result;
            // This starting pose is kept when no region is given; with a region it is replaced
            // below.
            Pose pose = combat.boardManager.BestStartingPositionForSigil(card, true);
            if (region != null)
            {
                List<Pose> poses = null;
                HashSet<Position> cells = null;
                // Both collections start null and are filled by CalculateValidPoses; only poses is
                // read afterwards.
                card.CalculateValidPoses(CombatManager.mainBoard, ref poses, ref cells, false);
                // Picks the first pose that puts every tile of the card's current shape on a tile
                // of the enemy's region; First throws if no pose fits, which ends the test there.
                pose = poses.First(p => card.currentShape.shape.Tiles.Keys.All(t => region.RegionShape().Tiles.ContainsKey(t.Transformed(p))));
            }
            // A refused placement fails here rather than in a later assert.
            Assert.True(combat.TryPlaceSigil(card, pose));
            return card;
        }

        static void Prompted(SelectionManager.SelectionState prompt)
        {
            // Waits on the selection state, not for a fixed number of steps; the assert fails with
            // the message when RunUntil returns false.
            Assert.True(GameHost.RunUntil(() => SelectionManager.Instance.selectionState == prompt), "no prompt came up");
        }

        // Plays the card; one that asks for an enemy is placed in its region and the enemy is clicked.
        static SigilDefinition Play(CombatManager combat, string name, Enemy target = null)
        {
            SigilDefinition card = Place(combat, name, target);
            if (target != null)
            {
                // The click is made only once the enemy prompt is up, so it answers that prompt.
                Prompted(SelectionManager.SelectionState.enemyTargeting);
                SelectionManager.Instance.OnClickDownEnemy(target);
            }
            // Runs the engine until nothing is pending, so damage, status and piles are settled
            // when the caller asserts.
            Assert.True(GameHost.RunUntilIdle(), "the play did not finish");
            return card;
        }

        static int Health(Enemy enemy) => enemy.state.curHealth;

        [Fact]
        public void ACardPlayedOnTheBoardDamagesTheChosenEnemyShieldsAndAppliesItsStatus()
        {
            CombatManager combat = GameHost.StartCombat();
            // Index 1 is chosen so that the wisp at index 0 can show a single-target play strikes
            // only the enemy that was clicked.
            Enemy chosen = Enemy.GetEnemies()[1], other = Enemy.GetEnemies()[0];
            int health = Health(chosen), otherHealth = Health(other);

            SigilDefinition card = Play(combat, "Persist_Lunge", chosen);

            Assert.Equal(health - 4 - 6, Health(chosen)); // its attack rune, then its attack
            Assert.Equal(2, chosen.CountStacksOf(Status.Bleed));
            Assert.Equal(4, chosen.CountStacksOf(Status.ShieldApplied));
            // The untouched wisp shows that the damage, the Bleed and the shield all went to the
            // clicked enemy.
            Assert.Equal(otherHealth, Health(other));
            Assert.Equal(0, other.CountStacksOf(Status.Bleed) + other.CountStacksOf(Status.ShieldApplied));
            // A finished play sends the card to the discard pile.
            Assert.Contains(card, combat.combatPiles[CombatPileType.DiscardPile]);
        }

        [Fact]
        public void CancellingTheEnemyPromptTakesTheCardBackToHandUnplayed()
        {
            CombatManager combat = GameHost.StartCombat();
            // Summed over both wisps, so damage to either one would show after the cancel.
            int health = Enemy.GetEnemies().Sum(Health);

            // Placed with no target, so it lands at the best starting pose and its enemy prompt
            // stays open for the cancel.
            SigilDefinition card = Place(combat, "Persist_Lunge");
            Prompted(SelectionManager.SelectionState.enemyTargeting);
            SelectionManager.Instance.OnCancelButtonPressed();

            Assert.True(GameHost.RunUntilIdle(), "the play was not undone");
            // Cancelling undoes the whole play: the card is back in hand, nothing is left on the
            // board, and no damage or shield was dealt.
            Assert.Contains(card, combat.combatPiles[CombatPileType.InHand]);
            Assert.Empty(CombatManager.mainBoard.ToList());
            Assert.Equal(health, Enemy.GetEnemies().Sum(Health));
            Assert.Equal(0, Enemy.GetEnemies().Sum(e => e.CountStacksOf(Status.ShieldApplied)));
        }

        [Fact]
        public void EachTargetingModeStrikesItsEnemies()
        {
            CombatManager combat = GameHost.StartCombat();
            Enemy a = Enemy.GetEnemies()[0], b = Enemy.GetEnemies()[1];
            // Only a's health is read and b's results are measured from it too, so both wisps must
            // start with equal health.
            int full = Health(a);

            Play(combat, "Persist_Sweep");
            Assert.Equal((full - 3, full - 3), (Health(a), Health(b)));
            // Purge, aimed at b, takes 1 more from b only: full - 3 to full - 4.
            Play(combat, "Persist_Purge", b);
            Assert.Equal((full - 3, full - 4), (Health(a), Health(b)));
            // Cull, played with no target, takes 5 from b (full - 4 to full - 9), the wisp that at
            // that point has less health than a.
            Play(combat, "Persist_Cull");
            Assert.Equal((full - 3, full - 9), (Health(a), Health(b)));
            // Smite, also untargeted, takes 5 from a: full - 3 to full - 8.
            Play(combat, "Persist_Smite");
            Assert.Equal((full - 8, full - 9), (Health(a), Health(b)));
            Play(combat, "Persist_Scatter");
            // Which wisp Scatter's 4 damage falls on is not fixed by the test, so the two losses
            // since Smite are sorted and must be 0 and 4.
            Assert.Equal(new[] { 0, 4 }, new[] { full - 8 - Health(a), full - 9 - Health(b) }.OrderBy(d => d));
        }

        [Fact]
        public void OnHitStatusIsAppliedMultipliedAndRemovedAndTheExtraHitNeedsItsPile()
        {
            CombatManager combat = GameHost.StartCombat();
            Enemy target = Enemy.GetEnemies()[0], other = Enemy.GetEnemies()[1];
            int health = Health(target), otherHealth = Health(other);
            // The discard pile starts empty; the first Flurry below deals 3, and the second,
            // played after other cards have gone to discard, deals 8.
            Assert.Equal(0, combat.GetPileCount(CombatPileType.DiscardPile));

            Play(combat, "Persist_Flurry", target);
            // First Flurry: 3 damage and 1 Bleed.
            Assert.Equal((health - 3, 1), (Health(target), target.CountStacksOf(Status.Bleed)));
            Play(combat, "Persist_Fester", target);
            // Fester leaves health alone and raises Bleed from 1 to 6.
            Assert.Equal((health - 3, 6), (Health(target), target.CountStacksOf(Status.Bleed)));
            Play(combat, "Persist_Flurry", target);
            // Second Flurry: 8 damage (health - 3 to health - 11) and Bleed from 6 to 7.
            Assert.Equal((health - 11, 7), (Health(target), target.CountStacksOf(Status.Bleed)));
            Play(combat, "Persist_Purge", target);
            // Purge deals 1 and takes Bleed from 7 to 4.
            Assert.Equal((health - 12, 4), (Health(target), target.CountStacksOf(Status.Bleed)));
            // The other wisp keeps full health and has no Bleed, so every on-hit status stayed on
            // the clicked enemy.
            Assert.Equal((otherHealth, 0), (Health(other), other.CountStacksOf(Status.Bleed)));
        }

        [Fact]
        public void ShieldTurnsIntoDamageAndCardsHurtHealAndKill()
        {
            CombatManager combat = GameHost.StartCombat();
            // full is read from the other wisp, so both wisps must start equal; Lunge below leaves
            // the shielded one 10 down with 4 ShieldApplied, as the first test shows.
            Enemy shielded = Enemy.GetEnemies()[1], other = Enemy.GetEnemies()[0];
            CombatantState player = PlayerRepresentation.Instance.state;
            int full = Health(other);
            Play(combat, "Persist_Lunge", shielded);

            Play(combat, "Persist_Bash");
            // Bash, untargeted, takes the shielded wisp from full - 10 to full - 14, a loss of 4
            // that matches its 4 shield stacks, and leaves the other wisp whole.
            Assert.Equal((full, full - 14), (Health(other), Health(shielded)));
            Play(combat, "Persist_Pact");
            // Pact costs the player 4 health below maxHealth.
            Assert.Equal(player.maxHealth - 4, player.curHealth);
            Play(combat, "Persist_Mend");
            // Mend brings the player back to maxHealth after Pact's 4.
            Assert.Equal(player.maxHealth, player.curHealth);
            Play(combat, "Persist_Doom", other);
            // Doom kills the other wisp, while the shielded one, 14 down, stays alive.
            Assert.True(other.IsDead());
            Assert.False(shielded.IsDead());
        }

        [Fact]
        public void ABurningCardAndATargetedBurnLeaveAshWhereTheSigilsWere()
        {
            CombatManager combat = GameHost.StartCombat();
            Play(combat, "Burn_Ember");
            // mostRecentSigil is read right after each play to get the definition that play left
            // on the board.
            SigilDefinition ember = combat.mostRecentSigil;
            Play(combat, "Persist_Strike");
            SigilDefinition strike = combat.mostRecentSigil;
            // Strike is confirmed on the board before Scorch, so its absence at the end comes from
            // Scorch.
            Assert.True(CombatManager.mainBoard.ContainsObject(strike));

            // Scorch is only placed; its board prompt is answered by hand with Strike's entry from
            // the on-board list.
            Place(combat, "Burn_Scorch");
            Prompted(SelectionManager.SelectionState.sigilOnBoardTargeting);
            SelectionManager.Instance.OnSelectAction(combat.boardManager.AllOnBoardSigils().First(s => s.sigil == strike));
            Assert.True(GameHost.RunUntilIdle(), "the play did not finish");

            // Ember and Strike are both off the board, and two ash sigils stand on it instead.
            Assert.False(CombatManager.mainBoard.ContainsObject(ember));
            Assert.False(CombatManager.mainBoard.ContainsObject(strike));
            Assert.Equal(2, CombatManager.mainBoard.ToList().Count(s => s.IsAshSigil()));
        }
    }
}
