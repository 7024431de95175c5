/*
 * Marks the step before a sigil is placed. It gives no description and has a flag to show visuals,
 * which defaults to true.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection;

namespace RenreDor.Sigils.Effects
{
    public class SigilPreplacementEffect : SigilEffect
    {
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }

        public bool showVisuals = true;
    }
}
