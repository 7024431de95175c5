// The start every job test begins from: the game on a machine with Steam running and owning the app, a fresh
// save folder, the example's scenes, and frames run until the main menu is up. Tests that use it share the
// engine's static state, so they join the Engine collection, which runs them one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RenreDor.Combat;
using RenreDor.Encounters.Dialog;
using RenreDor.Map;
using RenreDor.Menu;
using RenreDor.SceneManagement;
using Steamworks;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Support
{
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class EngineCollection
    {
        public const string Name = "Engine";
    }

    public static class GameHost
    {
        public const ulong SteamId = 76561190000000001;
        static string saveFolder;

        // Boots scene 0 behind the Steam check and runs frames until the main menu has woken and started.
        // What an earlier start left (its objects, the game's cached save data, its save folder unless the same
        // machine starts again) goes first.
        public static MainMenuManager StartToMainMenu(bool sameSaveFolder = false)
        {
            ClearMemory();
            if (saveFolder != null && Directory.Exists(saveFolder) && !sameSaveFolder)
            {
                Directory.Delete(saveFolder, true);
            }
            saveFolder = sameSaveFolder ? saveFolder : Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            return Boot();
        }

        /// <summary>The game quit and started again on the same machine: the save folder stays, what was only in memory
        /// (objects, cached save data, the active language) goes.</summary>
        public static MainMenuManager RestartToMainMenu()
        {
            ClearMemory();
            I2.Loc.LocalizationManager.CurrentLanguageCode = "en";
            RenreDor.Shared.RichText.LocalizedParamaterManager.currentLang = RenreDor.Shared.RichText.LocalizedParamaterManager.LanguageCode.en;
            return Boot();
        }

        // A quitting process takes its pending tasks along; here the starting-deck warming (a task that outlives its
        // scene and works on the shared card dataset) is let finish first, so it cannot race the next start's own.
        static void ClearMemory()
        {
            RunUntil(() => RenreDor.GameState.CardSetManager.Instance == null || !RenreDor.GameState.CardSetManager.Instance.warmingInProgress);
            foreach (Transform t in Object.FindObjectsOfType<Transform>())
            {
                if (t != null && t.parent == null)
                {
                    Object.DestroyImmediate(t.gameObject);
                }
            }
            SaveUtility.metaProgressionData = null;
            SaveUtility.unsafe_cachedRunData = null;
            typeof(SaveUtility).GetField("_compendiumnData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static MainMenuManager Boot()
        {
            SteamClient.ConnectForTests(SteamId);
            Application.persistentDataPath = saveFolder;
            Example.Scenes.Register();
            SceneManager.LoadScene(0);
            Assert.True(EngineLoop.RunUntil(() => SceneLoader.bootstrappingComplete, 300), "the main menu did not come up");
            EngineLoop.RunFrame();
            return Object.FindObjectOfType<MainMenuManager>();
        }

        /// <summary>A player past the tutorial (who has seen the orb, if <paramref name="seenOrb"/>) presses the menu's start button; the new run's map is made.</summary>
        public static void StartRun(bool seenOrb = false)
        {
            MainMenuManager menu = StartToMainMenu();
            SaveUtility.metaProgressionData.hasCompletedTutorial = true;
            SaveUtility.metaProgressionData.hasSeenOrb |= seenOrb;
            SaveUtility.SaveMetaprogressionData();
            menu.startRunButton.Selected.Invoke();
            Assert.True(RunUntil(() => InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");
        }

        /// <summary>A player past the tutorial starts a new run (start button, intro dialog answered, the first combat node picked, help popups closed) up to their first turn with the hand drawn.</summary>
        public static CombatManager StartCombat()
        {
            StartRun();
            Assert.True(RunUntil(() =>
            {
                DialogOption option = Object.FindObjectOfType<DialogOption>();
                if (option != null && !CombatManager.Instance.mapIsShowing)
                {
                    option.TriggerClick();
                }
                return CombatManager.Instance.mapIsShowing && MapManager.Instance.allowSelection;
            }), "the intro dialog did not lead to the map");
            MapGenerator.Instance.mapNodes.First(n => n.Key.node.IsStartNode() && n.Key.encounterType.type == EncounterType.Type.Combat).Value.OnSelected();
            Assert.True(RunUntil(() =>
            {
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    FullScreenPopupManager.Instance.Advance();
                }
                return CombatManager.Instance.inCombat && CombatManager.Instance.GetPileCount(CombatPileType.InHand) > 0 && IsIdle();
            }), "the combat's first turn did not start");
            return CombatManager.Instance;
        }

        /// <summary>True when the combat waits on the player: no effect or visual pending and player actions allowed,
        /// and the combat's frame has told the selection so (until then a press of the end-turn button is refused).</summary>
        public static bool IsIdle()
        {
            return CombatManager.Instance.WaitingOnSigilPlacement() && CombatManager.Instance.isWaitingOnSigilPlacement;
        }

        public static bool RunUntilIdle()
        {
            return RunUntil(IsIdle);
        }

        public static bool RunUntil(Func<bool> condition, int maxFrames = 3000)
        {
            return EngineLoop.RunUntil(condition, maxFrames);
        }

        public static bool InScene(string name)
        {
            return SceneManager.GetActiveScene().name == name;
        }
    }
}
