// Hand cards by controller: a gamepad player's next turn starts with the first playable card in hand
// focused; the stick moves the focus along the hand, the gamepad's select picks it up and a second select places it
// on the board.
using System.Linq;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using Tests.Support;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class HandByControllerTests
    {
        [Fact]
        public void AGamepadPlayerPicksUpTheFocusedCardAndPlacesIt()
        {
            CombatManager combat = GameHost.StartCombat();
            Pad.NextTurn(combat);
            SelectionManager selection = SelectionManager.Instance;
            Assert.NotNull(selection.hoveredCard);
            Assert.True(selection.hoveredCard.GetAnimatorPlayability());
            var card = selection.hoveredCard.sigil;

            Pad.Keys.Select_ControllerOnly.Trigger(null, new Gamepad());
            Assert.True(selection.HasSigilInHand());
            Assert.Same(card, combat.boardManager.SigilInHand.sigil);
            Pad.Keys.Select_ControllerOnly.Trigger(null, new Gamepad());
            Assert.True(GameHost.RunUntil(() => !combat.combatPiles[CombatPileType.InHand].Contains(card) && GameHost.IsIdle()), "the card was not played");
        }

        [Fact]
        public void TheStickMovesTheFocusToTheNeighbouringCardAndStopsAtTheHandsEnd()
        {
            Pad.NextTurn(GameHost.StartCombat());
            SelectionManager selection = SelectionManager.Instance;
            int first = selection.controllerSelectedCardIndex;
            Card focused = selection.hoveredCard;

            Pad.Keys.Move_Axis.Trigger(new Vector2(1, 0), new Gamepad());
            Assert.True(GameHost.RunUntil(() => selection.controllerSelectedCardIndex == first + 1), "the focus did not move right");
            Assert.NotSame(focused, selection.hoveredCard);
            for (int i = 0; i <= first + 1; i++)
            {
                Pad.Keys.Move_Axis.Trigger(new Vector2(-1, 0), new Gamepad());
                GameHost.RunUntil(() => false, 30);
            }
            Assert.Equal(0, selection.controllerSelectedCardIndex);
            Assert.NotNull(selection.hoveredCard);
        }
    }

    /// <summary>A gamepad in the player's hands: its stick moved (controller mode), the turn ended with the end-turn button and
    /// the next one's help popups closed with their continue button.</summary>
    static class Pad
    {
        public static MainInput.CombatActions Keys => ControllerUIInputManager.GetMainInput().Combat;

        public static GenericButtonManager Button(string name) => Object.FindObjectsOfType<GenericButtonManager>().Single(b => b.name == name);

        public static void NextTurn(CombatManager combat)
        {
            Keys.Move_Axis.Trigger(new Vector2(0, -1), new Gamepad());
            int turns = CombatManager.combatStats.turnsCompleted.encounterValue;
            var endTurn = Object.FindObjectOfType<EndTurnButtonManager>().button;
            endTurn.OnSelectDown();
            endTurn.OnFullClick();
            Assert.True(GameHost.RunUntil(() =>
            {
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    Button("ContinueButton").Selected.Invoke();
                }
                return CombatManager.combatStats.turnsCompleted.encounterValue > turns && GameHost.IsIdle();
            }), "the next turn did not start");
        }
    }
}
