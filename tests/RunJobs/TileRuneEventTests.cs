// The tile-rune event the map places on its right branch: reached by playing the nodes before it, tempering a sigil
// turns a plain tile of the picked card into a shield rune; leaving keeps the deck.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Map;
using RenreDor.Sigils;
using Tests.Support;
using UnityEngine;
using Xunit;

namespace Tests.RunJobs
{
    /// <summary>
    /// Pressing a button sends the select-down before the full click, the same pair of calls the
    /// other tests use for one player press.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class TileRuneEventTests
    {
        static void Click(GenericButtonManager button)
        {
            button.OnSelectDown();
            button.OnFullClick();
        }

        /// <summary>
        /// Counts shield tiles over every card in the player's deck, so a gain of exactly one shows
        /// that one tile became a shield rune somewhere in the deck.
        /// </summary>
        static int Shields() => CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Sum(c => c.CountTilesOfType(Tile.TileTypes.Shield));

        [Theory]
        [InlineData("Temper a sigil")]
        [InlineData("Leave")]
        public void TheTileRuneEventOnTheMapTurnsATileOfThePickedCardIntoAShieldRune(string answer)
        {
            GameHost.StartCombat();
            RunPlay.WinFight();
            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.TileShield).OnSelected();
            // Taken before any answer is given, as the baseline that both branches compare
            // against.
            int shields = Shields();

            var selector = Object.FindObjectOfType<SigilTileSelector>();
            CardInBrowser[] cards = null;
            // The predicate assigns cards as a side effect, and Advance ends when either the map
            // is back or the picker's browser lists deck cards. On the Leave path the map ends it,
            // so cards is read only on the temper path.
            Assert.True(RunPlay.Advance(() => RunPlay.OnMap() || (cards = selector.GetComponentsInChildren<CardInBrowser>().Where(c => c.originalSigil != null).ToArray()).Length > 0,
                RunPlay.Prefer(answer), skipRewards: false), "the event did not end");
            if (answer == "Leave")
            {
                Assert.Equal(shields, Shields());
                return;
            }
            // The first card that still has a plain tile is picked, so there is a tile left to
            // turn.
            cards.First(c => c.originalSigil.CountTilesOfType(Tile.TileTypes.Default) > 0).OnClickDown();
            Assert.True(GameHost.RunUntil(() => selector.GetComponentsInChildren<TileSelectorButton>().Length > 0), "the card's tiles did not show");
            // Disabled tile buttons are skipped, and the first enabled one is pressed.
            Click(selector.GetComponentsInChildren<TileSelectorButton>().Select(b => b.GetComponent<GenericButtonManager>()).First(b => !b.GetDisabledState()));
            Click(selector.transform.Find("confirmButton").GetComponent<GenericButtonManager>());
            Assert.True(RunPlay.Advance(RunPlay.OnMap), "the map did not come back");
            Assert.Equal(shields + 1, Shields());
        }
    }
}
