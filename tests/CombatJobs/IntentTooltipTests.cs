// Intent tooltips: an enemy killed in controller mode takes its intents down without an error; a
// gamepad player who moves the selection onto a remaining enemy's intent sees its tooltip, which goes when the
// selection moves off, and the intent's controller highlight follows the selection without an error. The tooltip
// shows the title and description of the intent's kind.
using System;
using System.IO;
using System.Linq;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Interface;
using RenreDor.Interface;
using Tests.Combat;
using Tests.Support;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests.CombatJobs
{
    [Collection(EngineCollection.Name)]
    public class IntentTooltipTests
    {
        [Fact]
        public void ASelectedIntentShowsItsTooltip()
        {
            CombatManager combat = GameHost.StartCombat();
            Pad.Keys.Move_Axis.Trigger(new Vector2(0, -1), new Gamepad());
            int enemies = Enemy.GetEnemies().Count;
            var errors = new StringWriter();
            TextWriter console = System.Console.Error;
            System.Console.SetError(errors);
            try
            {
                CombatManager.allowCheats = true;
                Input.SetKey(KeyCode.K, true);
                HandPlay.FromHand(combat, HandPlay.Card("Persist_Strike"));
                Assert.True(Enemy.GetEnemies().Count < enemies);
                Input.SetKey(KeyCode.K, false);

                Pad.Keys.Move_Axis.Trigger(new Vector2(0, -1), new Gamepad());
                EventSystem.current.SetSelectedGameObject(null);
                GameHost.RunUntil(() => false, 5);
                EnemyIntentIndicator intent = Object.FindObjectsOfType<EnemyIntentIndicator>().First(i => i.name.EndsWith("(Clone)") && i.gameObject != null);
                int shown = Object.FindObjectsOfType<Tooltip>().Length;
                EventSystem.current.SetSelectedGameObject(intent.gameObject);
                GameHost.RunUntil(() => false, 5);
                Assert.True(Object.FindObjectsOfType<Tooltip>().Length > shown);
                EventSystem.current.SetSelectedGameObject(null);
                Assert.True(GameHost.RunUntil(() => Object.FindObjectsOfType<Tooltip>().Length == shown));
            }
            finally
            {
                System.Console.SetError(console);
                Input.SetKey(KeyCode.K, false);
                CombatManager.allowCheats = false;
            }
            Assert.True(!errors.ToString().Contains("Exception"), errors.ToString());
        }

        // The gem display's tooltip is its own: with no gems and no dust, selected, it shows none, while a
        // selected intent shows the title and description of its kind.
        [Fact]
        public void TheEmptyGemDisplayShowsNoTooltipWhileASelectedIntentShowsItsKindsTitleAndDescription()
        {
            GameHost.StartCombat();
            Pad.Keys.Move_Axis.Trigger(new Vector2(0, -1), new Gamepad());
            GameHost.RunUntil(() => false, 5);
            var shown = Object.FindObjectsOfType<Tooltip>().ToHashSet();
            EventSystem.current.SetSelectedGameObject(Object.FindObjectOfType<OrbDisplay>().gameObject);
            GameHost.RunUntil(() => false, 1);
            Assert.Empty(Object.FindObjectsOfType<Tooltip>().Where(t => !shown.Contains(t)));

            EnemyIntentIndicator intent = Object.FindObjectsOfType<EnemyIntentIndicator>().First(i => i.name.EndsWith("(Clone)"));
            Assert.Equal(Enemy.IntentParameter.Attack, intent.type);
            EventSystem.current.SetSelectedGameObject(intent.gameObject);
            GameHost.RunUntil(() => false, 1);
            Tooltip tooltip = Object.FindObjectsOfType<Tooltip>().Single(t => !shown.Contains(t));
            Assert.Equal("<b>Attack</b>\n<size=89%>This enemy will attack you.", tooltip.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text);
        }
    }
}
