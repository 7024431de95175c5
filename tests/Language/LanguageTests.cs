/*
 * Switches the active language through LocalizedParamaterManager, using a fresh temporary save
 * folder, and checks both a localized menu string and that LocalizeOnStartup restores the saved
 * choice.
 */
using System;
using System.IO;
using I2.Loc;
using RenreDor.Shared.RichText;
using Steamworks;
using Tests.Support;
using UnityEngine;
using Xunit;
using static RenreDor.Shared.RichText.LocalizedParamaterManager;

namespace Tests.Language
{
    [Collection(EngineCollection.Name)]
    public class LanguageTests
    {
        [Fact]
        public void SwitchingLanguageChangesTheTextsAndIsSaved()
        {
            SteamClient.ConnectForTests(GameHost.SteamId);
            // A unique temp folder and cleared progression data keep saves from earlier tests out
            // of this one.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            SaveUtility.metaProgressionData = null;

            SwitchActiveLanguage(LanguageCode.fr);
            Assert.Equal("Nouvelle partie", ScriptLocalization.UI_Menu.NewRun);

            // The data in memory is cleared again, so the check that follows depends on what was
            // saved to disk and not on what is held in memory.
            SaveUtility.metaProgressionData = null;
            LocalizeOnStartup();
            Assert.Equal(LanguageCode.fr, currentLang);

            SwitchActiveLanguage(LanguageCode.en);
            Assert.Equal("New Run", ScriptLocalization.UI_Menu.NewRun);
        }
    }
}
