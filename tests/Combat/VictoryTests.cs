// Winning a combat in a running game: the player strikes down both wisps with cards from the hand, the reward
// browser offers cards and the player picks one, and the run goes back to the map with the card in the deck and
// the run saved at the encounter's end, its next stops open. Then the branches it rests on: a skipped reward
// keeps the deck and pays a dust; the first act's boss offers rares, heals the player (the run counts it as
// healed) and saves the run into act 2 with its map open.
using System.Collections.Generic;
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Encounters.Dialog;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Map;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.Combat
{
    [Collection(EngineCollection.Name)]
    public class VictoryTests
    {
        // Adds the dataset card to the hand, places it within the enemy's region and clicks the enemy
        // when asked (the last enemy standing is struck without a prompt).
        static void PlayOn(CombatManager combat, string name, Enemy target)
        {
            SigilDefinition card = combat.AddCard(new SigilDefinition.SigilReference { internalName = name }.GetSigilDefinition(), CombatPileType.InHand).Result;
            List<Pose> poses = null;
            HashSet<Position> cells = null;
            card.CalculateValidPoses(CombatManager.mainBoard, ref poses, ref cells, false);
            Assert.True(combat.TryPlaceSigil(card, poses.First(p => card.currentShape.shape.Tiles.Keys.All(t => target.RegionShape().Tiles.ContainsKey(t.Transformed(p))))));
            Assert.True(GameHost.RunUntil(() => SelectionManager.Instance.selectionState == SelectionManager.SelectionState.enemyTargeting || target.IsDead()), "no prompt came up");
            if (!target.IsDead())
            {
                SelectionManager.Instance.OnClickDownEnemy(target);
            }
        }

        // Kills every enemy and runs frames until the reward browser shows its cards.
        static CardInRewardBrowser[] WinCombat(CombatManager combat, string card = "Persist_Doom")
        {
            foreach (Enemy enemy in Enemy.GetEnemies().ToList())
            {
                PlayOn(combat, card, enemy);
                Assert.True(GameHost.RunUntil(() => enemy.IsDead() && (GameHost.IsIdle() || !combat.inCombat)), "the enemy did not die");
            }
            RewardBrowser browser = SelectionManager.Instance.GetRewardBrowser();
            Assert.True(GameHost.RunUntil(() => browser.BrowserOpen && Offered().Length > 0), "no card reward was offered");
            Assert.False(combat.inCombat);
            return Offered();
        }

        // The entries the browser has spawned for the offered cards.
        static CardInRewardBrowser[] Offered() => SelectionManager.Instance.GetRewardBrowser().GetComponentsInChildren<CardInRewardBrowser>().Where(c => c.originalSigil != null).ToArray();

        static void RunUntilMap()
        {
            Assert.True(GameHost.RunUntil(() =>
            {
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                return CombatManager.Instance.mapIsShowing && !SelectionManager.Instance.GetRewardBrowser().BrowserOpen;
            }), "the map did not come back");
        }

        static void Skip()
        {
            var skip = SelectionManager.Instance.GetRewardBrowser().transform.Find("skipButton").GetComponent<GenericButtonManager>();
            skip.OnSelectDown();
            skip.OnFullClick();
        }

        static List<string> Deck() => CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Select(c => c._internalName).ToList();

        [Fact]
        public void WinningACombatOffersCardsAndThePickedOneJoinsTheDeckAndTheSavedRunBackOnTheMap()
        {
            CombatManager combat = GameHost.StartCombat();
            List<string> deck = Deck();

            CardInRewardBrowser[] offered = WinCombat(combat);
            Assert.Equal(3, offered.Length);
            string picked = offered[0].originalSigil._internalName;
            offered[0].OnClickDown();
            RunUntilMap();

            Assert.Equal(deck.Append(picked).OrderBy(n => n), Deck().OrderBy(n => n));
            Assert.Contains(MapGenerator.Instance.mapNodes.Keys, n => n.node.IsAllowed());
            SaveUtility.RunData run = SaveUtility.GetCurrentRunData_UnsafeSyncronous();
            Assert.Equal(SaveUtility.RunData.RunSavePoint.EncounterEnd, run.runSavePoint);
            Assert.Equal(deck.Append(picked).OrderBy(n => n), run.cardSet.cards.Select(c => c._internalName).OrderBy(n => n));
        }

        [Fact]
        public void SkippingTheCardRewardKeepsTheDeckAndPaysADustOnceTheOrbWasSeen()
        {
            CombatManager combat = GameHost.StartCombat();
            SaveUtility.metaProgressionData.hasSeenOrb = true;
            List<string> deck = Deck();
            int dust = CardSetManager.Instance.CurrentDustCount;

            WinCombat(combat);
            Skip();
            RunUntilMap();

            Assert.Equal(deck, Deck());
            Assert.Equal(dust + 1, CardSetManager.Instance.CurrentDustCount);
            Assert.Equal(dust + 1, SaveUtility.GetCurrentRunData_UnsafeSyncronous().dustCount);
        }

        [Fact]
        public void BeatingTheFirstBossHealsThePlayerAndSavesTheRunIntoTheNextAct()
        {
            CombatManager combat = GameHost.StartCombat();
            WinCombat(combat);
            Skip();
            RunUntilMap();
            // The player stands on the stop before the boss (data/Encounters.json puts the golem there) and picks it.
            var boss = MapGenerator.Instance.mapNodes.First(n => n.Key.encounterType.type == EncounterType.Type.BossCombat);
            MapGenerator.Instance.OnSelectMapNode(boss.Key.node.previousNodes[0]);
            boss.Value.OnSelected();
            Assert.True(GameHost.RunUntil(() =>
            {
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                return combat.inCombat && combat.isBossfight && combat.GetPileCount(CombatPileType.InHand) > 0 && GameHost.IsIdle();
            }), "the boss fight did not start");
            CombatantState player = PlayerRepresentation.Instance.state;
            player.curHealth = 5;

            CardInRewardBrowser[] offered = WinCombat(combat, "Persist_Ruin");
            Assert.All(offered, o => Assert.Equal(SigilDefinition.Rarity.rarityType.Rare, o.originalSigil.rarity.rarityVal));
            offered[0].OnClickDown();
            Assert.True(GameHost.RunUntil(() =>
            {
                DialogOption option = Object.FindObjectOfType<DialogOption>();
                if (SelectionManager.Instance.GetRewardBrowser().SelectionInProgress())
                {
                    Skip();
                }
                else if (option != null)
                {
                    option.TriggerClick();
                }
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                return CombatManager.Instance.mapIsShowing && CardSetManager.Instance.cardRewardManager.currentAct.actDepth == 1;
            }), "the next act's map did not come up");

            Assert.Equal(player.maxHealth, player.curHealth);
            Assert.Equal(player.maxHealth - 5, SaveUtility.unsafe_cachedRunData.GetStatValue_Run(RunSummary.StatType.DamageHealed));
            Assert.Equal(1, SaveUtility.GetCurrentRunData_UnsafeSyncronous().currentAct.actDepth);
            Assert.Contains(MapGenerator.Instance.mapNodes.Keys, n => n.node.IsAllowed());
        }
    }
}
