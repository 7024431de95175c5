// Card change effects: keywords, shapes and runes of the cards an effect names, each played
// from hand in a running combat through HandPlay (CardFlowTests.cs).
using System.Linq;
using RenreDor.Combat;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using Tests.Support;
using UnityEngine;
using Xunit;
using static RenreDor.Combat.CombatPileType;
using Attr = RenreDor.Sigils.Definitions.SpecialAttribute.attributeType;

namespace Tests.Combat
{
    [Collection(EngineCollection.Name)]
    public class CardChangeTests
    {
        static SpecialAttribute A(Attr type, int stacks = 1) => new SpecialAttribute { type = type, stacks = stacks };

        static int Runes(SigilDefinition card, Tile.TileTypes type) => card._defaultShape.shape.CountTilesOfType(type);

        [Fact]
        public void PropertyAndShapeChangesLandOnTheCardsTheyName()
        {
            CombatManager combat = GameHost.StartCombat();
            var piles = combat.combatPiles;

            // This card gains Persist and loses Eternal, its card in the deck and its sigil on the board.
            SigilDefinition self = HandPlay.Card("Persist_Strike", new ChangeThisCardPropertiesEffect { attributesToAdd = { A(Attr.Persist, 2) }, attributesToRemove = { A(Attr.Eternal) } });
            self.AddDefaultAttribute(A(Attr.Eternal));
            self = HandPlay.FromHand(combat, self);
            Assert.Equal(2, self.GetAttributeStacks(Attr.Persist));
            Assert.False(self.HasAttribute(Attr.Eternal));
            Assert.Equal(2, combat.mostRecentSigil.GetAttributeStacks(Attr.Persist));

            // The chosen card gains Retain and is discarded.
            SigilDefinition chosen = HandPlay.StarterInHand(combat);
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new ChangeTargetedCardPropertiesEffect { attributesToAdd = { A(Attr.Retain) }, discardAfterward = true }),
                () => HandPlay.PickInHand(chosen));
            Assert.True(chosen.HasAttribute(Attr.Retain));
            Assert.Contains(chosen, piles[DiscardPile]);

            // Every card in hand but one with Retain gains Eternal; the played card is left out.
            SigilDefinition retained = HandPlay.Card("Persist_Guard");
            retained.AddDefaultAttribute(A(Attr.Retain));
            retained = combat.AddCard(retained, InHand).Result;
            SigilDefinition group = HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new ChangeCardGroupPropertiesEffect { attributesToAdd = { A(Attr.Eternal) }, mustNotHaveTheseKeywords = { Attr.Retain } }));
            Assert.All(piles[InHand].Where(c => c != retained), c => Assert.True(c.HasAttribute(Attr.Eternal)));
            Assert.False(retained.HasAttribute(Attr.Eternal));
            Assert.False(group.HasAttribute(Attr.Eternal));

            // The sigil on the board gains Durable and loses Eternal; its card keeps Eternal.
            SigilDefinition boardCard = HandPlay.Card("Persist_Strike", new ChangeSigilOnBoardPropertiesEffect { attributesToAdd = { A(Attr.Durable, 2) }, attributesToRemove = { Attr.Eternal } });
            boardCard.AddDefaultAttribute(A(Attr.Eternal));
            boardCard = HandPlay.FromHand(combat, boardCard);
            Assert.Equal(2, combat.mostRecentSigil.GetAttributeStacks(Attr.Durable));
            Assert.False(combat.mostRecentSigil.HasAttribute(Attr.Eternal));
            Assert.True(boardCard.HasAttribute(Attr.Eternal));

            // A chosen card takes this Bolt's shape; two chosen cards swap shapes; the forced shape
            // replaces the played card's.
            SigilDefinition reshaped = HandPlay.StarterInHand(combat, c => c.CountTiles() == 2);
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Bolt", new ChangeTargetedCardShapeEffect()), () => HandPlay.PickInHand(reshaped));
            Assert.Equal(3, reshaped.CountTiles());
            SigilDefinition other = HandPlay.StarterInHand(combat, c => c.CountTiles() == 2);
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new TargetedCardSwapShapeEffect()), () =>
            {
                HandPlay.PickInHand(reshaped);
                EngineLoop.RunFrame();
                HandPlay.PickInHand(other);
            });
            Assert.Equal(2, reshaped.CountTiles());
            Assert.Equal(3, other.CountTiles());
            Shape bolt = HandPlay.Card("Persist_Bolt")._defaultShape.shape;
            SigilDefinition forced = HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new ForceCardChangeShapeEffect { newShape = bolt }));
            Assert.Equal(3, forced.CountTiles());
        }

        [Fact]
        public void RunesAndInfusionsChangeTheTilesAndKeywordsOfTheCardsTheyMatch()
        {
            CombatManager combat = GameHost.StartCombat();
            var piles = combat.combatPiles;

            // Applying a board sigil's runes again strikes the enemy as its placement did.
            var enemy = RenreDor.Combat.Enemies.Enemy.GetEnemies().First();
            int health = enemy.state.curHealth;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike"));
            SigilDefinition striker = combat.mostRecentSigil;
            int struck = health - enemy.state.curHealth;
            Assert.True(struck > 0);
            health = enemy.state.curHealth;
            SigilDefinition applier = HandPlay.Card("Persist_Strike", new ApplyRunesEffect { isTargeted = true });
            Shape blank = applier._defaultShape.shape.Copy();
            blank.SwapTileTypes(Tile.TileTypes.Damage, Tile.TileTypes.Default, true);
            applier.SetShape(blank, true);
            HandPlay.FromHand(combat, applier, () => HandPlay.PickOnBoard(striker));
            Assert.Equal(struck, health - enemy.state.curHealth);

            // Infusions by keyword, name, rune and tile count reach every matching card in the piles.
            SigilDefinition kept = HandPlay.Card("Persist_Guard");
            kept.AddDefaultAttribute(A(Attr.Retain));
            kept = combat.AddCard(kept, DrawPile).Result;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Guard",
                new InfuseAllCardsWithKeywordConditionEffect { mustHaveTheseAttributes = { Attr.Retain }, attributesToAdd = { A(Attr.Eternal) } },
                new InfuseAllCardsWithNameEffect { sigilToInfuse = new SigilDefinition.SigilReference("Persist_Guard"), attributesToAdd = { A(Attr.Persist, 2) } },
                new InfuseAllCardsWithRuneEffect { mustHaveTheseRunes = { Tile.TileTypes.Damage }, attributesToAdd = { A(Attr.Focus) } },
                new InfuseAllCardsWithShapeEffect { tileCount = 3, attributesToAdd = { A(Attr.Durable) } }));
            var all = combat.AllCards();
            Assert.All(all, c => Assert.Equal(c == kept, c.HasAttribute(Attr.Eternal)));
            Assert.All(all, c => Assert.Equal(c._internalName == "Persist_Guard", c.HasAttribute(Attr.Persist)));
            Assert.All(all, c => Assert.Equal(Runes(c, Tile.TileTypes.Damage) > 0, c.HasAttribute(Attr.Focus)));
            Assert.All(all, c => Assert.Equal(c.CountTiles() == 3, c.HasAttribute(Attr.Durable)));

            // A Bolt's own runes: a shield rune added; its attack runes swapped to shield; all faded.
            SigilDefinition added = HandPlay.FromHand(combat, HandPlay.Card("Persist_Bolt", new SelfCardAddRunesEffect { addedTileType = Tile.TileTypes.Shield }));
            Assert.Equal((2, 1), (Runes(added, Tile.TileTypes.Damage), Runes(added, Tile.TileTypes.Shield)));
            SigilDefinition swapped = HandPlay.FromHand(combat, HandPlay.Card("Persist_Bolt", new TargetedCardSwapRunesEffect { targetSelf = true }));
            Assert.Equal((0, 2), (Runes(swapped, Tile.TileTypes.Damage), Runes(swapped, Tile.TileTypes.Shield)));
            SigilDefinition faded = HandPlay.FromHand(combat, HandPlay.Card("Persist_Bolt", new SelfCardRemoveAllRunesEffect()));
            Assert.Empty(faded.AllRunes());
            Assert.Equal(2, faded.runeFadePositions.Count);

            // A chosen card in hand gains a shield rune; every card in the draw pile an attack rune.
            SigilDefinition chosen = HandPlay.StarterInHand(combat);
            int shields = Runes(chosen, Tile.TileTypes.Shield);
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Guard", new TargetedCardAddRunesEffect { addedTileType = Tile.TileTypes.Shield }), () => HandPlay.PickInHand(chosen));
            Assert.Equal(shields + 1, Runes(chosen, Tile.TileTypes.Shield));
            var attacks = piles[DrawPile].ToDictionary(c => c, c => Runes(c, Tile.TileTypes.Damage));
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Guard", new CardPileAddRunesEffect { affectedPiles = { DrawPile } }));
            Assert.All(attacks, pair => Assert.Equal(pair.Value + 1, Runes(pair.Key, Tile.TileTypes.Damage)));

            // A sigil on the board that reinfuses exhausted runes: an exhausted Guard's shield rune goes
            // to the card in hand the player picks.
            SigilDefinition reinfuser = HandPlay.Card("Persist_Guard");
            reinfuser.onBoardEffects.effects.Add(new OnBoardReinfuseRunesEffect());
            HandPlay.FromHand(combat, reinfuser);
            SigilDefinition infused = HandPlay.StarterInHand(combat, c => Runes(c, Tile.TileTypes.Default) > 0);
            int before = Runes(infused, Tile.TileTypes.Shield);
            SigilDefinition exhausted = HandPlay.Card("Persist_Guard");
            exhausted.AddDefaultAttribute(A(Attr.Exhaust));
            HandPlay.FromHand(combat, exhausted, () => HandPlay.PickInHand(infused));
            Assert.Equal(before + 1, Runes(infused, Tile.TileTypes.Shield));

        }
    }
}
