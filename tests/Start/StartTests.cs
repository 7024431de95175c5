/*
 * Checks how the program starts. Booting reaches the main menu with character select wired to the
 * controller layouts. The start button creates a saved new run in act one with a ten-card deck and
 * four acts of map data. A separate process run without Steam reports the ownership error and
 * never finishes bootstrapping.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using RenreDor.GameState;
using RenreDor.Map;
using RenreDor.Menu;
using RenreDor.SceneManagement;
using Tests.Support;
using Xunit;

namespace Tests.Start
{
    [Collection(EngineCollection.Name)]
    public class StartTests
    {
        [Fact]
        public void StartsBehindTheSteamCheckToTheMainMenuWithItsButtonsWired()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();

            Assert.True(GameHost.InScene("MainMenuScene"));
            Assert.NotNull(SceneLoader.Instance);
            Assert.NotNull(menu);
            var characters = UnityEngine.Object.FindObjectOfType<CharacterSelectionMenu>();
            menu.selectCharacterButton.Selected.Invoke();
            // Pressing character select must register the character layout with the controller
            // input manager.
            Assert.Contains(characters.characterSelectionLayout, ControllerUIInputManager.Instance.layouts);
        }

        [Fact]
        public void TheStartButtonStartsANewRunIntoTheCombatSceneWithActOnesMapAndTheRunSaved()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            // No run exists before the press, so the later check shows that the start button
            // created the run.
            Assert.False(SaveUtility.HasCurrentRun());

            menu.startRunButton.Selected.Invoke();

            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0),
                "the combat scene with the act's map did not come up");
            Assert.True(SaveUtility.HasCurrentRun());
            SaveUtility.RunData run = SaveUtility.GetCurrentRunData_UnsafeSyncronous();
            // Depth 0 is the first act, both in the save and in the reward manager.
            Assert.Equal(0, run.currentAct.actDepth);
            Assert.Equal(4, run.packedMapDataByAct.Count);
            Assert.Equal(10, run.cardSet.cards.Count);
            Assert.Equal(0, CardSetManager.Instance.cardRewardManager.currentAct.actDepth);
        }

        [Fact]
        public async Task WithoutSteamTheProgramRefusesAndQuits()
        {
            // The example program's assembly is launched through the dotnet host in its own
            // process.
            string program = typeof(Example.Program).Assembly.Location;
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            start.ArgumentList.Add(program);
            using Process process = Process.Start(start);
            // Both streams are read before waiting, so neither pipe can fill up and stall the
            // child process.
            Task<string> output = process.StandardOutput.ReadToEndAsync();
            Task<string> errors = process.StandardError.ReadToEndAsync();
            // WaitForExitAsync throws once this 60-second token cancels, which fails the test if
            // the program does not quit.
            using var timeout = new CancellationTokenSource(60000);
            await process.WaitForExitAsync(timeout.Token);

            Assert.Contains("Steam User Does Not Own App or Steam was closed!", await errors);
            Assert.DoesNotContain("Bootstrapping Complete!", await output);
        }
    }
}
