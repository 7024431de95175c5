// The tutorial run's button, the new-character badge, and a starting deck earned by mastery chosen on the character screen.
using System.Linq;
using RenreDor.Menu;
using RenreDor.Shared;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// The class shares the EngineCollection collection, so its tests run one at a time.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class TutorialAndDeckTests
    {
        [Fact]
        public void TheTutorialButtonStartsATutorialRunWithTheFirstCharacterWhateverTheCarouselShows()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            // With the tutorial done and Glass unlocked, the carousel has a second character to
            // scroll to.
            SaveUtility.metaProgressionData.hasCompletedTutorial = true;
            SaveUtility.metaProgressionData.UnlockedClasses.Add(new PlayerClass(PlayerClass.PlayerClassType.Glass));
            menu.selectCharacterButton.OnFullClick();
            // One scroll right moves the carousel away from the first character.
            Menu.Field<GenericButtonManager>(Object.FindObjectOfType<CharacterSelectionMenu>(), "characterRightScrollButton").OnFullClick();

            SaveUtility.RunData run = Menu.StartRun(Menu.Button(menu, "TutorialButton"));

            // The tutorial run uses Persist, not the character the carousel now shows.
            Assert.Equal(PlayerClass.PlayerClassType.Persist, run.playerClass.playerType);
            Assert.True(SaveUtility.forceTutorial);
        }

        [Fact]
        public void TheNewCharacterBadgeShowsOnlyAfterARunThatUnlockedOne()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            // Finds the badge afresh on each call because the restart below brings up a new menu,
            // and the menu from the first start would no longer apply.
            GameObject Badge() => Object.FindObjectOfType<MainMenuManager>().selectCharacterButton.transform.Find("NewCharacterBadge").gameObject;
            // After a plain start no character was unlocked in the last game, so the badge is
            // hidden.
            Assert.False(Badge().activeSelf);

            SaveUtility.metaProgressionData.newCharacterUnlockedLastGame = true;
            SaveUtility.SaveMetaprogressionData();
            // The flag is saved before the restart, so the new menu reads it when it loads.
            GameHost.RestartToMainMenu();

            Assert.True(Badge().activeSelf);
        }

        [Fact]
        public void ADeckEarnedByMasteryIsChosenForTheRunAndALockedOneIsNot()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            // Mastery level 2 for Persist is saved, and the menu is restarted so the deck
            // selectors read it when they load.
            MasteryManager.UpdateSavedMasteryInfo(new MasterySaveData.MasteryStatus { character = new PlayerClass(PlayerClass.PlayerClassType.Persist), masteryLevel = 2 });
            SaveUtility.SaveMetaprogressionData();
            menu = GameHost.RestartToMainMenu();
            // Single requires exactly one deck selector set to Persist.
            StartingDeckSelector decks = Object.FindObjectsOfType<StartingDeckSelector>().Single(d => Menu.Field<PlayerClass.PlayerClassType>(d, "playerClass") == PlayerClass.PlayerClassType.Persist);
            GenericButtonManager right = Menu.Field<GenericButtonManager>(decks, "rightButton");

            menu.selectCharacterButton.OnFullClick();
            right.OnFullClick();
            // Two steps right reach a deck the lockedIndicator marks as locked.
            right.OnFullClick();
            Assert.True(Menu.Field<DeckLockedMessage>(decks, "lockedIndicator").gameObject.activeSelf);
            // The run is started while the locked deck is showing.
            SaveUtility.RunData run = Menu.StartRun(menu.startRunButton);

            // The run's cards hold Persist_Smite and not Persist_Ruin, so the run got a
            // mastery-earned deck instead of the locked one on screen.
            Assert.Contains(run.cardSet.cards, c => c._internalName == "Persist_Smite");
            Assert.DoesNotContain(run.cardSet.cards, c => c._internalName == "Persist_Ruin");
        }
    }
}
