// The eclipse (ascension) menu's option tiles, option arrows and reset button, opened from the character screen.
using System.Linq;
using System.Text.RegularExpressions;
using RenreDor.Ascension;
using RenreDor.Menu;
using RenreDor.Shared;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// Tests for the ascension menu, reached by clicking through from the main menu to the
    /// character selection screen. Open does that navigation, and Tiles runs one engine frame
    /// before it collects the option tiles. Private fields are read by name with Menu.Field. The
    /// first test steps the level, toggles a health-boost option and applies it, then checks the
    /// saved setting, the character screen's label and the next run's data. The second test checks
    /// that the option arrow keeps the same two tiles and that reset hides the menu without saving
    /// a level.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class EclipseTests
    {
        static AscensionOptionInitializer[] Tiles(AscensionLevelMenu ascension)
        {
            // Runs a frame first, so tiles rebuilt by the preceding click are the ones counted.
            EngineLoop.RunFrame();
            return Menu.Field<Transform>(ascension, "ascensionOptionElementParent").GetComponentsInChildren<AscensionOptionInitializer>();
        }

        static AscensionLevelMenu Open(MainMenuManager menu)
        {
            menu.selectCharacterButton.OnFullClick();
            Menu.Field<GenericButtonManager>(Object.FindObjectOfType<CharacterSelectionMenu>(), "ascensionMenuButton").OnFullClick();
            return Object.FindObjectOfType<AscensionLevelMenu>();
        }

        [Fact]
        public void AChosenOptionLetsALevelThatNeedsPointsBeAppliedRedrawsTheLabelAndGoesWithTheNextRun()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            SaveUtility.metaProgressionData.SetHighestAscensionLevel(PlayerClass.PlayerClassType.Persist, 1);
            var label = Menu.Field<TMPro.TMP_Text>(Object.FindObjectOfType<CharacterSelectionMenu>(), "ascensionText");
            AscensionLevelMenu ascension = Open(menu);
            // Taken before any change, so the later inequality shows that applying redrew the
            // label.
            string before = label.text;
            GenericButtonManager apply = Menu.Field<GenericButtonManager>(ascension, "continueButton");
            GenericButtonManager levelRight = Menu.Field<GenericButtonManager>(ascension, "levelScrollRightButton");
            levelRight.OnFullClick();
            // The always-on option counts from the first level on.
            Assert.Equal("Points: 1/0", Regex.Replace(Menu.Field<TMPro.TMP_Text>(ascension, "ascensionPointsTmp").text, "<[^>]+>", ""));
            levelRight.OnFullClick();
            levelRight.OnFullClick();
            // A local function, so each click looks the tile up again through Tiles instead of
            // holding a stale reference.
            GenericButtonManager Tile() => Menu.Field<GenericButtonManager>(Tiles(ascension).Single(t => Menu.Field<AscensionOption>(t, "option").key == AscensionOption.AscensionKey.StartCombat_EnemyStats_HealthBoost), "button");

            // Two clicks choose and then unchoose the option, so applying stores no level and the
            // raw level stays -1.
            Tile().OnFullClick();
            Tile().OnFullClick();
            apply.OnFullClick();
            Assert.Equal(-1, SaveUtility.metaProgressionData.GetAscensionSettings(PlayerClass.PlayerClassType.Persist).GetRawAscensionLevel());

            // One click leaves the option chosen, and this time applying stores level 2, which the
            // new run carries with the option packed in.
            Tile().OnFullClick();
            apply.OnFullClick();
            Assert.NotEqual(before, label.text);
            SaveUtility.RunData run = Menu.StartRun(menu.startRunButton);

            Assert.Equal(2, run.ascensionLevel);
            Assert.Contains(AscensionOption.AscensionKey.StartCombat_EnemyStats_HealthBoost, run.packedAscensionData.ascensionSaveData);
        }

        [Fact]
        public void TheOptionArrowStaysOnTheOnlyPageAndResetClosesTheMenuWithNothingSaved()
        {
            AscensionLevelMenu ascension = Open(GameHost.StartToMainMenu());
            Assert.Equal(2, Tiles(ascension).Length);

            // There is only one page, so the right arrow leaves the same two tiles.
            Menu.Field<GenericButtonManager>(ascension, "optionScrollRightButton").OnFullClick();
            Assert.Equal(2, Tiles(ascension).Length);
            Menu.Button(ascension, "ResetButton").OnFullClick();

            // A false "Show" flag on the Animator means the menu is hidden.
            Assert.False(ascension.GetComponent<Animator>().GetBool("Show"));
            Assert.Equal(-1, SaveUtility.metaProgressionData.GetAscensionSettings(PlayerClass.PlayerClassType.Persist).GetRawAscensionLevel());
        }
    }
}
