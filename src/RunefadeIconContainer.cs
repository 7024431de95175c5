using System.Collections.Generic;
using RenreDor.Geometry;
using RenreDor.Rendering;
using RenreDor.Sigils;
using Unity.Mathematics;
using UnityEngine;

public class RunefadeIconContainer : MonoBehaviour
{
    public GameObject runeFadeIconPrefab;

    private List<GameObject> icons = new List<GameObject>();

    public void Clear()
    {
        foreach (var iconObj in icons)
        {
            Destroy(iconObj);
        }
        icons.Clear();
    }

    /// <summary>
    /// Spawns only at positions inside currentShape whose tile is Default. Positions outside the
    /// shape are dropped before Tiles is indexed. It adds to existing icons without clearing them
    /// first.
    /// </summary>
    public void GenerateIconsFromSet(HashSet<Position> positionSet, Shape currentShape)
    {
        // Copy position set to exclude positions we don't even need to spawn any runefade onto.
        var spawnTilesTo = new HashSet<Position>(positionSet);
        // Iterates the original set while removing from the copy, which avoids modifying a
        // collection during enumeration.
        foreach (var position in positionSet)
        {
            // Check if our current shape (that is likely applying runefade) contains this position.
            // If not, we dont spawn at that position.
            if (!currentShape.ContainsPosition(position))
            {
                spawnTilesTo.Remove(position);
                continue;
            }
            
            // Ignore if the tile type of where the fade WILL spawn is not default.
            if (currentShape.Tiles[position].Type != Tile.TileTypes.Default)
            {
                spawnTilesTo.Remove(position);
            }
        }
        foreach (var position in spawnTilesTo)
        {
            SpawnTileAt(position);
        }
    }

    private void SpawnTileAt(Position position)
    {
        var icon = Instantiate(runeFadeIconPrefab, transform);
        // Point-down triangles are rotated to Six and the others to Twelve so the icon matches the
        // cell's orientation.
        if (position.IsPointDownCoordinate())
        {
            icon.transform.localRotation = Rotation.Six.ToQuaternion();
        }
        else
        {
            icon.transform.localRotation = Rotation.Twelve.ToQuaternion();
        }
        
        float2 worldPosition = position.ToXY();
        // ToXY gives grid units, and scaling by Sigil.SCALE matches how sigils are laid out.
        icon.transform.localPosition = new Vector2(worldPosition.x, worldPosition.y) * Sigil.SCALE;
        icon.transform.localScale = new Vector2(Sigil.SCALE, Sigil.SCALE);
        icons.Add(icon);
    }
}
