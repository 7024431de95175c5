/*
 * Applies shield from a sigil. It gives no description and may occur before the target effect.
 */
using RenreDor.Combat.Parameters;

namespace RenreDor.Sigils.Effects
{
    public class SigilApplyShieldEffect : SigilEffect
    {
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }

        /// <summary>
        /// Always true, so this effect is allowed to come before the target effect.
        /// </summary>
        public override bool GetCanOccurBeforeTargetEffect()
        {
            return true;
        }
    }
}
