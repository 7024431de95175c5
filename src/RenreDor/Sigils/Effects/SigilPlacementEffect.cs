/*
 * Represents placing a sigil. It carries a list of effects to run after placement, gives no
 * description, and may occur before the target effect.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    public class SigilPlacementEffect : SigilEffect
    {
        /// <summary>
        /// This list is not initialised here, so it stays null unless it is assigned.
        /// </summary>
        public List<SigilEffect> postPlacementEffects;
        
        /// <summary>
        /// NonSerialized, so the value is only set at runtime and is not kept with the asset.
        /// </summary>
        [NonSerialized]
        public bool fromHand;
        
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }

        public override bool GetCanOccurBeforeTargetEffect()
        {
            return true;
        }
    }
}
