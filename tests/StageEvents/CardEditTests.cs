/*
 * Drives a shield-rune stage event to its end through its UI. A shared helper starts a run, turns
 * the map's start node into the event, takes the event's first response and picks a deck card in
 * the tile picker. One test picks a tile and confirms. It checks that exactly one plain tile
 * became a shield, that the tile count held, that the card is marked edited and that the save at
 * the encounter end holds the extra shield. The other test picks a tile and skips, then checks the
 * card is unchanged.
 */
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Encounters.Dialog;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Map;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.StageEvents
{
    [Collection(EngineCollection.Name)]
    public class CardEditTests
    {
        [Fact]
        public void AShieldRuneEventTurnsAPlainTileOfTheCardPickedIntoARuneAndSavesIt()
        {
            // card is the deck's own object, as the helper asserts, so counts read on it
            // afterwards show the edit in place.
            SigilTileSelector selector = StartShieldRuneEventAndPickACard(out SigilDefinition card);
            int shields = card.CountTilesOfType(Tile.TileTypes.Shield);
            int plain = card.CountTilesOfType(Tile.TileTypes.Default);
            int tiles = card.CountTiles();
            // The deck-wide total is compared later against the deck in the saved run.
            int deckShields = CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Sum(c => c.CountTilesOfType(Tile.TileTypes.Shield));

            Click(selector.GetComponentsInChildren<TileSelectorButton>().Select(b => b.GetComponent<GenericButtonManager>()).First(b => !b.GetDisabledState()));
            Click(Button(selector, "confirmButton"));

            // Both conditions are needed: the map showing and no stage event still running.
            Assert.True(GameHost.RunUntil(() => CombatManager.Instance.mapIsShowing && !StageEventManager.Instance.inEvent), "the map did not come back");
            Assert.Equal(shields + 1, card.CountTilesOfType(Tile.TileTypes.Shield));
            Assert.Equal(plain - 1, card.CountTilesOfType(Tile.TileTypes.Default));
            // A rune replaces a tile rather than adding one. A card with 3 plain tiles and 1
            // shield ends with 2 plain, 2 shields and still 4 tiles.
            Assert.Equal(tiles, card.CountTiles());
            Assert.True(card.wasEdited);
            // Reading the run back from storage shows that the edit was saved, at the EncounterEnd
            // save point.
            SaveUtility.RunData run = SaveUtility.GetCurrentRunData_UnsafeSyncronous();
            Assert.Equal(SaveUtility.RunData.RunSavePoint.EncounterEnd, run.runSavePoint);
            Assert.Equal(deckShields + 1, run.cardSet.cards.Sum(c => c.CountTilesOfType(Tile.TileTypes.Shield)));
        }

        [Fact]
        public void SkippingAfterPickingATileLeavesTheCardAsItWas()
        {
            SigilTileSelector selector = StartShieldRuneEventAndPickACard(out SigilDefinition card);
            int shields = card.CountTilesOfType(Tile.TileTypes.Shield);

            Click(selector.GetComponentsInChildren<TileSelectorButton>().Select(b => b.GetComponent<GenericButtonManager>()).First(b => !b.GetDisabledState()));
            Click(Button(selector, "skipButton"));

            Assert.True(GameHost.RunUntil(() => CombatManager.Instance.mapIsShowing && !StageEventManager.Instance.inEvent), "the map did not come back");
            Assert.Equal(shields, card.CountTilesOfType(Tile.TileTypes.Shield));
            // Having picked a tile before skipping still leaves the card unmarked.
            Assert.False(card.wasEdited);
        }

        // A new run past its intro dialog; the start node typed a shield-rune event the way the map types its nodes,
        // then clicked; the event's first response taken; the deck's first card with a plain tile picked in the
        // picker's browser, up to its tile buttons.
        static SigilTileSelector StartShieldRuneEventAndPickACard(out SigilDefinition card)
        {
            GameHost.StartToMainMenu().startRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() =>
            {
                // Every dialog option is clicked on each check, so the intro dialog keeps
                // advancing until the map accepts a selection.
                foreach (DialogOption option in Object.FindObjectsOfType<DialogOption>())
                {
                    option.TriggerClick();
                }
                // CombatManager is checked for null first, because it is absent until the combat
                // scene has loaded.
                return CombatManager.Instance != null && CombatManager.Instance.mapIsShowing && MapManager.Instance.allowSelection;
            }), "the run's map did not come up");

            MapGenerator map = MapGenerator.Instance;
            LocatedNode start = map.MapNodeToLocatedNode(map.GetStartMapNode());
            // The type is set, the node determines its encounter from it, and the node's map
            // object is initialized again with the new encounter info before it is selected.
            start.encounterType = new EncounterType(EncounterType.Type.TileShield);
            start.DetermineEncounter();
            map.mapNodes[start].Initialize(start.encounterInfo, start.node, map);
            map.mapNodes[start].OnSelected();
            // The event is expected to show two responses, and the first one is taken.
            Assert.True(GameHost.RunUntil(() => Object.FindObjectsOfType<DialogOption>().Length == 2), "the event's responses did not show");
            Object.FindObjectsOfType<DialogOption>()[0].TriggerClick();

            var selector = Object.FindObjectOfType<SigilTileSelector>();
            CardInBrowser[] cards = null;
            // Browser entries without an originalSigil are not deck cards and are left out.
            Assert.True(GameHost.RunUntil(() => (cards = selector.GetComponentsInChildren<CardInBrowser>().Where(c => c.originalSigil != null).ToArray()).Length > 0),
                "the deck did not show");
            CardInBrowser picked = cards.First(c => c.originalSigil.CountTilesOfType(Tile.TileTypes.Default) > 0);
            card = picked.originalSigil;
            picked.OnClickDown();
            Assert.True(GameHost.RunUntil(() => selector.GetComponentsInChildren<TileSelectorButton>().Length > 0), "the card's tiles did not show");
            // Confirms that the picked sigil is the deck's own object and not a copy shown only in
            // the browser.
            Assert.Contains(card, CardSetManager.Instance.GetUnsafePlayerCardSet().cards);
            return selector;
        }

        static GenericButtonManager Button(SigilTileSelector selector, string name)
        {
            // Transform.Find with a plain name looks only at the selector's direct children.
            return selector.transform.Find(name).GetComponent<GenericButtonManager>();
        }

        static void Click(GenericButtonManager button)
        {
            button.OnSelectDown();
            button.OnFullClick();
        }
    }
}
