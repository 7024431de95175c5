/*
 * A ScriptableObject asset that maps each ItemKey to its ItemDefinition; the dictionary is
 * serialized by Odin.
 */
using System.Collections.Generic;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Items {
    [CreateAssetMenu(fileName = "Item Dataset", menuName = "Items/Dataset", order = 50)]
    public class ItemDatasetDefinition : SerializedScriptableObject {
        public Dictionary<ItemKey, ItemDefinition> itemLookup = new();
    }
}
