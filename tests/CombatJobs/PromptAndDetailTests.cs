// The prompt's cancel button and the card detail viewer: a prompt is cancelled by its button, leaving
// the hand as it was; a sigil selected on the board shows its card's detail, which a key closes.
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using Tests.Combat;
using Tests.Support;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;
using static RenreDor.Combat.CombatPileType;

namespace Tests.CombatJobs
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel, so these tests take turns with the
    /// other engine tests on the one running game.
    /// </summary>
    [Collection(EngineCollection.Name)]
    public class PromptAndDetailTests
    {
        [Fact]
        public void APromptIsCancelledByItsButton()
        {
            CombatManager combat = GameHost.StartCombat();
            // The hand before the play, copied into a list so that the last check compares it with
            // the pile as it stands after the cancel.
            var hand = combat.combatPiles[InHand].ToList();
            // A strike that carries a discard effect aimed at the draw pile, so placing it opens
            // the prompt that is cancelled below.
            SigilDefinition card = combat.AddCard(HandPlay.Card("Persist_Strike", new DiscardTargetedCardEffect { targetPile = DrawPile }), InHand).Result;
            Assert.True(combat.TryPlaceSigil(card, combat.boardManager.BestStartingPositionForSigil(card, true)));
            Assert.True(GameHost.RunUntil(() => SelectionManager.Instance.InSpecialSelectionState()), "no prompt came up");

            Object.FindObjectOfType<CancelButtonController>().GetComponentInChildren<GenericButtonManager>().Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => !SelectionManager.Instance.InSpecialSelectionState() && GameHost.IsIdle()), "the prompt stayed up");
            // Each card held before the play is still in hand; extra cards in the pile don't fail
            // the check.
            Assert.All(hand, c => Assert.Contains(c, combat.combatPiles[InHand]));
        }

        [Fact]
        public void ASigilOnTheBoardShowsItsCardsDetail()
        {
            CombatManager combat = GameHost.StartCombat();
            HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike"));
            var viewer = CardDetailViewer.Instance;
            // The first sigil object whose card the main board holds, rather than one that is
            // still in hand.
            Sigil placed = Object.FindObjectsOfType<Sigil>().First(s => CombatManager.mainBoard.ContainsObject(s.sigil));

            placed.OnSelectAction();
            Assert.True(viewer.WasRecentlyOpen());
            Assert.True(viewer.transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(placed.sigil._internalName, viewer.GetComponentInChildren<FixedCardSupport>(true).GetCard().sigil._internalName);

            GameHost.RunUntil(() => false, 2);
            ControllerUIInputManager.GetMainInput().Combat.Cancel.Trigger(null, new Keyboard());
            Assert.False(viewer.transform.GetChild(0).gameObject.activeSelf);
            // The viewer's panel is already hidden, but it still counts as recently open for a
            // while, so frames run until that clears.
            Assert.True(GameHost.RunUntil(() => !viewer.WasRecentlyOpen()));
        }
    }
}
