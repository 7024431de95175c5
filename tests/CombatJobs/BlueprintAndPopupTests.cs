// Blueprints and help popups: a held card released as a blueprint before the blueprint help was seen
// stays held; the help comes up at a turn start once enough encounters were met, with no back button on its one
// page, and its continue button closes it; after that the same release places the blueprint on the board.
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.GameState;
using Tests.Support;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class BlueprintAndPopupTests
    {
        [Fact]
        public void ABlueprintIsPlacedOnceItsHelpWasSeenAndClosed()
        {
            CombatManager combat = GameHost.StartCombat();
            SelectionManager selection = SelectionManager.Instance;
            var popups = FullScreenPopupManager.Instance;
            Pad.NextTurn(combat);

            Pad.Keys.Select_ControllerOnly.Trigger(null, new Gamepad());
            var held = combat.boardManager.SigilInHand;
            Pad.Keys.PreviewInteractUp.Trigger(null, new Gamepad());
            Assert.Same(held, combat.boardManager.SigilInHand);
            Assert.False(combat.boardManager.SigilIsInPreview(held.sigil));
            Pad.Keys.Cancel.Trigger(null, new Gamepad());
            Assert.False(selection.HasSigilInHand());

            // Past five encounters the next turn start shows the blueprint help.
            EncounterSetManager.Instance.encountersLoaded = 6;
            var endTurn = Object.FindObjectOfType<EndTurnButtonManager>().button;
            endTurn.OnSelectDown();
            endTurn.OnFullClick();
            Assert.True(GameHost.RunUntil(popups.IsShowing), "no help popup came up");
            Assert.False(System.Linq.Enumerable.Single(popups.GetComponentsInChildren<GenericButtonManager>(true), b => b.name == "BackButton").gameObject.activeSelf);
            Assert.True(GameHost.RunUntil(() =>
            {
                if (popups.IsShowing())
                {
                    Pad.Button("ContinueButton").Selected.Invoke();
                }
                return !popups.IsShowing() && GameHost.IsIdle();
            }), "the popups did not close");
            Assert.True(FullScreenPopupManager.EventHasOccurred(FullScreenPopupManager.PopupEventKey.Blueprints));

            Pad.Keys.Select_ControllerOnly.Trigger(null, new Gamepad());
            held = combat.boardManager.SigilInHand;
            Pad.Keys.PreviewInteractUp.Trigger(null, new Gamepad());
            Assert.False(selection.HasSigilInHand());
            Assert.True(combat.boardManager.SigilIsInPreview(held.sigil));
        }
    }
}
