// Help popups: each popup key of the scene's popup manager shows its own popup, with its own
// title and body.
using System.Linq;
using System.Reflection;
using RenreDor.Combat;
using RenreDor.Encounters.Dialog;
using RenreDor.Map;
using RenreDor.Menu;
using TMPro;
using Tests.Support;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.Texts
{
    [Collection(EngineCollection.Name)]
    public class HelpPopupTests
    {
        [Fact]
        public void TheFirstTurnOfANewPlayerAndAnEnemysDoubleAttackShowTheirOwnHelpPopups()
        {
            // A fresh save folder has no completed tutorial, so this run takes the tutorial path
            // that StartCombat skips by setting that flag.
            MainMenuManager menu = GameHost.StartToMainMenu();
            menu.startRunButton.Selected.Invoke();
            // One loop answers the intro dialog and then picks the first combat node, since each
            // step only becomes possible some frames later; CombatManager is null-checked because
            // it does not exist until the combat scene loads.
            Assert.True(GameHost.RunUntil(() =>
            {
                DialogOption option = Object.FindObjectOfType<DialogOption>();
                if (option != null && CombatManager.Instance != null && !CombatManager.Instance.mapIsShowing)
                {
                    option.TriggerClick();
                }
                if (CombatManager.Instance != null && CombatManager.Instance.mapIsShowing && MapManager.Instance.allowSelection)
                {
                    MapGenerator.Instance.mapNodes.First(n => n.Key.node.IsStartNode() && n.Key.encounterType.type == EncounterType.Type.Combat).Value.OnSelected();
                }
                // The loop stops at the first popup and does not advance it, so its texts can
                // still be read.
                return FullScreenPopupManager.Instance != null && FullScreenPopupManager.Instance.IsShowing();
            }), "no help popup came up in the tutorial's first turn");
            Assert.Equal(("Playing sigils", "Drag a sigil from your hand onto the board to play it."), Shown());

            // Past the tutorial, the wisps' second move attacks twice.
            GameHost.StartCombat();
            var endTurn = Object.FindObjectOfType<EndTurnButtonManager>().button;
            // A press down and then a full click, as a player's press would go.
            endTurn.OnSelectDown();
            endTurn.OnFullClick();
            Assert.True(GameHost.RunUntil(() => FullScreenPopupManager.Instance.IsShowing()), "no help popup came up in the second turn");
            Assert.Equal(("Several attacks", "Some enemies attack more than once in a turn. Each attack is blocked on its own."), Shown());
        }

        static (string, string) Shown()
        {
            FullScreenPopupManager popups = FullScreenPopupManager.Instance;
            // The title and body fields are private and are read by reflection; renaming either
            // one makes GetField return null, and this line then throws.
            string Text(string field) => ((TMP_Text)typeof(FullScreenPopupManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(popups)).text;
            return (Text("titleText"), Text("bodyText"));
        }
    }
}
