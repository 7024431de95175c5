/*
 * Plays through the main menu scene by clicking buttons with OnFullClick and reading private
 * serialized fields by reflection, then checks what reaches the saved run data or the menu's
 * screens. StartRun clicks start and waits for the combat scene with a generated map before
 * reading the run data. BackToMenu loads the menu scene, waits for loading to end, runs ten more
 * frames, and then looks up the menu's MainMenuManager again. The tests cover the character and
 * deck choice, the ascension level, the compendium, run history and language.
 */
using System.Linq;
using RenreDor.Ascension;
using RenreDor.Cards;
using RenreDor.Map;
using RenreDor.Menu;
using RenreDor.Shared;
using Tests.Support;
using UnityEngine;
using Xunit;
using static RenreDor.Shared.RichText.LocalizedParamaterManager;
using Object = UnityEngine.Object;

namespace Tests.Menu
{
    [Collection(EngineCollection.Name)]
    public class MainMenuTests
    {
        /// <summary>
        /// This helper looks only at non-public instance fields declared on the object's own
        /// runtime type.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
        }

        static SaveUtility.RunData StartRun(MainMenuManager menu)
        {
            menu.startRunButton.OnFullClick();
            // The run counts as started only when all three conditions hold, so the run data read
            // next belongs to the new run.
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("CombatScene") && MapGenerator.Instance != null && MapGenerator.Instance.mapNodes.Count > 0), "the run did not start");
            return SaveUtility.GetCurrentRunData_UnsafeSyncronous();
        }

        static MainMenuManager BackToMenu()
        {
            RenreDor.SceneManagement.SceneLoader.Instance.LoadMainMenuSceneWithTransition();
            Assert.True(GameHost.RunUntil(() => GameHost.InScene("MainMenuScene") && !RenreDor.SceneManagement.SceneLoader.Instance.sceneIsLoading));
            EngineLoop.RunFrames(10);
            return Object.FindObjectOfType<MainMenuManager>();
        }

        [Fact]
        public void TheCarouselsClassAndItsChosenStartingDeckAreTheNewRuns()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            // The Burn class and its deck 1 are unlocked and saved before the carousel is used, so
            // both are available to pick.
            SaveUtility.metaProgressionData.UnlockedClasses.Add(new PlayerClass(PlayerClass.PlayerClassType.Burn));
            SaveUtility.metaProgressionData.UnlockStartingDeckForCharacter(PlayerClass.PlayerClassType.Burn, 1);
            SaveUtility.SaveMetaprogressionData();
            var characters = Object.FindObjectOfType<CharacterSelectionMenu>();
            StartingDeckSelector burnDecks = Object.FindObjectsOfType<StartingDeckSelector>()
                .Single(d => Field<PlayerClass.PlayerClassType>(d, "playerClass") == PlayerClass.PlayerClassType.Burn);

            menu.selectCharacterButton.OnFullClick();
            // One scroll to the left is expected to land on Burn, and the deck selector's right
            // button picks its other deck. That is why the run should contain Burn_Scorch and not
            // Burn_Bolt.
            Field<GenericButtonManager>(characters, "characterLeftScrollButton").OnFullClick();
            Field<GenericButtonManager>(burnDecks, "rightButton").OnFullClick();
            SaveUtility.RunData run = StartRun(menu);

            Assert.Equal(PlayerClass.PlayerClassType.Burn, run.playerClass.playerType);
            Assert.Contains(run.cardSet.cards, c => c._internalName == "Burn_Scorch");
            Assert.DoesNotContain(run.cardSet.cards, c => c._internalName == "Burn_Bolt");
        }

        [Fact]
        public void TheAppliedEclipseLevelAndItsOptionsGoWithTheRunAndALockedLevelCannotBeApplied()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            // The highest level is set to −1, so the two clicks to the right move onto a level
            // that is not unlocked. Applying there must leave the saved raw level at −1.
            SaveUtility.metaProgressionData.SetHighestAscensionLevel(PlayerClass.PlayerClassType.Persist, -1);
            var characters = Object.FindObjectOfType<CharacterSelectionMenu>();
            var ascension = Object.FindObjectOfType<AscensionLevelMenu>();
            GenericButtonManager right = Field<GenericButtonManager>(ascension, "levelScrollRightButton");
            GenericButtonManager apply = Field<GenericButtonManager>(ascension, "continueButton");

            menu.selectCharacterButton.OnFullClick();
            Field<GenericButtonManager>(characters, "ascensionMenuButton").OnFullClick();
            right.OnFullClick();
            right.OnFullClick();
            apply.OnFullClick();
            Assert.Equal(-1, SaveUtility.metaProgressionData.GetAscensionSettings(PlayerClass.PlayerClassType.Persist).GetRawAscensionLevel());

            // One step back to the left, then apply: the run is expected at ascension level 0,
            // carrying only the always-on option.
            Field<GenericButtonManager>(ascension, "levelScrollLeftButton").OnFullClick();
            apply.OnFullClick();
            SaveUtility.RunData run = StartRun(menu);

            Assert.Equal(0, run.ascensionLevel);
            Assert.Equal(new[] { AscensionOption.AscensionKey.AlwaysOn_StrongerEnemies }, run.packedAscensionData.ascensionSaveData);
        }

        [Fact]
        public void TheCompendiumHidesCardsNotYetMetAndShowsTheOnesARunGave()
        {
            GameHost.StartToMainMenu();
            // Shown opens the compendium on each call and reads the first three cards, using the
            // override name where a card has one and the internal name otherwise.
            string[] Shown()
            {
                GameObject.Find("CompendiumButton").GetComponent<GenericButtonManager>().OnFullClick();
                return Field<GameObject>(Object.FindObjectOfType<Compendium>(), "cardContainer").GetComponentsInChildren<CardInBrowser>().Select(c => c.originalSigil.useOverrideName ? c.originalSigil._localizeOverrideName : c.originalSigil._internalName).Take(3).ToArray();
            }

            Assert.Equal(new[] { "not_encountered", "not_encountered", "not_encountered" }, Shown());
            // The run's starting cards are expected to count as met once a run has started.
            StartRun(Object.FindObjectOfType<MainMenuManager>());
            BackToMenu();

            Assert.Equal(new[] { "Persist_Strike", "Persist_Guard", "Persist_Bolt" }, Shown());
        }

        [Fact]
        public void ARunGivenUpForANewOneIsListedInTheHistoryWithItsDeck()
        {
            // The second start gives up the first run, so history holds exactly one row, numbered
            // "1".
            StartRun(GameHost.StartToMainMenu());
            StartRun(BackToMenu());
            BackToMenu();

            var history = Object.FindObjectOfType<RunHistoryManager>();
            RunDigestElement row = Assert.Single(Field<GameObject>(history, "runDigestContainer").GetComponentsInChildren<RunDigestElement>());
            Assert.Equal("1", Field<TMPro.TMP_Text>(row, "runCountTmp").text);
            row.ShowDeckBrowser();
            var shown = Field<CardBrowser.CardBrowserState>(Field<CardBrowser>(history, "cardBrowser"), "currentState");
            // The deck browser shows the 10 cards of the run that was given up.
            Assert.Equal(10, shown.sigils.Count());
        }

        [Fact]
        public void TheLanguageChosenInTheMenuChangesTheTextsAndIsKeptAfterARestart()
        {
            GameHost.StartToMainMenu();

            // SetLangByCode takes an int, hence the cast from the enum.
            Object.FindObjectOfType<LanguageOptions>().SetLangByCode((int)LanguageCode.fr);
            Assert.Equal("Nouvelle partie", I2.Loc.ScriptLocalization.UI_Menu.NewRun);

            // After a restart the language is read back, and the menu text stays French.
            GameHost.RestartToMainMenu();
            Assert.Equal(LanguageCode.fr, currentLang);
            Assert.Equal("Nouvelle partie", I2.Loc.ScriptLocalization.UI_Menu.NewRun);

            Object.FindObjectOfType<LanguageOptions>().SetLangByCode((int)LanguageCode.en);
            Assert.Equal("New Run", I2.Loc.ScriptLocalization.UI_Menu.NewRun);
        }
    }
}
