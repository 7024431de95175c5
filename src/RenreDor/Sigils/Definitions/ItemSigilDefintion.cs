/*
 * A sigil asset that carries an ItemKey. It overrides preview updates to do nothing and returns an
 * empty description list, so the sigil itself contributes no preview and no action slots.
 */
using System.Collections.Generic;
using RenreDor.Combat.Selection;
using RenreDor.Items;
using UnityEngine;

namespace RenreDor.Sigils.Definitions
{
    public class ItemSigilDefintion : SigilDefinition
    {
        [Header("Item Stuff")]
        public ItemKey itemkey;

        public override void UpdatePreview(PreviewState newPreviewState, bool onlySelfProcessing = false)
        {
        }
        
        public override List<ActionSlotData> UnsafeGetLocalizedDescriptions()
        {
            return new List<ActionSlotData>();
        }
    }
}
