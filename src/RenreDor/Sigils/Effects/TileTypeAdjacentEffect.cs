/*
 * Sets up an effect on adjacent tiles using a required tile type and an override tile type. Only a
 * Shield or Damage override adds a defined term. The override type also picks a small offset
 * within BaseGroup.
 */
using System;
using RenreDor.Interface;
using RenreDor.Geometry;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TileTypeAdjacentEffect : SigilEffect
    {
        public Tile.TileTypes requiredTileType;
        public Tile.TileTypes overrideTileType;

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            if (overrideTileType == Tile.TileTypes.Shield || overrideTileType == Tile.TileTypes.Damage)
            {
                // Default and None overrides fall through to the empty list, so they add no term.
                return new List<DefinedTerm>(){ Geometry.Tile.TileTypeToDefinedTerm(overrideTileType) };
            }
            return new List<DefinedTerm>();
        }

        public override int GetPriorityOrder()
        {
            int priority = 0;
            // Offsets are Default 0, Damage 1, Shield 2, and 0 for None or any unlisted type. For
            // example, a Shield override gives 150000 + 2 = 150002, one above Damage.
            switch (overrideTileType)
            {
                case Tile.TileTypes.Default:
                    priority = 0;
                    break;
                case Tile.TileTypes.Shield:
                    priority = 2;
                    break;
                case Tile.TileTypes.Damage:
                    priority = 1;
                    break;
                case Tile.TileTypes.None:
                    break;
            }
            return PriorityGroups.BaseGroup + priority;
        }
    }
}
