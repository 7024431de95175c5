/*
 * On each turn-start combat trigger, or only when the completed-turn count matches
 * requiredTurnCount if requireTurnCount is set, plays the item's visual and gives every current
 * enemy shieldAmount ShieldApplied stacks. Enemies are processed one at a time, each with sound,
 * VFX, an intent refresh and a 0.25 second pause.
 */
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Selection;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Items
{
    public class ItemEffect_Special_ShieldOnTurnStart : ItemEffect
    {
        public int shieldAmount;
        /// <summary>
        /// Compared with turnsCompleted.encounterValue. Example: 0 fires only while no turn of the
        /// encounter has been completed.
        /// </summary>
        public int requiredTurnCount = -1;
        public bool requireTurnCount = false;

        public override async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger)
        {
            if (sigilTrigger.type != SigilTrigger.SigilTriggerType.OnTurnStart)
                return;
            if (requireTurnCount && CombatManager.combatStats.turnsCompleted.encounterValue != requiredTurnCount)
                return;

            ItemDataManager.ActivateItemVisuals(selfItem);
            await UniTask.WaitForSeconds(.25f);
            // Takes a snapshot with ToList, so enemies added or removed during the awaits do not
            // change this loop.
            List<Enemy> enemies = Enemy.GetEnemies().ToList();
            for (int i = 0; i < enemies.Count; i++)
            {
                await enemies[i].ReceiveStatusEffect(new StatusEffect()
                {
                    type = StatusEffect.Status.ShieldApplied,
                    stacks = shieldAmount
                });
                AudioManager.Trigger(AudioTrigger.TriggerType.Player_BlockDamage);
                enemies[i].regionIndicator.ShowShieldVFX();
                SelectionManager.Instance.ForceIntentUpdate.Invoke();
                await UniTask.WaitForSeconds(0.25f);
            }
        }
    }
}
