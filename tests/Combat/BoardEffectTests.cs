// Cards whose effects act on the board, played in a running combat as the player plays them: spread and
// growth, removal and expiry, rotation, attribute changes on the board. The cards are dataset cards given
// the effect lists the project's data would give them.
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using Tests.Support;
using Xunit;

namespace Tests.Combat
{
    static class Play
    {
        /// <summary>
        /// The effects are appended to the definition Copy(true) returns, not to the one
        /// GetSigilDefinition gives.
        /// </summary>
        public static SigilDefinition Card(string name, params SigilEffect[] onPlay)
        {
            SigilDefinition card = new SigilDefinition.SigilReference { internalName = name }.GetSigilDefinition().Copy(true);
            card.onPlayEffects.effects.AddRange(onPlay);
            return card;
        }

        // Puts the card in hand unless it is there, places it at the first pose it fits and answers each board
        // prompt with the next sigil given; returns the card in the piles and the sigil it left on the board.
        public static (SigilDefinition card, SigilDefinition onBoard) FromHand(CombatManager combat, SigilDefinition card, params SigilDefinition[] answers)
        {
            // A card not yet in hand is added there, and the definition AddCard returns replaces
            // it for the rest of the play and in the returned pair.
            if (!combat.combatPiles[CombatPileType.InHand].Contains(card))
            {
                card = combat.AddCard(card, CombatPileType.InHand).Result;
            }
            // Uses the best starting pose; a refused placement fails the test here.
            Assert.True(combat.TryPlaceSigil(card, combat.boardManager.BestStartingPositionForSigil(card, true)));
            foreach (SigilDefinition target in answers)
            {
                // Each answer waits for its prompt, then selects the on-board entry holding that
                // definition; First throws if the sigil is not on the board.
                Assert.True(GameHost.RunUntil(() => SelectionManager.Instance.selectionState == SelectionManager.SelectionState.sigilOnBoardTargeting), "no board prompt");
                SelectionManager.Instance.OnSelectAction(combat.boardManager.AllOnBoardSigils().First(s => s.sigil == target));
            }
            Assert.True(GameHost.RunUntilIdle(), "the play did not finish");
            // mostRecentSigil is taken as the sigil this play left on the board, so it is read
            // only after the engine is idle.
            return (card, combat.mostRecentSigil);
        }
    }

    [Collection(EngineCollection.Name)]
    public class BoardEffectTests
    {
        static ShapeCollection<SigilDefinition> Board => CombatManager.mainBoard;

        [Fact]
        public void SpreadGrowthAndSpawningEnlargeTheSigilTheCardAndTheBoard()
        {
            CombatManager combat = GameHost.StartCombat();
            // A reference, not a definition: the spawn effect is given it, and the board count
            // below matches on its internalName.
            var guard = new SigilDefinition.SigilReference { internalName = "Persist_Guard" };

            var (card, onBoard) = Play.FromHand(combat, Play.Card("Persist_Strike",
                new SpawnSigilSpiralEffect { sigilToSpawn = guard, placementCount = 2 },
                new SigilSpreadEffect { spreadAmount = 1 },
                new GrowSigilShapeSpiralEffect { additionalTiles = 2 }));

            // The spread is measured on the board shape: more than 2 tiles, yet still only 1
            // Damage tile.
            Shape spread = Board.GetShapeOfObject(onBoard).Shape;
            Assert.True(spread.CountTiles() > 2);
            Assert.Equal(1, spread.CountTilesOfType(Tile.TileTypes.Damage));
            Assert.Equal(2, Board.ToList().Count(s => s._internalName == guard.internalName));
            // This count is taken on the card in the piles, not on the board shape checked above.
            Assert.Equal(4, card.CountTiles());
            Assert.Contains(card, combat.combatPiles[CombatPileType.DiscardPile]);
        }

        [Fact]
        public void RemovalRunsTheSigilsExpiryAndChippingTakesTiles()
        {
            CombatManager combat = GameHost.StartCombat();
            // The dust total is read first, so the expiry's single gain can be checked as a
            // difference of 1.
            int dust = CombatManager.combatStats.dustGained.encounterValue;
            SigilDefinition doomed = Play.Card("Persist_Strike");
            doomed.onExpireEffects.effects.Add(new GainDustEffect { onlyOncePerCombat = false });
            var (_, target) = Play.FromHand(combat, doomed);
            var (_, bystander) = Play.FromHand(combat, Play.Card("Persist_Guard"));

            // Only one board answer, target, is given, for the targeted removal; the chip set to
            // Universal is given none.
            var (_, remover) = Play.FromHand(combat, Play.Card("Persist_Bolt",
                new SigilTargetedRemoveEffect(),
                new SigilChipEffect { target = SigilChipEffect.ChipTarget.Universal }), target);

            Assert.False(Board.ContainsObject(target));
            Assert.True(target.isExpired);
            Assert.Equal(dust + 1, CombatManager.combatStats.dustGained.encounterValue);
            // After the universal chip, the bystander Guard has 1 tile and the Bolt itself has 2.
            Assert.Equal(1, Board.GetShapeOfObject(bystander).Shape.CountTiles());
            Assert.Equal(2, Board.GetShapeOfObject(remover).Shape.CountTiles());

            // A single-target chip on the bystander, which has 1 tile left, takes it off the
            // board.
            Play.FromHand(combat, Play.Card("Persist_Strike", new SigilChipEffect { target = SigilChipEffect.ChipTarget.SingleTarget }), bystander);

            Assert.False(Board.ContainsObject(bystander));
        }

        [Fact]
        public void RotatingTheBoardTurnsEverySigilWithItsRunes()
        {
            CombatManager combat = GameHost.StartCombat();
            var (_, first) = Play.FromHand(combat, Play.Card("Persist_Bolt"));
            // Each tile position of the first sigil is turned one step by hand and mapped to its
            // tile type, giving the layout expected after the board turns once clockwise.
            var before = Board.GetShapeOfObject(first).TransformedShape.Tiles.ToDictionary(t => t.Key.Rotated(new Rotation(1)), t => t.Value.Type);

            Play.FromHand(combat, Play.Card("Persist_Strike", new RotateBoardEffect { clockwiseRotation = 1 }));

            var after = Board.GetShapeOfObject(first).TransformedShape.Tiles.ToDictionary(t => t.Key, t => t.Value.Type);
            // Equal dictionaries mean each tile moved to its turned position and kept its type,
            // runes included.
            Assert.Equal(before, after);
        }

        [Fact]
        public void AttributesAreAddedConvertedAndTargetedOnOtherBoardSigils()
        {
            CombatManager combat = GameHost.StartCombat();
            var (_, other) = Play.FromHand(combat, Play.Card("Persist_Strike"));
            // The same attribute object is given to both add effects, and its type is the
            // conversion's source.
            var durable = new SpecialAttribute { type = SpecialAttribute.attributeType.Durable, stacks = 2 };

            // other is the answer to the targeted add's board prompt.
            var (_, self) = Play.FromHand(combat, Play.Card("Persist_Guard",
                new AddAttributesOnBoardEffect { attributeToAdd = durable },
                new ConvertAttributesOnBoardEffect { attributeBeforeConversion = durable.type, attributeAfterConversion = new SpecialAttribute { type = SpecialAttribute.attributeType.Unyielding, stacks = 1 } },
                new AddTargetedAttributeOnBoardEffect { attributeToAdd = durable }), other);

            // The add-on-board, conversion and targeted add are listed in that order; afterwards
            // self has no Unyielding, while other has Unyielding and 2 Durable stacks.
            Assert.False(self.HasAttribute(SpecialAttribute.attributeType.Unyielding));
            Assert.True(other.HasAttribute(SpecialAttribute.attributeType.Unyielding));
            Assert.Equal(2, other.GetAttributeStacks(SpecialAttribute.attributeType.Durable));
        }
    }
}
