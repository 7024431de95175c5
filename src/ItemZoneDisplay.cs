/*
 * Owns the on-screen row of item displays, one per distinct item key the player holds, and lets
 * other code find a display by key through a static instance. Each redraw discards every display
 * and rebuilds from the item data manager's current list.
 */
using System.Collections.Generic;
using RenreDor.Items;
using RenreDor.SceneManagement;
using UnityEngine;

public class ItemZoneDisplay : AscensionDisplay
{
    private Dictionary<ItemKey, ItemDisplay> itemDisplayByKey = new Dictionary<ItemKey, ItemDisplay>();

    public static ItemZoneDisplay Instance;

    public void Awake()
    {
        ItemZoneDisplay.Instance = this;
    }

    public ItemDisplay itemDisplayFromKey(ItemKey key)
    {
        if (!this.itemDisplayByKey.ContainsKey(key))
        {
            return null;
        }
        return this.itemDisplayByKey[key];
    }

    public void OnDestroy()
    {
        // Clears the static only if it still points here, so a newer instance that has already
        // registered stays set.
        if (this == ItemZoneDisplay.Instance)
        {
            ItemZoneDisplay.Instance = null;
        }
    }

    public void Start()
    {
        base.Start();
        // Before bootstrapping has finished, Start draws no items.
        if (SceneLoader.bootstrappingComplete)
        {
            this.RedrawItems();
        }
    }

    public static void ForceRedraw()
    {
        if (ItemZoneDisplay.Instance == null)
        {
            return;
        }
        ItemZoneDisplay.Instance.RedrawItems();
    }

    private void RedrawItems()
    {
        global::System.Collections.Generic.List<ItemKey> items = ItemDataManager.GetCurrentItems().items;
        foreach (ItemDisplay itemDisplay in this.itemDisplayByKey.Values)
        {
            global::UnityEngine.Object.Destroy(itemDisplay.gameObject);
        }
        // Destroy takes effect at the end of the frame, but the map is cleared now, so lookups
        // right after a redraw see only the new displays.
        this.itemDisplayByKey.Clear();
        foreach (ItemKey itemKey in items)
        {
            // A key listed twice gets a single display.
            if (!this.itemDisplayByKey.ContainsKey(itemKey))
            {
                ItemDisplay newDisplay = global::UnityEngine.Object.Instantiate<ItemDisplay>(this.prefabRef_Item, base.transform);
                this.itemDisplayByKey[itemKey] = newDisplay;
                ItemDefinition itemDefinition = ItemDataManager.ItemFromKey(itemKey);
                newDisplay.Initialize(itemDefinition.GetIcon(), itemDefinition.GetDefinedTerms(), itemDefinition.itemKey);
                newDisplay.gameObject.GetComponent<SmartSelectable>();
            }
        }
    }
}
