// The dust boon at a run's start (for a player who has seen the orb, so dust counts) pays the dust its reward states,
// which the gem and dust display's tooltip names.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RenreDor.Combat;
using RenreDor.Encounters.Dialog;
using RenreDor.GameState;
using RenreDor.Interface;
using Tests.Support;
using UnityEngine.EventSystems;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.RunJobs
{
    [Collection(EngineCollection.Name)]
    public class DustBoonTests
    {
        [Fact]
        public void TheDustBoonPaysTheDustItsRewardStates()
        {
            GameHost.StartRun(seenOrb: true);
            var boons = (List<DialogSet.DialogResponse>)typeof(EncounterSetManager).GetField("boonOptionsBase", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EncounterSetManager.Instance);
            int stated = boons.Single(b => b._responseLocKey == "Boon/Dust").rewards.Single().count;

            Assert.True(RunPlay.Advance(RunPlay.OnMap, RunPlay.Prefer("Gain dust")), "the map did not come up");

            Assert.Equal(stated, CardSetManager.Instance.CurrentDustCount);

            var shown = Object.FindObjectsOfType<Tooltip>().ToHashSet();
            EventSystem.current.SetSelectedGameObject(Object.FindObjectOfType<OrbDisplay>().gameObject);
            GameHost.RunUntil(() => false, 5);
            var texts = Object.FindObjectsOfType<Tooltip>().Where(t => !shown.Contains(t)).Select(t => t.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);
            Assert.Contains("<b>Astral Dust</b>\n<size=89%>3 astral dust form an astral gem.", texts);
        }
    }
}
