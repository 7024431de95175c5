/*
 * On pickup, raises the player's maximum health by a fixed amount after showing the item's
 * visuals.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Combat;

namespace RenreDor.Items {
    public class ItemEffect_OnPickup_MaxHealth : ItemEffect {
        public int maxHealthGain;

        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem) {
            // The hook fires for every item acquired, so this guard limits the gain to the moment
            // this item itself is picked up.
            if (acquiredItem != selfItem) return;
            ItemDataManager.ActivateItemVisuals(selfItem);
            await PlayerRepresentation.Instance.ProcessMaxHealthGain(maxHealthGain);
        }
    }
}
