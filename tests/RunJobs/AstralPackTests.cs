// The astral node the map places halfway through the first act: its figure offers a card pack; the player picks one
// of the packs offered, it opens and the card picked from it joins the deck. Leaving keeps the deck.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using RenreDor.Map;
using RenreDor.Sigils.Definitions;
using Tests.Support;
using Xunit;

namespace Tests.RunJobs
{
    /// <summary>
    /// Shares the EngineCollection collection, so its cases run one at a time.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class AstralPackTests
    {
        /// <summary>
        /// Returns the reward browser's cards that carry a sigil and leaves out any whose
        /// originalSigil is null.
        /// </summary>
        static CardInRewardBrowser[] Offered() => SelectionManager.Instance.GetRewardBrowser().GetComponentsInChildren<CardInRewardBrowser>().Where(c => c.originalSigil != null).ToArray();

        [Theory]
        [InlineData("Open a pack")]
        [InlineData("Leave")]
        public void TheAstralNodeOffersACardPackWhoseCardJoinsTheDeck(string answer)
        {
            GameHost.StartCombat();
            RunPlay.WinFight();
            // After the first fight is won, WalkTo plays each node on the way to the astral node
            // and stops before it, which is then selected.
            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.Astral).OnSelected();
            var deck = CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Select(c => c._internalName).ToList();

            CardInRewardBrowser[] packs = null;
            // Prefer(answer) picks the dialog option whose text contains the answer, and with
            // skipRewards off, the pack offer is not skipped; packs keeps the last lookup, and the
            // wait ends when either the map comes back or packs are offered.
            Assert.True(RunPlay.Advance(() => RunPlay.OnMap() || (packs = Offered()).Length > 0, RunPlay.Prefer(answer), skipRewards: false), "the astral encounter did not end");
            if (answer == "Leave")
            {
                // On leaving, the deck's names stay the same, in the same order.
                Assert.Equal(deck, CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Select(c => c._internalName));
                return;
            }
            Assert.All(packs, p => Assert.IsType<CardPackSigilDefintion>(p.originalSigil));
            var pack = (CardPackSigilDefintion)packs[0].originalSigil;
            // The pack must allow exactly one card pack, and its sigils' internal names are what
            // the opened pack may offer.
            var contents = CardSetManager.Instance.GetUnsafeSigilRefsFromPack(pack.allowedCardPacks.GetCardPacks().Single()).Select(r => r.internalName).ToList();
            packs[0].OnClickDown();

            CardInRewardBrowser[] cards = null;
            // The wait ends once cards other than packs are offered, meaning the pack has opened.
            Assert.True(RunPlay.Advance(() => (cards = Offered().Where(c => !(c.originalSigil is CardPackSigilDefintion)).ToArray()).Length > 0, skipRewards: false), "the pack did not open");
            Assert.All(cards, c => Assert.Contains(c.originalSigil._internalName, contents));
            string picked = cards[0].originalSigil._internalName;
            cards[0].OnClickDown();
            Assert.True(RunPlay.Advance(RunPlay.OnMap), "the map did not come back");
            // Both sides are sorted, so only the contents count: the old deck plus the picked
            // card, wherever it lands.
            Assert.Equal(deck.Append(picked).OrderBy(n => n), CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Select(c => c._internalName).OrderBy(n => n));
        }
    }
}
