// The map's nodes: from the game's start, on the map after the intro dialog, every node of the act shows,
// and a node the pointer hovers shows its tooltip, which goes when the hover ends.
using System.Linq;
using RenreDor.Interaction;
using RenreDor.Interface;
using RenreDor.Map;
using Tests.Support;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.RunJobs
{
    [Collection(EngineCollection.Name)]
    public class MapNodeTests
    {
        [Fact]
        public void TheMapsNodesShowAndAHoveredNodeShowsItsTooltip()
        {
            GameHost.StartRun();
            Assert.True(RunPlay.Advance(RunPlay.OnMap), "the map did not come up");
            var nodes = MapGenerator.Instance.mapNodes.Values.ToList();
            Assert.All(nodes, n => Assert.True(n.gameObject.activeSelf, n.name));

            SpawnedMapNode node = MapGenerator.Instance.mapNodes.First(n => n.Key.node.IsStartNode() && n.Key.encounterType.type == EncounterType.Type.Combat).Value;
            var router = node.GetComponent<RaycastRouter>();
            var shown = Object.FindObjectsOfType<Tooltip>().ToHashSet();
            GameHost.RunUntil(() => { router.OnHovering(); return false; }, 5);
            Tooltip tooltip = Object.FindObjectsOfType<Tooltip>().Single(t => !shown.Contains(t));
            Assert.Equal("<b>Combat</b>\n<size=89%>Fight enemies.", tooltip.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);
            Assert.True(GameHost.RunUntil(() => Object.FindObjectsOfType<Tooltip>().Length == shown.Count), "the tooltip stayed after the hover");
        }
    }
}
