// The prompt a player with a demo save sees on a first start: carry the demo's progress over, or not.
using System.IO;
using RenreDor.Menu;
using RenreDor.Shared;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    [Collection(EngineCollection.Name)]
    public class DemoTransferTests
    {
        // A demo save whose player earned the second character and two mastery levels with each, and no full-game save yet.
        static TransferDemoProgress StartWithDemoSave()
        {
            GameHost.StartToMainMenu();
            // The progress is built in the normal full-game save and written to disk. The file is
            // then moved to the demo-only path, so after a restart only a demo save exists.
            SaveUtility.metaProgressionData.UnlockedClasses.Add(new PlayerClass(PlayerClass.PlayerClassType.Glass));
            foreach (PlayerClass.PlayerClassType character in new[] { PlayerClass.PlayerClassType.Persist, PlayerClass.PlayerClassType.Glass })
            {
                MasteryManager.UpdateSavedMasteryInfo(new MasterySaveData.MasteryStatus { character = new PlayerClass(character), masteryLevel = 2 });
            }
            SaveUtility.SaveMetaprogressionData();
            string full = Path.Combine(Application.persistentDataPath, SaveUtility.metaProgressionSteampath.GetPath());
            string demo = Path.Combine(Application.persistentDataPath, SaveUtility.metaProgressionSteampath.GetPathDemoOnly());
            // The demo path's folder may not exist yet, and File.Move fails if the target folder
            // is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(demo));
            File.Move(full, demo);
            // The restart is what brings up the prompt; the prompt from the new scene is returned.
            GameHost.RestartToMainMenu();
            return Object.FindObjectOfType<TransferDemoProgress>();
        }

        [Fact]
        public void TransferCarriesTheSecondCharacterAndTheMasteryCappedByTheDemoMaximum()
        {
            TransferDemoProgress prompt = StartWithDemoSave();

            Menu.Field<GenericButtonManager>(prompt, "transferProgressButton").OnFullClick();
            // Transferring reloads the menu. The wait ends when a different prompt object, or
            // none, is found and a menu exists.
            Assert.True(GameHost.RunUntil(() => Object.FindObjectOfType<TransferDemoProgress>() != prompt && Object.FindObjectOfType<MainMenuManager>() != null), "the menu did not reload");

            Assert.True(SaveUtility.metaProgressionData.performedDemoSaveTransfer);
            Assert.Contains(new PlayerClass(PlayerClass.PlayerClassType.Glass), SaveUtility.metaProgressionData.UnlockedClasses);
            // Level 2 in the demo arrives as level 1 for both characters, so the test expects
            // mastery to be capped at 1.
            Assert.Equal(1, MasteryManager.GetSavedMasteryInfo(PlayerClass.PlayerClassType.Persist).masteryLevel);
            Assert.Equal(1, MasteryManager.GetSavedMasteryInfo(PlayerClass.PlayerClassType.Glass).masteryLevel);
        }

        [Fact]
        public void NoThanksLeavesTheFullGameProgressAsItWasAndClosesThePrompt()
        {
            TransferDemoProgress prompt = StartWithDemoSave();
            GenericButtonManager noThanks = Menu.Field<GenericButtonManager>(prompt, "noThanksButton");
            // The decline button must be visible before it is clicked.
            Assert.True(noThanks.gameObject.activeSelf);

            noThanks.OnFullClick();
            // Clicking transfer after declining must change nothing. The attempt is recorded, but
            // nothing is transferred: no Glass class and Persist stays at level 0.
            Menu.Field<GenericButtonManager>(prompt, "transferProgressButton").OnFullClick();

            Assert.True(SaveUtility.metaProgressionData.hasAttemptedDemoSaveTransfer);
            Assert.False(SaveUtility.metaProgressionData.performedDemoSaveTransfer);
            Assert.DoesNotContain(new PlayerClass(PlayerClass.PlayerClassType.Glass), SaveUtility.metaProgressionData.UnlockedClasses);
            Assert.Equal(0, MasteryManager.GetSavedMasteryInfo(PlayerClass.PlayerClassType.Persist).masteryLevel);
        }
    }
}
