// The compendium opened from the menu: its mode buttons, page arrows and close button.
using RenreDor.Cards;
using Tests.Support;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.MenuJobs
{
    /// <summary>
    /// Steps through the compendium's pages and modes by clicking buttons and counting the card
    /// views in its container.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class CompendiumTests
    {
        [Fact]
        public void ModeButtonsAndPageArrowsChangeTheShownCardsTheLastPageStaysAndCloseHidesIt()
        {
            GameHost.StartToMainMenu();
            var compendium = Object.FindObjectOfType<Compendium>();
            // Shown reads the container again on each call, so it counts whatever the last click
            // left on screen.
            int Shown() => Menu.Field<GameObject>(compendium, "cardContainer").GetComponentsInChildren<CardInBrowser>().Length;
            GenericButtonManager right = Menu.Field<GenericButtonManager>(compendium, "rightPageButton");

            GameObject.Find("CompendiumButton").GetComponent<GenericButtonManager>().OnFullClick();
            // The first page holds 12 cards and the next one 4. Pressing right on the last page
            // keeps it there instead of wrapping.
            Assert.Equal(12, Shown());
            right.OnFullClick();
            Assert.Equal(4, Shown());
            right.OnFullClick();
            Assert.Equal(4, Shown());
            Menu.Field<GenericButtonManager>(compendium, "leftPageButton").OnFullClick();
            Assert.Equal(12, Shown());

            // The mode buttons are indexed by the Compendium.Mode value, so the list order must
            // match the enum.
            Menu.Field<System.Collections.Generic.List<GenericButtonManager>>(compendium, "modeButtons")[(int)Compendium.Mode.TarkThul].OnFullClick();
            Assert.Equal(6, Shown());
            Menu.Button(compendium, "CloseButton").OnFullClick();
            // Closing is checked by showHideObject being inactive.
            Assert.False(Menu.Field<GameObject>(compendium, "showHideObject").activeSelf);
        }
    }
}
