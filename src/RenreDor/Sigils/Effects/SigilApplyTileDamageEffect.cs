/*
 * Builds a damage instance for a rune tile. It gives no description and may occur before the
 * target effect.
 */
using RenreDor.Combat.Parameters;

namespace RenreDor.Sigils.Effects
{
    public class SigilApplyTileDamageEffect : SigilEffect
    {
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }

        public override bool GetCanOccurBeforeTargetEffect()
        {
            return true;
        }

        /// <summary>
        /// One hit whose amount is the attack-rune strength from Constants, credited to this sigil
        /// and marked as coming from a rune.
        /// </summary>
        public DamageInstance GetDamageInstance()
        {
            return new DamageInstance
            {
                damageAmount = Constants.GetAttackRuneStrength(),
                damageCount = 1,
                source = Sigil,
                fromRune = true
            };
        }
    }
}
