// The start every job test begins from: the game on a machine with Steam running and owning the app, a fresh
// save folder, the example's scenes, and frames run until the main menu is up. Tests that use it share the
// engine's static state, so they join the Engine collection, which runs them one at a time.
using System;
using System.IO;
using System.Reflection;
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
        // What an earlier start left (its objects, the game's cached save data, its save folder) goes first.
        public static MainMenuManager StartToMainMenu()
        {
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
            if (saveFolder != null && Directory.Exists(saveFolder))
            {
                Directory.Delete(saveFolder, true);
            }
            saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            SteamClient.ConnectForTests(SteamId);
            Application.persistentDataPath = saveFolder;
            Example.Scenes.Register();
            SceneManager.LoadScene(0);
            Assert.True(EngineLoop.RunUntil(() => SceneLoader.bootstrappingComplete, 300), "the main menu did not come up");
            EngineLoop.RunFrame();
            return Object.FindObjectOfType<MainMenuManager>();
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
