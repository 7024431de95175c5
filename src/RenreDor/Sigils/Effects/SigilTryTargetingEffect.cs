/*
 * Holds a selection type for an attempted targeting step and gives no description.
 */
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    public class SigilTryTargetingEffect : SigilEffect
    {
        /// <summary>
        /// The selection this effect tries; this class only stores it.
        /// </summary>
        public SelectionTarget selectionType;
        
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }
    }
}
