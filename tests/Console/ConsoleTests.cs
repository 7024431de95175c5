/*
 * Drives the in-game console by passing typed command strings to QuantumConsoleProcessor, then
 * checks the effect on the combat hand and on the player's card set, and what comes back when a
 * command names an unknown target or runs where nothing can take it. Both tests belong to the
 * shared engine collection, so xunit runs them one at a time against the same game host.
 */
using System;
using System.Linq;
using QFSW.QC;
using RenreDor.Combat;
using RenreDor.GameState;
using Tests.Support;
using Xunit;

namespace Tests.Console
{
    [Collection(EngineCollection.Name)]
    public class ConsoleTests
    {
        [Fact]
        public void TypedCommandsInACombatAddACardToTheHandAndReplaceTheDeckWithAPack()
        {
            CombatManager combat = GameHost.StartCombat();
            int handCount = combat.GetPileCount(CombatPileType.InHand);
            // The test first confirms the card is absent, so the later Contains can only pass if
            // the command added it.
            Assert.DoesNotContain(combat.GetPileSigils(CombatPileType.InHand), c => c._internalName == "Glass_Bolt");

            QuantumConsoleProcessor.InvokeCommand("add card to hand Glass_Bolt");
            // RunUntil runs engine frames until the hand is exactly one card larger. The test
            // expects the card to arrive only after frames run; if it never does, the assertion
            // fails with this message.
            Assert.True(GameHost.RunUntil(() => combat.GetPileCount(CombatPileType.InHand) == handCount + 1), "the card did not reach the hand");
            Assert.Contains(combat.GetPileSigils(CombatPileType.InHand), c => c._internalName == "Glass_Bolt");

            QuantumConsoleProcessor.InvokeCommand("Replace Pack With Pack Burn_GrabBag");
            // No frames run before this check, so the pack swap is expected to take effect within
            // the call. Assert.Equal also compares order, so the deck must list these four cards
            // in this sequence.
            Assert.Equal(new[] { "Burn_Bolt", "Burn_Blaze", "Burn_Ember", "Burn_Scorch" }, CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Select(c => c._internalName));

            // Each of the three bad inputs is expected to raise ArgumentException: an unknown pile
            // name, an unknown card name and an unknown pack name.
            Assert.Throws<ArgumentException>(() => QuantumConsoleProcessor.InvokeCommand("Add Card To Pocket Glass_Bolt"));
            Assert.Throws<ArgumentException>(() => QuantumConsoleProcessor.InvokeCommand("Add Card To Hand No_Such_Card"));
            Assert.Throws<ArgumentException>(() => QuantumConsoleProcessor.InvokeCommand("Replace Pack With Pack No_Such_Pack"));
        }

        [Fact]
        public void AtTheMainMenuInstanceCommandsHaveNothingToRunOnAndStaticOnesOnlyLog()
        {
            GameHost.StartToMainMenu();

            Assert.Throws<InvalidOperationException>(() => QuantumConsoleProcessor.InvokeCommand("Deck Replace All In Pack Burn_GrabBag"));
            // At the menu, the instance command above throws InvalidOperationException, but "Clear
            // Deck" returns null instead of throwing.
            Assert.Null(QuantumConsoleProcessor.InvokeCommand("Clear Deck"));
        }
    }
}
