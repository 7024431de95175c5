// What a player does again and again along a run, shared by the run-job tests: playing a card (put in the hand by
// the console command "Add Card To Hand", which shortens a fight) on each enemy, answering dialogs, closing help
// popups, skipping rewards and picking map nodes.
using System;
using System.Collections.Generic;
using System.Linq;
using QFSW.QC;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Encounters.Dialog;
using RenreDor.Geometry;
using RenreDor.Map;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.RunJobs
{
    public static class RunPlay
    {
        static readonly HashSet<DialogOption> answered = new HashSet<DialogOption>();

        // Places the card from the hand within the enemy's region and clicks the enemy when asked.
        public static void PlayOn(string name, Enemy target)
        {
            CombatManager combat = CombatManager.Instance;
            QuantumConsoleProcessor.InvokeCommand("Add Card To Hand " + name);
            Assert.True(Advance(() => combat.GetPileSigils(CombatPileType.InHand).Any(c => c._internalName == name) && GameHost.IsIdle(), skipRewards: false), "the card did not reach the hand");
            SigilDefinition card = combat.GetPileSigils(CombatPileType.InHand).Last(c => c._internalName == name);
            List<Pose> poses = null;
            HashSet<Position> cells = null;
            card.CalculateValidPoses(CombatManager.mainBoard, ref poses, ref cells, false);
            Assert.True(combat.TryPlaceSigil(card, poses.First(p => card.currentShape.shape.Tiles.Keys.All(t => target.RegionShape().Tiles.ContainsKey(t.Transformed(p))))));
            Assert.True(Advance(() => SelectionManager.Instance.selectionState == SelectionManager.SelectionState.enemyTargeting || target.IsDead() || GameHost.IsIdle(), skipRewards: false), "no prompt came up");
            if (SelectionManager.Instance.selectionState == SelectionManager.SelectionState.enemyTargeting)
            {
                SelectionManager.Instance.OnClickDownEnemy(target);
            }
        }

        // Strikes every enemy down until the combat is over (a boss with the card that can strike one down).
        public static void WinFight(string card = null)
        {
            card ??= CombatManager.Instance.isBossfight ? "Persist_Ruin" : "Persist_Doom";
            CombatManager combat = CombatManager.Instance;
            while (Enemy.GetEnemies().Any(e => !e.IsDead()) && combat.inCombat)
            {
                Enemy enemy = Enemy.GetEnemies().First(e => !e.IsDead());
                PlayOn(card, enemy);
                Assert.True(Advance(() => enemy.IsDead() && (GameHost.IsIdle() || !combat.inCombat), skipRewards: false), "the enemy did not die");
            }
        }

        // The reward browser's skip button, as the player presses it.
        public static void Skip()
        {
            var skip = SelectionManager.Instance.GetRewardBrowser().transform.Find("skipButton").GetComponent<GenericButtonManager>();
            skip.OnSelectDown();
            skip.OnFullClick();
        }

        /// <summary>Runs frames, closing help popups, answering each dialog with the option <paramref name="answer"/>
        /// picks (the first by default) and skipping card and item rewards, until <paramref name="until"/> holds.</summary>
        public static bool Advance(Func<bool> until, Func<DialogOption[], DialogOption> answer = null, bool skipRewards = true)
        {
            return GameHost.RunUntil(() =>
            {
                if (until())
                {
                    return true;
                }
                if (FullScreenPopupManager.Instance != null && FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                // A dialog step's options stay up after one was clicked, until the next step replaces them.
                DialogOption[] options = UnityEngine.Object.FindObjectsOfType<DialogOption>().Where(o => !answered.Contains(o)).ToArray();
                if (options.Length > 0 && (answer ?? (o => o[0]))(options) is DialogOption option)
                {
                    answered.UnionWith(options);
                    option.TriggerClick();
                }
                else if (skipRewards && SelectionManager.Instance != null && SelectionManager.Instance.GetRewardBrowser().SelectionInProgress())
                {
                    Skip();
                }
                return until();
            }, 6000);
        }

        // Back on the map with a node open to pick.
        public static bool OnMap() => CombatManager.Instance.mapIsShowing && MapManager.Instance.allowSelection && !SelectionManager.Instance.GetRewardBrowser().BrowserOpen;

        // The text of a dialog option as shown.
        public static string Text(DialogOption option) => option.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text;

        /// <summary>Answers with the first option whose text holds one of the words, in the order given, else the first.</summary>
        public static Func<DialogOption[], DialogOption> Prefer(params string[] words) =>
            options => words.Select(w => options.FirstOrDefault(o => Text(o).Contains(w))).FirstOrDefault(o => o != null) ?? options[0];

        /// <summary>Plays the node's encounter through until the map is back (or <paramref name="until"/> holds): fights
        /// won, rewards skipped, dialogs left (the chain broken, a fight taken up where there is no leaving).</summary>
        public static void Resolve(Func<bool> until = null)
        {
            until ??= OnMap;
            for (int fights = 0; fights < 10; fights++)
            {
                Assert.True(Advance(() => until() || InTurn(), Prefer("Leave", "Break")), "the encounter did not end");
                if (until())
                {
                    return;
                }
                WinFight();
            }
        }

        /// <summary>Walks the map from the current node to the first node that matches, playing each node on the way,
        /// and stands before it with the map open.</summary>
        public static SpawnedMapNode WalkTo(Func<LocatedNode, bool> target)
        {
            MapGenerator map = MapGenerator.Instance;
            for (int step = 0; step < 20; step++)
            {
                Assert.True(Advance(OnMap), "the map did not come back");
                var open = map.mapNodes.Where(n => n.Key.node.IsAllowed()).ToList();
                var found = open.FirstOrDefault(n => target(n.Key));
                if (found.Value != null)
                {
                    return found.Value;
                }
                var next = open.First(n => Leads(map, n.Key.node, target));
                next.Value.OnSelected();
                Resolve();
            }
            throw new Xunit.Sdk.XunitException("no node of the kind was reached");
        }

        static bool Leads(MapGenerator map, MapNode node, Func<LocatedNode, bool> target) =>
            target(map.MapNodeToLocatedNode(node)) || node.nextNodes.Any(n => Leads(map, n, target));

        /// <summary>Picks the first open map node of the type, as the player clicks it.</summary>
        public static void Pick(EncounterType.Type type)
        {
            Assert.True(Advance(OnMap), "the map did not come back");
            var node = MapGenerator.Instance.mapNodes.First(n => n.Key.node.IsAllowed() && n.Key.encounterType.type == type);
            node.Value.OnSelected();
        }

        // Runs frames until the combat waits on the player's first turn.
        public static bool UntilTurn() => Advance(InTurn);

        // The combat waits on the player's turn, its enemies placed and the hand drawn.
        static bool InTurn() => CombatManager.Instance.inCombat && CombatManager.Instance.GetPileCount(CombatPileType.InHand) > 0 && GameHost.IsIdle();
    }
}
