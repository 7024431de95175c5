using System.Linq;
using RenreDor.Combat.Parameters;

namespace RenreDor.Sigils.Effects
{
    /// <summary>
    /// Marks the end of a placement; adds no description text.
    /// </summary>
    public class SigilPlacementCompleteEffect : SigilEffect
    {
        //Whether or not this was a placement from an exhausted card.
        public bool wasExhausted;
        
        /// <summary>
        /// Empty, so the placement step stays out of the card text.
        /// </summary>
        public override string GetLocalizedDescription(Definitions.SigilStats appliedStats)
        {
            return "";
        }
    }
}
