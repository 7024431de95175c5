/*
 * Holds a shield-reduction amount as a SmartValue and binds that value to the owning sigil.
 */
using System;
using RenreDor.Combat;
using RenreDor.Sigils.Definitions;
using Unity.VisualScripting;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ReduceShieldWhileOnBoardEffect : SigilEffect
    {
        public SmartValue reducedShield;
        
        /// <summary>
        /// Rebinds the value to the current sigil every time the source sigil changes.
        /// </summary>
        public override void SourceSigilUpdated()
        {
            reducedShield.SetSelfSigil(Sigil);
        }
    }
}
