// The tutorial's guided plays: a new player with a gamepad starts the first run; the tutorial combat
// focuses the card its must-play queue names (a Strike), and once it is played, the Guard that comes next; a
// Strike asked for by number key while the Guard is due is refused; once both are played, the turn can end.
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Encounters.Dialog;
using RenreDor.Map;
using Tests.Support;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class TutorialTests
    {
        static void PlayFocused(CombatManager combat)
        {
            string focused = SelectionManager.Instance.hoveredCard.sigil._internalName;
            int played = combat.combatPiles[CombatPileType.InHand].Count(c => c._internalName == focused);
            Pad.Keys.Select_ControllerOnly.Trigger(null, new Gamepad());
            Pad.Keys.Select_ControllerOnly.Trigger(null, new Gamepad());
            Assert.True(GameHost.RunUntil(() => combat.combatPiles[CombatPileType.InHand].Count(c => c._internalName == focused) < played && GameHost.IsIdle()), "the card was not played");
        }

        [Fact]
        public void TheTutorialGuidesThePlaysItsQueueNames()
        {
            MainMenuManagerStart();
            CombatManager combat = CombatManager.Instance;
            SelectionManager selection = SelectionManager.Instance;
            Assert.True(combat.FirstTurnTutorial());
            Assert.Equal("Persist_Strike", selection.hoveredCard.sigil._internalName);
            PlayFocused(combat);

            Assert.Equal("Persist_Guard", selection.hoveredCard.sigil._internalName);
            Pad.Keys.Card0.Trigger(null, new Keyboard());
            Assert.Null(selection.selectedCard);
            Assert.False(selection.MustPlayQueueEmpty());
            PlayFocused(combat);
            Assert.True(selection.MustPlayQueueEmpty());

            // With the required plays made, the end-turn button ends the turn.
            Object.FindObjectOfType<EndTurnButtonManager>().button.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() => combat.SecondTurnTutorial() && FullScreenPopupManager.Instance.IsShowing()), "the turn did not end");
        }

        // The first run from the menu with the gamepad in hand: the intro answered, the first node picked, the help closed.
        static void MainMenuManagerStart()
        {
            var menu = GameHost.StartToMainMenu();
            Pad.Keys.Move_Axis.Trigger(new Vector2(0, -1), new Gamepad());
            menu.startRunButton.Selected.Invoke();
            Assert.True(GameHost.RunUntil(() =>
            {
                if (!GameHost.InScene("CombatScene") || CombatManager.Instance == null)
                {
                    return false;
                }
                if (FullScreenPopupManager.Instance.IsShowing())
                {
                    Pad.Button("ContinueButton").Selected.Invoke();
                }
                DialogOption option = Object.FindObjectOfType<DialogOption>();
                if (option != null && !CombatManager.Instance.mapIsShowing)
                {
                    option.TriggerClick();
                }
                if (CombatManager.Instance.mapIsShowing && MapManager.Instance.allowSelection && !CombatManager.Instance.inCombat)
                {
                    MapGenerator.Instance.mapNodes.First(n => n.Key.node.IsStartNode()).Value.OnSelected();
                }
                return CombatManager.Instance.inCombat && GameHost.IsIdle() && !FullScreenPopupManager.Instance.IsShowing();
            }, 5000), "the tutorial combat did not start");
        }
    }
}
