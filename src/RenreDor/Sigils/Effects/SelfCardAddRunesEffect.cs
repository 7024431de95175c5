/*
 * Configures adding runes of one tile type to the card itself. The count is a SmartValue bound to
 * the owning sigil, and the effect is ordered three below the rune-infusing group.
 */
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    public class SelfCardAddRunesEffect : SigilEffect
    {
        public Tile.TileTypes addedTileType = Tile.TileTypes.Damage;
        /// <summary>
        /// Defaults to one rune, with no sigil bound until SourceSigilUpdated runs.
        /// </summary>
        public SmartValue addedTileCount = new SmartValue(1, null);
        
        public override void SourceSigilUpdated()
        {
            addedTileCount.SetSelfSigil(Sigil);
        }

        public override int GetPriorityOrder()
        {
            // One slot above SelfCardRemoveAllRunesEffect, which uses four below the same group.
            return PriorityGroups.Buffing_InfusingRune - 3;
        }
    }
}
