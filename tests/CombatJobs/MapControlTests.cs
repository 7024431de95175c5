// The map button and the map's scroll buttons: in a combat the player opens the map with its hotkey,
// scrolls it with the scroll buttons and the scroll input, and closes it with the button.
using System.Linq;
using RenreDor.Combat;
using RenreDor.Map;
using Tests.Support;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class MapControlTests
    {
        [Fact]
        public void TheMapOpensScrollsAndClosesFromItsButtonsAndKeys()
        {
            CombatManager combat = GameHost.StartCombat();
            var keys = ControllerUIInputManager.GetMainInput().Combat;
            MapGenerator map = MapGenerator.Instance;
            var scroll = Object.FindObjectOfType<MapScrollHandler>();
            GenericButtonManager Button(string name) => Object.FindObjectsOfType<GenericButtonManager>().Single(b => b.name == name);

            keys.Map.Trigger(null, new Keyboard());
            Assert.True(combat.mapIsShowing);

            // At the start the map can't scroll back: the back button does nothing; forward it goes, and back again by
            // the scroll input (each scroll waits out the last one's short cooldown).
            Assert.False(map.CanScrollMap(forward: false));
            Button("scrollBackwardButton").Selected.Invoke();
            Assert.False(map.CanScrollMap(forward: false));
            GameHost.RunUntil(() => false, 30);
            Button("scrollForwardButton").Selected.Invoke();
            Assert.True(map.CanScrollMap(forward: false));
            GameHost.RunUntil(() => false, 30);
            keys.Scroll.Trigger(-1f, new Mouse());
            Assert.False(map.CanScrollMap(forward: false));

            Button("MapButton").Selected.Invoke();
            Assert.False(combat.mapIsShowing);
        }
    }
}
