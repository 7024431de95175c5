/*
 * Declares two marker effects with no overrides: one for a visual flash on the board, and one for
 * a sigil expiring.
 */
using RenreDor.Combat.Selection.Targets;
using UnityEngine.Serialization;
using System;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilFlashOnBoardEffect_VisualOnly : SigilEffect
    {
        
    }
    
    [Serializable]
    public class SigilExpireEffect : SigilEffect
    {
        /// <summary>
        /// When true, the expiry uses the burn visuals; this class only stores the flag.
        /// </summary>
        public bool useBurnVisuals;
    }
}
