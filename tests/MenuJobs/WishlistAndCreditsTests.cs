// The wishlist popup a return from a run brings up and its keep-playing button; the credits a victory leaves for
// the next menu.
using RenreDor.Menu;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// Runs in the shared EngineCollection, one test at a time.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class WishlistAndCreditsTests
    {
        /// <summary>
        /// The true flag includes the hidden WishlistScreen; GameObject.Find only finds active
        /// objects, so MainMenu itself must be active.
        /// </summary>
        static WishlistScreen Wishlist() => GameObject.Find("MainMenu").GetComponentInChildren<WishlistScreen>(true);

        [Fact]
        public void TheWishlistPopupShowsAfterARunAndKeepPlayingClosesIt()
        {
            MainMenuManager menu = GameHost.StartToMainMenu();
            Assert.False(Wishlist().gameObject.activeSelf);
            Menu.StartRun(menu.startRunButton);
            Menu.BackToMenu();
            // Looked up again after the return instead of reusing the earlier lookup.
            WishlistScreen wishlist = Wishlist();
            Assert.True(wishlist.gameObject.activeSelf);

            Menu.Field<GenericButtonManager>(wishlist, "keepPlayingButton").OnFullClick();
            // Two frames pass before the popup is checked as closed.
            EngineLoop.RunFrames(2);

            Assert.False(wishlist.gameObject.activeSelf);
        }

        [Fact]
        public void TheCreditsAVictoryAsksForShowOnTheNextMenu()
        {
            GameHost.StartToMainMenu();
            Assert.False(GameObject.Find("MainMenu").GetComponentInChildren<CreditLocalizationHelper>(true).gameObject.activeSelf);

            // The static flag is set before returning to the menu, as a victory leaves it, and the
            // next menu load shows the credits.
            MainMenuManager.showCreditsOnNextMenuLoad = true;
            Menu.BackToMenu();

            // FindObjectOfType finds only active objects, so a non-null result means the credits
            // are showing.
            var credits = Object.FindObjectOfType<CreditLocalizationHelper>();
            Assert.NotNull(credits);
            // The shown text must be the localized CreditsText template filled with the helper's
            // name lists in this order.
            Assert.Equal(string.Format(I2.Loc.ScriptLocalization.UI_Menu.CreditsText, credits.CreatorNames, credits.AudioNames, credits.CreatureArtNames, credits.HeroArtNames,
                credits.EnviromentArtNames, credits.LocPromotionalArtNames, credits.LocSpecialThanks), credits.GetComponent<TMPro.TMP_Text>().text);
            // Equality alone would pass with an empty template and empty lists, so the text must
            // also be non-empty.
            Assert.NotEmpty(credits.GetComponent<TMPro.TMP_Text>().text);
        }
    }
}
