/*
 * Two board selection targets. The first holds one sigil, with a flag that allows self-selection
 * and a predicate that accepts any sigil by default. The second gathers tile positions and the
 * selected sigils, guided by two sets of tile-selector arguments.
 */
using System;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using RenreDor.Geometry;


namespace RenreDor.Combat.Selection.Targets
{
    public class SingleSigilOnBoardTarget : SelectionTarget
    {
        public SigilDefinition targetedSigil;

        public bool allowSelf = true;

        public Func<SigilDefinition, bool> validation = (SigilDefinition sigil) => true;
    }

    public class TileFromSigilSelection : SelectionTarget
    {
        public RenreDor.Sigils.SigilTileSelector.TileSelectorArgs tileSelectorArgs;
        public RenreDor.Sigils.SigilTileSelector.TileSelectorArgs tileSelectorOrbArgs;
        public List<Position> targetedTiles = new List<Position>();
        public List<SigilDefinition> unsafeSelectedSigils = new List<SigilDefinition>();
    }
}
