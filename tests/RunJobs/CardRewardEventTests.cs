// The card-reward event on the map ("A sigil lies on the path"): taking the sigil offers three cards and the picked
// one joins the deck; leaving keeps the deck.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using RenreDor.Map;
using Tests.Support;
using Xunit;

namespace Tests.RunJobs
{
    /// <summary>
    /// The class shares the EngineCollection collection, so its cases run serially.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class CardRewardEventTests
    {
        [Theory]
        [InlineData("Take the sigil")]
        [InlineData("Leave")]
        public void TheSigilOnThePathOffersThreeCardsAndThePickedOneJoinsTheDeck(string answer)
        {
            GameHost.StartCombat();
            RunPlay.WinFight();
            // CardAddition_Basic is the node type of this event, and WalkTo stops before it.
            RunPlay.WalkTo(n => n.encounterType.type == EncounterType.Type.CardAddition_Basic).OnSelected();
            int deck = CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Count;

            RewardBrowser browser = SelectionManager.Instance.GetRewardBrowser();
            CardInRewardBrowser[] offered = null;
            // The wait ends either back on the map (Leave) or once cards with a sigil are offered;
            // skipRewards is off so the offer stays up to be picked from.
            Assert.True(RunPlay.Advance(() => RunPlay.OnMap() || (offered = browser.GetComponentsInChildren<CardInRewardBrowser>().Where(c => c.originalSigil != null).ToArray()).Length > 0,
                RunPlay.Prefer(answer), skipRewards: false), "the event did not end");
            if (answer == "Leave")
            {
                // On leaving, only the deck's size is compared, and it must be unchanged.
                Assert.Equal(deck, CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Count);
                return;
            }
            Assert.Equal(3, offered.Length);
            string picked = offered[0].originalSigil._internalName;
            offered[0].OnClickDown();
            // Advance's default skipRewards may skip any reward that follows until the map
            // returns.
            Assert.True(RunPlay.Advance(RunPlay.OnMap), "the map did not come back");
            // Picking the first card adds exactly one card, and that card's name is in the deck.
            Assert.Equal(deck + 1, CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Count);
            Assert.Contains(picked, CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Select(c => c._internalName));
        }
    }
}
