// Trigger effects and dust, played in a running combat: a board sigil's trigger, a card's in-pile trigger and
// an activation of board triggers each fire their effect, never for their own card's play; dust meant once
// per combat pays once.
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.GameState;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using Tests.Support;
using Xunit;
using static RenreDor.Combat.CombatManager;

namespace Tests.Combat
{
    [Collection(EngineCollection.Name)]
    public class TriggerAndDustTests
    {
        /// <summary>
        /// Builds a dust effect with onlyOncePerCombat turned off, so each firing in the trigger
        /// test pays its full quantity again and the running totals can be summed.
        /// </summary>
        static GainDustEffect Dust(int quantity) => new GainDustEffect { quantity = quantity, onlyOncePerCombat = false };

        [Fact]
        public void BoardPileAndActivatedTriggersFireTheirEffectsButNotOnTheirOwnPlay()
        {
            CombatManager combat = GameHost.StartCombat();
            SigilDefinition reacting = Play.Card("Persist_Guard");
            reacting.inPileEffects.effects.Add(new InPileTriggerEffect { trigger = OnBoardTriggerEffect.TriggerType.SigilPlayed, effectToTrigger = Dust(10) });
            reacting = combat.AddCard(reacting, CombatPileType.InHand).Result;
            SigilDefinition watcher = Play.Card("Persist_Strike");
            watcher.onBoardEffects.effects.Add(new OnBoardTriggerEffect { trigger = OnBoardTriggerEffect.TriggerType.SigilPlayed, effectToTrigger = Dust(1) });
            watcher.onPlayerTurnStartEffects.effects.Add(Dust(100));
            // Totals are checked as differences from this starting encounter count.
            int dust = combatStats.dustGained.encounterValue;

            Play.FromHand(combat, watcher);
            // Only the card in hand pays here, 10 from its in-pile trigger; the watcher's own
            // SigilPlayed trigger does not fire for its own placement.
            Assert.Equal(dust += 10, combatStats.dustGained.encounterValue);

            Play.FromHand(combat, Play.Card("Persist_Strike", new ActivateOnBoardTriggersEffect { triggers = { SigilTrigger.SigilTriggerType.OnTurnStart } }));
            // 111 in all: 10 from the card in hand, 1 from the watcher seeing this play, and 100
            // from its turn-start effect that the activation runs.
            Assert.Equal(dust += 10 + 1 + 100, combatStats.dustGained.encounterValue);

            Play.FromHand(combat, reacting);
            // Only the watcher's 1 is added; the reacting card's in-pile trigger does not fire on
            // its own play.
            Assert.Equal(dust + 1, combatStats.dustGained.encounterValue);
        }

        [Fact]
        public void DustMeantOncePerCombatIsPaidOnlyOnTheFirstPlay()
        {
            CombatManager combat = GameHost.StartCombat();
            SaveUtility.metaProgressionData.hasSeenOrb = true;
            int dust = CardSetManager.Instance.CurrentDustCount;

            // The returned card is the one now in the piles, which is played again below.
            var (card, _) = Play.FromHand(combat, Play.Card("Persist_Strike", new GainDustEffect { quantity = 1 }));
            Assert.Equal(dust + 1, CardSetManager.Instance.CurrentDustCount);

            // MoveCard's task is not awaited, so frames run until idle before the card is played
            // from hand again.
            combat.MoveCard(card, CombatPileType.DiscardPile, CombatPileType.InHand).Forget();
            Assert.True(GameHost.RunUntilIdle());
            Play.FromHand(combat, card);
            // Still one above the start: the second play pays nothing.
            Assert.Equal(dust + 1, CardSetManager.Instance.CurrentDustCount);
        }
    }
}
