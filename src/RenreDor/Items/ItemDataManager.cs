/*
 * Keeps the player's owned item keys and the authored item dataset behind one scene component,
 * which stores itself in a static Instance during Awake and exposes everything through static
 * methods. Definitions are looked up by key in the dataset's itemLookup. Filter methods build
 * offer pools from that lookup. Event hooks fan out to every effect of every owned item, either
 * awaited one at a time or run synchronously. Item visuals are decoupled through per-key callbacks
 * that display code registers and effects fire. Before Awake has run, most methods return early,
 * return null or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Items
{
    public class ItemDataManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, and the last component to wake wins. Every static method reaches the
        /// dataset, the owned items and the callbacks through it.
        /// </summary>
        private static ItemDataManager Instance;    //private items in private gameobject
        [SerializeField] private ItemDatasetDefinition itemDatasetDefinition;
        [SerializeField] private Sprite defaultAscensionIcon;
        
        /// <summary>
        /// Ordered list of owned keys. Hook fan-out follows this order, and SetCurrentItems
        /// replaces it with a copy.
        /// </summary>
        public ItemSet currentItems = new ItemSet();
        /// <summary>
        /// Maps each item key to the visual routine that ActivateItemVisuals fires. Each key holds
        /// at most one routine.
        /// </summary>
        public Dictionary<ItemKey, ItemActivationCallback> itemActivationCallbacks = new Dictionary<ItemKey, ItemActivationCallback>();
        
        public delegate void ItemActivationCallback();
        
        public void Awake()
        {
            Instance = this;
        }
        
        /// <summary>
        /// Registering a key again overwrites the earlier callback. A registration made before
        /// Awake is dropped silently.
        /// </summary>
        public static void AddItemActivationCallback(ItemKey key, ItemActivationCallback callback)
        {
            if (Instance == null)
            {
                return;
            }

            // Can only have one callback per item key
            if (Instance.itemActivationCallbacks.ContainsKey(key))
            {
                Instance.itemActivationCallbacks[key] = callback;
                return;
            }
            
            Instance.itemActivationCallbacks.Add(key, callback);
        }

        /// <summary>
        /// Removing a key that was never registered, or removing before Awake, does nothing.
        /// </summary>
        public static void RemoveItemActivationCallback(ItemKey key)
        {
            if (Instance == null)
            {
                return;
            }

            if (Instance.itemActivationCallbacks.ContainsKey(key))
            {
                Instance.itemActivationCallbacks.Remove(key);
            }
        }


        public static ItemDatasetDefinition GetReferenceDataset()
        {
            return Instance == null ? null : Instance.itemDatasetDefinition;
        }

        /// <summary>
        /// Returns null both when no dataset is available and when the key is absent. The effect
        /// fan-out and Debug_ListItems skip such keys.
        /// </summary>
        public static ItemDefinition ItemFromKey(ItemKey key)
        {
            ItemDatasetDefinition itemDefinition = GetReferenceDataset();
            if (itemDefinition == null)
            {
                return null;
            }

            if (itemDefinition.itemLookup.TryGetValue(key, out ItemDefinition item))
            {
                return item;
            }

            return null;
        }
        
        /// <summary>
        /// Takes the AllPossibleItems pool and drops keys already owned. Example: pool {A, B, C}
        /// with owned {B} gives {A, C}. Unlike AllPossibleItems, it excludes locked items and other
        /// characters' items by default.
        /// </summary>
        public static List<ItemKey> AllNonAcquiredItems(bool excludeLocked = true, bool excludeOtherCharacters = true, bool applyMoonPhaseFilter = true, bool applyNightNumberFilter = true)
        {
            ItemDatasetDefinition itemDefinition = GetReferenceDataset();

            List<ItemKey> allItemKeys = AllPossibleItems(excludeLocked, excludeOtherCharacters, true, applyMoonPhaseFilter, applyNightNumberFilter);
            
            ItemSet currentItems = GetCurrentItems();
            
            allItemKeys.RemoveAll(itemKey => currentItems.items.Contains(itemKey));

            return allItemKeys;
        }
        
        /// <summary>
        /// Starts from every key in the lookup and removes entries with RemoveAll, in this order:
        /// items flagged suppressSpawning, then (per flag) locked items, items wrong for the moon
        /// phase, items for other characters, and items wrong for the current night. The result
        /// follows the dictionary's key order and is a new list the caller may change.
        /// </summary>
        public static List<ItemKey> AllPossibleItems(bool excludeLocked = false, bool excludeOtherCharacters = false, bool applyDemoFilter = true, bool applyMoonPhaseFilter = true, bool applyNightNumberFilter = true)
        {
            ItemDatasetDefinition itemDefinition = GetReferenceDataset();
            List<ItemKey> listItemKeys = itemDefinition.itemLookup.Keys.ToList();
            listItemKeys.RemoveAll(itemKey => ItemFromKey(itemKey).suppressSpawning);
            
            if (excludeLocked)
            {
                listItemKeys.RemoveAll(itemKey => !MasteryManager.ItemIsUnlocked(itemKey));
            }

            if (applyMoonPhaseFilter)
            {
                listItemKeys.RemoveAll(itemKey => !ItemFromKey(itemKey).IsAvailableForCurrentMoonPhase());
            }
            
            if (excludeOtherCharacters)
            {
                listItemKeys.RemoveAll(itemKey => !ItemFromKey(itemKey).IsAvailableForCharacter(SaveUtility.currentPlayerClass.playerType));
            }

            if (applyNightNumberFilter)
            {
                listItemKeys.RemoveAll(itemKey => !ItemFromKey(itemKey).IsAvailableForCurrentNight());
            }
            
            return listItemKeys;
        }
        
        /// <summary>
        /// Only plays the visual registered for the key. A key with no registered callback is
        /// silently ignored.
        /// </summary>
        public static void ActivateItemVisuals(ItemKey key)
        {
            if (Instance == null)
            {
                return;
            }
            
            // We don't have a visual for it, so just exit
            if (!Instance.itemActivationCallbacks.ContainsKey(key))
            {
                return;
            }

            Instance.itemActivationCallbacks[key].Invoke();
        }
        
        /// <summary>
        /// Iterates over a copy of the owned list, so effects that add items while awaiting do not
        /// break the enumeration. Effects run one after another: item order first, then each item's
        /// effect order, with each awaited before the next starts. Keys without a definition are
        /// skipped.
        /// </summary>
        public static async UniTask UniTaskOnAllItemEffects(Func<ItemEffect, ItemDefinition, UniTask> process)
        {
            if (Instance == null)
            {
                return;
            }

            foreach (ItemKey itemKey in new List<ItemKey>(Instance.currentItems.items))
            {
                ItemDefinition item = ItemFromKey(itemKey);
                if (item == null)
                {
                    continue;
                }

                foreach (ItemEffect itemEffect in item.itemEffects)
                {
                    await process(itemEffect, item);
                }
            }
        }

        /// <summary>
        /// Synchronous form of the same fan-out. It also iterates over a copy of the owned list and
        /// skips undefined keys.
        /// </summary>
        public static void SyncFuncOnAllItemEffects(Action<ItemEffect, ItemDefinition> process)
        {
            if (Instance == null)
            {
                return;
            }

            foreach (ItemKey itemKey in new List<ItemKey>(Instance.currentItems.items))
            {
                ItemDefinition item = ItemFromKey(itemKey);
                if (item == null)
                {
                    continue;
                }

                foreach (ItemEffect itemEffect in item.itemEffects)
                {
                    process(itemEffect, item);
                }
            }
        }

        /// <summary>
        /// Returns the live set, not a copy. AddItemByKey and TransformMoonItems change ownership
        /// through it directly.
        /// </summary>
        public static ItemSet GetCurrentItems()
        {
            return Instance == null ? null : Instance.currentItems;
        }

        /// <summary>
        /// A null argument resets to an empty set and returns before ForceRedraw, so the display is
        /// not redrawn on that path.
        /// </summary>
        public static void SetCurrentItems(ItemSet itemSet)
        {
            if (Instance == null)
            {
                return;
            }

            if (itemSet == null)
            {
                Instance.currentItems = new ItemSet();
                return;
            }

            // Don't equal, so we don't reference memory
            Instance.currentItems = itemSet.Copy();

            ItemZoneDisplay.ForceRedraw();
        }

        /// <summary>
        /// Each hook passes the key of the item that owns the effect, so an effect can tell which
        /// item it belongs to.
        /// </summary>
        public static async UniTask OnAfterItemAcquired(ItemKey acquiredItem)
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnAfterItemAcquired(item.itemKey, acquiredItem); });
        }

        public static async UniTask OnItemSelected(ItemKey selectedItem)
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnItemSelected(item.itemKey, selectedItem); });
        }

        /// <summary>
        /// Every effect receives the same list instance in turn, so later effects see any changes
        /// made by earlier ones.
        /// </summary>
        public static void OnBeforeNonCombatRewardOffered(List<SigilDefinition> rewardCards)
        {
            SyncFuncOnAllItemEffects((effect, item) => { effect.OnBeforeNonCombatRewardOffered(item.itemKey, rewardCards); });
        }

        public static void OnBeforeCombatRewardOffered(List<SigilDefinition> rewardCards)
        {
            SyncFuncOnAllItemEffects((effect, item) => { effect.OnBeforeCombatRewardOffered(item.itemKey, rewardCards); });
        }

        public static async UniTask OnBeforePlayerDeath()
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnBeforePlayerDeath(item.itemKey); });
        }

        public static async UniTask OnPlayerTurnStart(int turnNumber)
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnPlayerTurnStart(item.itemKey, turnNumber); });
        }

        /// <summary>
        /// Unlike the other hooks, the tube hooks pass no item key, only the combat parameter.
        /// </summary>
        public static void TubeProcessing(CombatParameter parameter)
        {
            SyncFuncOnAllItemEffects((effect, item) => { effect.TubeProcessing(parameter); });
        }

        public static void TubeProcessing_AfterEnemy(CombatParameter parameter)
        {
            SyncFuncOnAllItemEffects((effect, item) => { effect.TubeProcessing_AfterEnemy(parameter); });
        }

        public static async UniTask OnAfterCardExhausted(SigilDefinition exhaustedCard)
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnAfterCardExhausted(item.itemKey, exhaustedCard); });
        }

        public static async UniTask OnBeforeCardUnExhausted(SigilDefinition exhaustedCard)
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnBeforeCardUnExhausted(item.itemKey, exhaustedCard); });
        }

		public static async UniTask OnCombatTrigger(SigilTrigger sigilTrigger)
        {
            await UniTaskOnAllItemEffects(async (effect, item) => { await effect.OnCombatTrigger(item.itemKey, sigilTrigger); });
        }

        /// <summary>
        /// Starts acquisition without awaiting it, so the caller carries on while the acquisition
        /// hooks are still running.
        /// </summary>
        public static void AddItemByKey_Debug(ItemKey key)
        {
            AddItemByKey(key).Forget();
        }

        // Normal method for adding items
        public static async UniTask AddItemByKey(ItemKey key)
        {
            if (GetReferenceDataset() == null)
            {
                Debug.LogError("ERROR: Item data manager missing/null!");
                return;
            }

            // Prevent duplicate item aquisition
            if (GetCurrentItems().items.Contains(key))
            {
                Debug.LogError("Error: tried to add item the player already has!");
                return;
            }
            
            // The compendium is marked acquired even if the key has no definition; that case is
            // only logged afterwards.
            SaveUtility.SetCompendiumValue_Single(key, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
            
            GetCurrentItems().items.Add(key);
            ItemZoneDisplay.ForceRedraw();
            
            await OnAfterItemAcquired(key);
            
            ItemDefinition itemRef = ItemFromKey(key);
            if (itemRef == null)
            {
                Debug.LogWarning($"Error: Item not found for key {key} when adding via console");
            }
            else
            {
                Debug.Log("Added Item of name " + itemRef.GetLocalizedName());
            }
            
            
            // Check for blade collector
            if (SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_HighThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_MediumThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_LowThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_VeryLowThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_NoThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None)
            {
                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.BladeCollector);
            }
        }

        // Dev method for checking the player's item setup
        public static void Debug_ListItems()
        {
            if (GetReferenceDataset() == null)
            {
                Debug.LogError("ERROR: Item data manager missing/null!");
                return;
            }

            foreach (ItemKey itemSetItem in GetCurrentItems().items)
            {
                ItemDefinition itemDefinition = ItemFromKey(itemSetItem);
                if (itemDefinition == null)
                {
                    continue;
                }

                Debug.Log(itemDefinition.GetLocalizedName());
            }
        }

        // Finds the highest damage moon item that available for the players current night
        public static ItemKey GetMoonItemForCurrentPhase()
        {
            // Ordered from highest damage to lowest
            List<ItemKey> allMoonKeys = new List<ItemKey>();
            allMoonKeys.Add(ItemKey.TubedDamageMult_NoThreshold);
            allMoonKeys.Add(ItemKey.TubedDamageMult_HighThreshold);
            allMoonKeys.Add(ItemKey.TubedDamageMult_MediumThreshold);
            allMoonKeys.Add(ItemKey.TubedDamageMult_LowThreshold);
            allMoonKeys.Add(ItemKey.TubedDamageMult_VeryLowThreshold);

            foreach (ItemKey moonKey in allMoonKeys)
            {
                if (!ItemFromKey(moonKey).IsAvailableForCurrentMoonPhase())
                {
                    continue;
                }

                return moonKey;
            }

            return ItemKey.TubedDamageMult_HighThreshold;
        }

        // Replaces any moon items that are no longer legal for the current moon phase
        public static void TransformMoonItems()
        {
            ItemSet itemSet = GetCurrentItems();
            bool hasChanges = false;
            // Iterates over a copy because assigning by index below changes the live list, and a
            // foreach over that list would throw.
            foreach (ItemKey itemKey in new List<ItemKey>(itemSet.items))
            {
                bool isMoonItem = true;
                switch (itemKey)
                {
                    case ItemKey.TubedDamageMult_MediumThreshold:
                    case ItemKey.TubedDamageMult_HighThreshold:
                    case ItemKey.TubedDamageMult_NoThreshold:
                    case ItemKey.TubedDamageMult_VeryLowThreshold:
                    case ItemKey.TubedDamageMult_LowThreshold:
                        isMoonItem = true;
                        break;
                    default:
                        isMoonItem = false;
                        break;
                }

                if (!isMoonItem)
                {
                    continue;
                }

                ItemDefinition itemDefinition = ItemFromKey(itemKey);
                if (itemDefinition.IsAvailableForCurrentMoonPhase())
                {
                    continue;
                }

                // IndexOf finds the first occurrence. The replacement keeps the item's position in
                // the list.
                int itemIndex = itemSet.items.IndexOf(itemKey);
                if (itemIndex < 0)
                {
                    continue;
                }

                ItemKey trueMoonItemKey = GetMoonItemForCurrentPhase();
                if (itemSet.items.Contains(trueMoonItemKey))
                {
                    continue;
                }

                itemSet.items[itemIndex] = trueMoonItemKey;
                hasChanges = true;
                
                SaveUtility.SetCompendiumValue_Single(trueMoonItemKey, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
            }
            
            if (hasChanges)
            {
                // itemSet is the live set itself, so this swaps Instance's set for a copy of it
                // and triggers a redraw.
                SetCurrentItems(itemSet);
                
                // Check for blade collector
                if (SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_HighThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                    SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_MediumThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                    SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_LowThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                    SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_VeryLowThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None &&
                    SaveUtility.compendiumnData.GetCompendiumnState(ItemKey.TubedDamageMult_NoThreshold) != SaveUtility.CompendiumnData.CompendiumnState.None)
                {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.BladeCollector);
                }
            }
        }
    }
}
