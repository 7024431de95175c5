/*
 * Holds the base rune strengths and the upgrade slot cap, and adds bonuses to rune strength when
 * the current items include the matching buff items.
 */
using System.Linq;
using RenreDor.Items;
using UnityEngine;

namespace RenreDor
{
    public static class Constants
    {
        public static int GetShieldRuneStrength()
        {
            var val = _shieldRuneStrength;
            var items = ItemDataManager.GetCurrentItems();
            // A null item set means no bonus; with the shield buff the result is 4 + 1 = 5.
            if (items != null && items.items.Contains(ItemKey.RuneBuff_Shield))
            {
                val += 1;
            }
            return val;
        }

        public static int GetAttackRuneStrength()
        {
            var val = _attackRuneStrength;
            var items = ItemDataManager.GetCurrentItems();
            if (items != null && items.items.Contains(ItemKey.RuneBuff_Attack))
            {
                val += 2;
            }
            // The two attack buffs stack: with both present the result is 4 + 2 + 4 = 10.
            if (items != null && items.items.Contains(ItemKey.RuneBuff_Attack_WithReplace))
            {
                val += 4;
            }
            return val;
        }

        public static int GetMaxUpgradeSlotCount()
        {
            return _maxUpgradeSlotCount;
        }

        private static int _shieldRuneStrength = 4;
        private static int _attackRuneStrength = 4;
        private static int _maxUpgradeSlotCount = 10;
    } 
}
