/*
 * Checks the run save round trip through the real menu. A run is started, and its deck, health and
 * items are changed. These are snapshotted as text and random states, then the run is saved, the
 * cached run data is cleared and the run is resumed with the menu's resume button. A second test
 * renames one card in the save file on disk and checks that the menu offers no resume and leaves
 * the file's text unchanged. StartRun and BackToMenu move between scenes for both tests. The
 * Describe helpers sort tiles and nodes, so snapshots compare by value rather than by object.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.GameState;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Menu;
using RenreDor.SceneManagement;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.Save
{
    [Collection(EngineCollection.Name)]
    public class SaveTests
    {
        [Fact]
        public void ASavedRunResumesFromTheMenuWithItsDeckMapItemsPlayerAndRandomStates()
        {
            StartRun();
            List<SigilDefinition> deck = CardSetManager.Instance.GetUnsafePlayerCardSet().cards;
            // Both edits go to the first card, so it is the one that differs from its dataset
            // entry.
            deck[0].ShieldRuneOnlyModification(1);
            deck[0].AddAttributeToDefault(new SpecialAttribute { type = SpecialAttribute.attributeType.Focus, stacks = 2 });
            // Seven damage moves curHealth away from its starting value, so the health check after
            // resume compares a changed value. Forget leaves the task running while the engine
            // ticks.
            PlayerRepresentation.Instance.ProcessDamage(7).Forget();
            ItemKey item = ItemDataManager.AllNonAcquiredItems()[0];
            ItemDataManager.AddItemByKey(item).Forget();
            // The item is added over frames, so the engine runs until it shows in the current
            // items before the snapshot.
            Assert.True(GameHost.RunUntil(() => ItemDataManager.GetCurrentItems().items.Contains(item)));
            List<string> cards = deck.Select(Describe).ToList();
            string map = Describe(MapGenerator.Instance.GetMapData());
            CombatantState player = PlayerRepresentation.Instance.state;
            (int health, int maxHealth) = (player.curHealth, player.maxHealth);
            // Holds one state per CardRewardManager.RandomnessTypes value, in the order the enum
            // gives them.
            List<Random.State> rng = RngStates();
            SaveUtility.RunData before = SaveUtility.unsafe_cachedRunData;

            UniTask<SaveUtility.RunData> saving = SaveUtility.SaveCurrentRun(SaveUtility.RunData.RunSavePoint.EncounterEnd);
            Assert.True(GameHost.RunUntil(() => saving.GetAwaiter().IsCompleted));
            // With the cache emptied, the non-null wait after the resume shows that run data was
            // set again by loading.
            SaveUtility.unsafe_cachedRunData = null;
            MainMenuManager menu = BackToMenu();
            menu.resumeRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && SaveUtility.unsafe_cachedRunData != null));

            // The edited card comes back field by field, the others by name from the card dataset.
            List<SigilDefinition> loaded = CardSetManager.Instance.GetUnsafePlayerCardSet().cards;
            // The whole deck is compared in order, so the loaded deck must keep both its card
            // order and card 0's edits.
            Assert.Equal(cards, loaded.Select(Describe));
            // Card 1 looked up fresh in the dataset by its internal name describes the same as its
            // snapshot.
            Assert.Equal(Describe(CardSetManager.Instance.GetUnsafeSigilByRef(new SigilDefinition.SigilReference(loaded[1]._internalName))), cards[1]);
            // Without this check, an edit lost on card 0 could still leave both comparisons equal;
            // the two cards must differ.
            Assert.NotEqual(cards[0], cards[1]);
            Assert.Equal(map, Describe(MapGenerator.Instance.GetMapData()));
            Assert.Equal(new[] { item }, ItemDataManager.GetCurrentItems().items);
            Assert.Equal((health, maxHealth), (PlayerRepresentation.Instance.state.curHealth, PlayerRepresentation.Instance.state.maxHealth));
            SaveUtility.RunData after = SaveUtility.unsafe_cachedRunData;
            // The seed and the two random states are compared as one tuple, so a single assertion
            // covers all three.
            Assert.Equal((before.runSeed, before.cardRewardRandomState, before.combatRandomState), (after.runSeed, after.cardRewardRandomState, after.combatRandomState));
            Assert.Equal(rng, RngStates());
        }

        // A saved card the dataset no longer has cannot be rebuilt: the menu's check offers no resume and leaves
        // the saved run as it was.
        [Fact]
        public void ARunNamingACardTheDatasetLacksIsNotOfferedForResumeAndIsLeftAsItWas()
        {
            StartRun();
            SaveUtility.RunData old = SaveUtility.GetCurrentRunData_UnsafeSyncronous();
            string file = Path.Combine(Application.persistentDataPath, SaveUtility.currentRunSteampath.GetPath());
            string name = old.cardSet.cards.Last()._internalName;
            // Replaces the quoted name in the file's text with one the dataset lacks. The quotes
            // leave longer strings that only contain the name untouched.
            File.WriteAllText(file, File.ReadAllText(file).Replace("\"" + name + "\"", "\"NoSuchCard\""));
            string saved = File.ReadAllText(file);
            // The run data now fails to load and comes back null.
            Assert.Null(SaveUtility.GetCurrentRunData_UnsafeSyncronous());

            MainMenuManager menu = BackToMenu();

            // A disabled resume button is how the menu offers no resume.
            Assert.True(menu.resumeRunButton.GetDisabledState());
            Assert.Equal(saved, File.ReadAllText(file));
        }

        static void StartRun()
        {
            GameHost.StartToMainMenu().startRunButton.Selected.Invoke();
            // Waits for the combat scene and for cached run data, so the run has been saved before
            // a test reads it.
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && SaveUtility.unsafe_cachedRunData != null));
        }

        static MainMenuManager BackToMenu()
        {
            SceneLoader.Instance.LoadMainMenuSceneWithTransition();
            // Waits for the menu scene to be current and for the loader to report that no scene is
            // still loading.
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("MainMenuScene") && !SceneLoader.Instance.sceneIsLoading));
            EngineLoop.RunFrames(10); // the menu starts and wires its buttons
            return Object.FindObjectOfType<MainMenuManager>();
        }

        static string Describe(SigilDefinition card)
        {
            // Joins the name, edit flag, both upgrade-slot values, the attributes as type x stacks
            // and the sorted coordinate:type tiles. For example, Focus with 2 stacks shows as
            // Focusx2.
            return card._internalName + " " + card.wasEdited + " " + card.overrideUpgradeSlots_Value + " " + card.expendedUpgradeSlots + " "
                + string.Join(",", card._defaultSpecialAttributes.Select(a => a.type + "x" + a.stacks)) + " "
                + string.Join(",", card._defaultShape.shape.Tiles.Select(t => t.Key.Coordinate + ":" + t.Value.Type).OrderBy(s => s));
        }

        static string Describe(Dictionary<int, MapGenerator.MapData> map)
        {
            // Map keys are ordered, and within each key the node strings (position, type,
            // next-node count) are sorted, so dictionary order cannot change the result.
            return string.Join(";", map.OrderBy(a => a.Key).Select(a => a.Key + ":" + string.Join(",", a.Value.locatedNodes.Values
                .Select(n => n.position + " " + n.encounterType.type + " " + n.node.nextNodes.Count).OrderBy(s => s))));
        }

        static List<Random.State> RngStates()
        {
            // Asks the reward manager for the state of each randomness type, in enum order.
            return System.Enum.GetValues<CardRewardManager.RandomnessTypes>().Select(CardSetManager.Instance.cardRewardManager.GetRNGState).ToList();
        }
    }
}
