/*
 * Produces one description slot holding the inspector-entered fixedLocalization text wrapped in
 * square brackets, passing slotCount through and ignoring the sigil, chain and trigger it
 * receives.
 */
using System.Collections.Generic;
using I2.Loc;
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Sigils.Definitions.LocalizationSegments
{
    public class FixedTextLocalizationSegment : LocalizationSegment
    {
        [SerializeField]
        private int slotCount = 1;
        [TextArea(3, 10)]
        public string fixedLocalization;
        
        public override List<ActionSlotData> UnsafeGetLocalization(SigilDefinition sourceSigil, SigilEffectChain effectChain, SigilEffectType effectType)
        {
            List<ActionSlotData> result = new List<ActionSlotData>();
            string finalString = "[" + fixedLocalization + "]";
            
            // GetLocalizedDescriptions overwrites this None trigger with the displayed one and
            // prefixes its trigger text.
            ActionSlotData resultSlot = new ActionSlotData(finalString, SigilEffectType.None, slotCount, null);
            result.Add(resultSlot);
            
            return result;
        }
    }
}
