/*
 * Base class for item behaviour. Each virtual hook is a no-op, and subclasses override only the
 * events they react to. The async hooks are passed selfItem, which is the owning item, so that an
 * effect can tell whether an event concerns its own item. The tube-processing hooks receive a
 * combat parameter, and the reward hooks receive the offered card list.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using System;
using System.Collections.Generic;

namespace RenreDor.Items {
    [Serializable]
    public abstract class ItemEffect {
        /// <summary>
        /// Runs for every acquisition; acquiredItem may be a different item than selfItem.
        /// </summary>
        public virtual async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem) {
            await UniTask.CompletedTask;
        }

        public virtual async UniTask OnItemSelected(ItemKey selfItem, ItemKey selectedItem) {
            await UniTask.CompletedTask;
        }

        public virtual async UniTask OnBeforePlayerDeath(ItemKey selfItem) {
            await UniTask.CompletedTask;
        }

        public virtual async UniTask OnAfterCardExhausted(ItemKey selfItem, SigilDefinition card) {
            await UniTask.CompletedTask;
        }

        public virtual async UniTask OnBeforeCardUnExhausted(ItemKey selfItem, SigilDefinition card) {
            await UniTask.CompletedTask;
        }

        public virtual async UniTask OnPlayerTurnStart(ItemKey selfItem, int turnNumber) {
            await UniTask.CompletedTask;
        }

        public virtual void TubeProcessing(CombatParameter combatParameter) {
        }

        public virtual void TubeProcessing_AfterEnemy(CombatParameter combatParameter) {
        }

        public virtual void OnBeforeCombatRewardOffered(ItemKey selectedItem, List<SigilDefinition> rewardCards) {
        }

        public virtual void OnBeforeNonCombatRewardOffered(ItemKey selectedItem, List<SigilDefinition> rewardCards) {
        }

        public virtual async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger) {
            await UniTask.CompletedTask;
        }

        /// <summary>
        /// Defaults to 0 for effects that do not override it.
        /// </summary>
        public virtual int GetPriority() {
            return 0;
        }

        /// <summary>
        /// Yields no terms unless overridden; ItemDefinition merges these into the item's tooltip.
        /// </summary>
        public virtual IEnumerable<DefinedTerm> GetDefinedTerms() {
            yield break;
        }
    }
}
