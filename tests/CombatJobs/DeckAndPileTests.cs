// The deck button and the pile previews: a player opens the deck and the draw, discard and exhaust
// piles with their hotkeys or buttons; a pile asked for while a browser is already open is refused.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class DeckAndPileTests
    {
        // The cards the open browser shows, against those of a pile.
        static void AssertShows(System.Collections.Generic.IEnumerable<SigilDefinition> cards)
        {
            Assert.Equal(cards.Select(c => c._internalName).OrderBy(n => n), Object.FindObjectsOfType<CardInBrowser>().Where(c => c.originalSigil != null).Select(c => c.originalSigil._internalName).OrderBy(n => n));
        }

        [Fact]
        public void TheDeckAndEachPileOpenFromTheirHotkeysAndButtons()
        {
            CombatManager combat = GameHost.StartCombat();
            var keys = ControllerUIInputManager.GetMainInput().Combat;
            SelectionManager selection = SelectionManager.Instance;

            keys.PlayerDeck.Trigger(null, new Keyboard());
            Assert.True(selection.PlayerCardBrowserIsOpen());
            AssertShows(CardSetManager.Instance.GetUnsafePlayerCardSet().cards);
            Object.FindObjectsOfType<GenericButtonManager>().Single(b => b.name == "DeckButton").Selected.Invoke();
            Assert.False(selection.PlayerCardBrowserIsOpen());

            foreach (var (key, pile) in new[] { (keys.DrawPile, CombatPileType.DrawPile), (keys.DiscardPile, CombatPileType.DiscardPile), (keys.ExhaustPile, CombatPileType.TrashPile) })
            {
                Assert.True(GameHost.RunUntil(() => selection.selectionState == SelectionManager.SelectionState.playerAction));
                key.Trigger(null, new Keyboard());
                Assert.Equal(SelectionManager.SelectionState.cardBrowserOpen, selection.selectionState);
                AssertShows(combat.GetPileSigils(pile));

                // Another pile's button while this one is open is refused.
                Object.FindObjectsOfType<CardPilePreview>().Single(p => p.name == "DiscardPile").GetComponentInChildren<GenericButtonManager>().Selected.Invoke();
                AssertShows(combat.GetPileSigils(pile));
                Object.FindObjectsOfType<GenericButtonManager>().Single(b => b.name == "CloseButton").Selected.Invoke();
            }
        }
    }
}
