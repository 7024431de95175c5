// Card flow effects: each played from hand on a card built from a dataset card, the way a
// card's data would carry it, in a running combat; prompts answered by clicking as the player does.
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Geometry;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using Tests.Support;
using UnityEngine.Events;
using Xunit;
using Object = UnityEngine.Object;
using static RenreDor.Combat.CombatPileType;
using Attr = RenreDor.Sigils.Definitions.SpecialAttribute.attributeType;

namespace Tests.Combat
{
    [Collection(EngineCollection.Name)]
    public class CardFlowTests
    {
        [Fact]
        public void DrawsDiscardsAndTutorsMoveTheCardsTheirFieldsName()
        {
            CombatManager combat = GameHost.StartCombat();
            var piles = combat.combatPiles;

            // Draw one, infused with Eternal and a shield rune, and a copy of it to hand.
            SigilDefinition top = piles[DrawPile].First.Value;
            int shields = top._defaultShape.shape.CountTilesOfType(Tile.TileTypes.Shield);
            int handCount = piles[InHand].Count;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new DrawCardEffect(1)
            {
                attributesToAdd = { new SpecialAttribute { type = Attr.Eternal, stacks = 1 } },
                duplicateCardsDrawn = true,
                infuseWithRune = true,
                infuseWithRuneType = Tile.TileTypes.Shield
            }));
            Assert.Equal(handCount + 2, piles[InHand].Count);
            Assert.Equal(2, piles[InHand].Count(c => c._internalName == top._internalName && c.HasAttribute(Attr.Eternal)
                && c._defaultShape.shape.CountTilesOfType(Tile.TileTypes.Shield) == shields + 1));
            Assert.Contains(top, piles[InHand]);

            // A chosen card goes back on top of the draw pile.
            SigilDefinition chosen = HandPlay.StarterInHand(combat);
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new DiscardTargetedCardEffect { targetPile = DrawPile }), () => HandPlay.PickInHand(chosen));
            Assert.Same(chosen, piles[DrawPile].First.Value);
            Assert.DoesNotContain(chosen, piles[InHand]);

            // The whole hand is discarded and as many cards drawn: the draw pile's cards come first. An Everbound
            // card stays in hand and loses a stack.
            var drawn = piles[DrawPile].ToList();
            SigilDefinition everbound = HandPlay.StarterInHand(combat);
            everbound.AddDefaultAttribute(new SpecialAttribute { type = Attr.Everbound, stacks = 2 });
            handCount = piles[InHand].Count;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new DiscardAllCardsThenDrawEffect()));
            Assert.Equal(handCount, piles[InHand].Count);
            Assert.Equal(1, everbound.GetAttributeStacks(Attr.Everbound, false));
            Assert.All(drawn, c => Assert.Contains(c, piles[InHand]));

            // Drawing until the hand holds two more.
            int threshold = piles[InHand].Count + 2;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new DrawCardUntilThresholdEffect { threshold = new SmartValue(threshold) }));
            Assert.Equal(threshold, piles[InHand].Count);

            // A card chosen from the discard pile goes on top of the draw pile, then is tutored back to
            // hand with Persist; shuffling the draw pile brings an Eager card at its bottom to the top.
            SigilDefinition played = piles[DiscardPile].Last.Value;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new TopOfDrawPileEffect { sourcePile = DiscardPile }), () => HandPlay.PickInBrowser(played));
            Assert.Same(played, piles[DrawPile].First.Value);
            SigilDefinition eager = HandPlay.Card("Persist_Guard");
            eager.AddDefaultAttribute(new SpecialAttribute { type = Attr.Eager, stacks = 1 });
            eager = combat.AddCard(eager, DrawPile).Result;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike",
                new TutorEffect { attributesToAdd = { new SpecialAttribute { type = Attr.Persist, stacks = 2 } } },
                new ShufflePileEffect { pileToShuffle = DrawPile }), () => HandPlay.PickInBrowser(played));
            Assert.Contains(played, piles[InHand]);
            Assert.Equal(2, played.GetAttributeStacks(Attr.Persist));
            Assert.DoesNotContain(played, piles[DrawPile]);
            Assert.Same(eager, piles[DrawPile].First.Value);

            // A card that tutors itself from the play area comes back to hand instead of the discard pile.
            SigilDefinition returning = HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike",
                new TutorThisCardEffect { allowedSourcePiles = { PlayArea } }));
            Assert.Contains(returning, piles[InHand]);
            Assert.DoesNotContain(returning, piles[DiscardPile]);
        }

        [Fact]
        public void CreatedClonedSplitAndTransformedCardsLandWhereTheirEffectsSay()
        {
            CombatManager combat = GameHost.StartCombat();
            var piles = combat.combatPiles;

            // Two Guards into the discard pile, inheriting this card's Persist.
            SigilDefinition creator = HandPlay.Card("Persist_Strike", new CreateCardEffect
            {
                toCreateSigil = new SigilDefinition.SigilReference("Persist_Guard"),
                quantity = new SmartValue(2),
                destinationPile = DiscardPile,
                attributesToInherit = { Attr.Persist }
            });
            creator.AddDefaultAttribute(new SpecialAttribute { type = Attr.Persist, stacks = 3 });
            HandPlay.FromHand(combat, creator);
            Assert.Equal(2, piles[DiscardPile].Count(c => c._internalName == "Persist_Guard" && c.GetAttributeStacks(Attr.Persist) == 3));

            // A random card from the given set into hand; two clones of this card into the draw pile.
            int handCount = piles[InHand].Count;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new CreateRandomSigilEffect { sigilsToPickFrom = { HandPlay.Card("Persist_Bolt") } }));
            Assert.Equal(handCount + 1, piles[InHand].Count);
            Assert.Equal("Persist_Bolt", piles[InHand].Last.Value._internalName);
            int drawCount = piles[DrawPile].Count;
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Bolt", new SelfCardCloneEffect { copyCount = new SmartValue(2), destinationPile = DrawPile }));
            Assert.Equal(drawCount + 2, piles[DrawPile].Count);
            Assert.All(piles[DrawPile].Skip(drawCount), c => Assert.IsType<SelfCardCloneEffect>(c.onPlayEffects.effects.Single()));

            // The chosen card is exhausted and comes back as one card for each half of its shape.
            SigilDefinition split = HandPlay.StarterInHand(combat);
            int tiles = split.CountTiles();
            var before = piles[InHand].ToList();
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new ExhaustCardAndSplitEffect()), () => HandPlay.PickInHand(split));
            Assert.Contains(split, piles[TrashPile]);
            var halves = piles[InHand].Except(before).ToList();
            Assert.Equal(2, halves.Count);
            Assert.Equal(tiles, halves.Sum(c => c.CountTiles()));

            // The played card becomes a Bolt for the rest of the combat.
            SigilDefinition transformed = HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike", new TransformEffect { toTransformSigil = new SigilDefinition.SigilReference("Persist_Bolt") }));
            Assert.Contains(transformed, piles[DiscardPile]);
            Assert.Equal("Persist_Bolt", transformed._internalName);
            Assert.Equal(3, transformed.CountTiles());

            // An Exhaust card goes to the trash, and a discarded card that tutors itself when a card
            // is exhausted comes to hand.
            var waiting = HandPlay.Card("Persist_Guard");
            waiting.inPileEffects.effects.Add(new TutorThisCardOnEventEffect { allowedSourcePiles = { DiscardPile }, triggerType = OnBoardTriggerEffect.TriggerType.CardExhausted });
            waiting = combat.AddCard(waiting, DiscardPile).Result;
            SigilDefinition exhausting = HandPlay.Card("Persist_Strike");
            exhausting.AddDefaultAttribute(new SpecialAttribute { type = Attr.Exhaust, stacks = 1 });
            exhausting = HandPlay.FromHand(combat, exhausting);
            Assert.Contains(exhausting, piles[TrashPile]);
            Assert.Contains(waiting, piles[InHand]);
        }
    }

    /// <summary>
    /// Plays cards as the player does: into hand through CombatManager.AddCard, dropped where the board
    /// first fits them, prompts answered by clicks, frames run until the combat waits on the player.
    /// </summary>
    static class HandPlay
    {
        /// <summary>A fresh copy of a dataset card carrying the given on-play effects.</summary>
        public static SigilDefinition Card(string name, params SigilEffect[] effects)
        {
            SigilDefinition card = new SigilDefinition.SigilReference(name).GetSigilDefinition().Copy(true);
            card.onPlayEffects.effects = new List<SigilEffect>(effects);
            return card;
        }

        /// <summary>Adds the card to hand and plays it; each answer is given when a prompt is up. Returns the card in the piles.</summary>
        public static SigilDefinition FromHand(CombatManager combat, SigilDefinition template, params Action[] answers)
        {
            SigilDefinition card = combat.AddCard(template, InHand).Result;
            bool placed = false;
            UnityAction done = () => placed = true;
            combat.OnAfterSigilPlaced.AddListener(done);
            Assert.True(combat.TryPlaceSigil(card, combat.boardManager.BestStartingPositionForSigil(card, true)), "the card found no place");
            foreach (Action answer in answers)
            {
                Assert.True(GameHost.RunUntil(() => SelectionManager.Instance.InSpecialSelectionState()), "no prompt came up");
                answer();
                Assert.True(GameHost.RunUntil(() => !SelectionManager.Instance.InSpecialSelectionState()), "the prompt stayed up");
            }
            Assert.True(GameHost.RunUntil(() => placed && GameHost.IsIdle()), "the play did not finish");
            combat.OnAfterSigilPlaced.RemoveListener(done);
            return card;
        }

        /// <summary>A card in hand the player can click (one dealt at the turn start), matching the condition if given.</summary>
        public static SigilDefinition StarterInHand(CombatManager combat, Func<SigilDefinition, bool> condition = null)
        {
            return combat.combatPiles[InHand].First(c => (condition == null || condition(c)) && Object.FindObjectsOfType<Card>().Any(v => v.sigil == c));
        }

        public static void PickInHand(SigilDefinition card)
        {
            SelectionManager.Instance.OnClickDownCard(Object.FindObjectsOfType<Card>().First(v => v.sigil == card));
        }

        public static void PickInBrowser(SigilDefinition card)
        {
            Object.FindObjectsOfType<CardInBrowser>().First(v => v.originalSigil == card).OnClickDown();
        }

        public static void PickOnBoard(SigilDefinition sigil)
        {
            Object.FindObjectsOfType<Sigil>().First(v => v.sigil == sigil).OnSelectAction();
        }
    }
}
