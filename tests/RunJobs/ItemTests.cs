// An item taken as the first boss's reward acts in combat: the satchel draws two more cards at the next act's first
// turn; skipped, the hand is drawn as before.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using Xunit;

namespace Tests.RunJobs
{
    /// <summary>
    /// Shares the EngineCollection collection, so each case runs alone.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class ItemTests
    {
        /// <summary>
        /// Lists the reward browser's cards that carry a sigil and leaves out entries with none.
        /// </summary>
        static CardInRewardBrowser[] Offered() => SelectionManager.Instance.GetRewardBrowser().GetComponentsInChildren<CardInRewardBrowser>().Where(c => c.originalSigil != null).ToArray();

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnItemTakenFromTheBossActsInTheNextCombat(bool take)
        {
            // The hand at the first combat's first turn is the baseline for the next act's first
            // turn.
            int hand = GameHost.StartCombat().GetPileCount(CombatPileType.InHand);
            RunPlay.WinFight();
            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.BossCombat).OnSelected();
            Assert.True(RunPlay.UntilTurn(), "the boss fight did not start");
            RunPlay.WinFight();

            // After the boss, a card reward comes first and is skipped; the item is offered after
            // it.
            Assert.True(RunPlay.Advance(() => Offered().Length > 0, skipRewards: false), "no card was offered");
            RunPlay.Skip();
            CardInRewardBrowser satchel = null;
            // FirstOrDefault gives null until the TurnZero_DrawCards item is on offer, so the wait
            // continues until then.
            Assert.True(RunPlay.Advance(() => (satchel = Offered().FirstOrDefault(c => c.originalSigil is ItemSigilDefintion item && item.itemkey == ItemKey.TurnZero_DrawCards)) != null, skipRewards: false),
                "the item was not offered");
            if (take)
            {
                satchel.OnClickDown();
            }
            // When the satchel is not taken, the Advance inside Pick skips the pending item reward
            // before the first combat node of the next act is picked.
            RunPlay.Pick(EncounterType.Type.Combat);
            Assert.True(RunPlay.UntilTurn(), "the next act's first combat did not start");

            Assert.Equal(take, ItemDataManager.GetCurrentItems().items.Contains(ItemKey.TurnZero_DrawCards));
            // Taken, the satchel adds two cards to the opening hand, for example 5 becomes 7;
            // skipped, the hand equals the baseline.
            Assert.Equal(take ? hand + 2 : hand, CombatManager.Instance.GetPileCount(CombatPileType.InHand));
        }
    }
}
