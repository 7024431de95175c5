/*
 * Keeps one instantiated TileIcon for each shape tile whose type has a prefab, and toggles those
 * icons by shape position. GenerateIconsFromShape appends to the existing list, so callers run
 * Clear first to avoid duplicate icons. The other methods find icons by Position equality. They
 * call StartInactive on the icons that match and, when refreshOthers is set, ForceActive on the
 * rest.
 */
using System.Collections.Generic;
using RenreDor.Geometry;
using Unity.VisualScripting;
using UnityEngine;

namespace RenreDor.Sigils
{
	public class TileIconContainer : MonoBehaviour
	{
		private List<TileIcon> generatedTileIcons = new List<TileIcon>();

		public void GenerateIconsFromShape(Shape shape, Dictionary<Tile.TileTypes, TileIcon> TileTypeIcons)
		{
			foreach (Position position in shape.GetAllPositions())
			{
				var tileType = shape.Tiles[position].Type;
				// A tile type with no prefab entry gets no icon, so the icon list can be shorter
				// than the shape's tile list.
				if (TileTypeIcons.TryGetValue(tileType, out var tileIconPrefab))
				{
					var tileIcon = Instantiate(tileIconPrefab, transform);
					generatedTileIcons.Add(tileIcon);
					tileIcon.Initialize(position, tileType, false);
				}
			}
		}

		public IEnumerable<Sigil.TileIconInfo> PositionsOfTiles(Tile.TileTypes tile)
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				// Skips icons that Unity has already destroyed, since the list may still hold them
				// after their GameObject is gone.
				if(tileIcon == null || tileIcon.gameObject == null)
					continue;
				if (tileIcon.type == tile)
				{
					var temp = new Sigil.TileIconInfo
					{
						position = tileIcon.position,
						xy = tileIcon.transform.position,
						tileIcon = tileIcon,
						alreadyActivated = tileIcon.alreadyActivated
					};
					yield return temp;
				}
			}
		}
		
		public IEnumerable<Sigil.TileIconInfo> AlreadyActivatedTiles()
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				if (tileIcon.alreadyActivated)
				{
					var temp = new Sigil.TileIconInfo
					{
						position = tileIcon.position,
						xy = tileIcon.transform.position,
						tileIcon = tileIcon,
						alreadyActivated = tileIcon.alreadyActivated
					};
					yield return temp;
				}
			}
		}
		
		public void Clear()
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				if (tileIcon != null)
				{
					if (!tileIcon.gameObject.IsDestroyed())
						Destroy(tileIcon.gameObject);
				}
			}
			// A fresh list drops the references to the icons that were just destroyed.
			generatedTileIcons = new List<TileIcon>();
		}
		
		public void ReactivateAllTiles()
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				tileIcon.StartInactive();
			}
		}
		
		public void ReactivateTiles(List<Sigil.TileIconInfo> activatedTiles, bool refreshOthers = false)
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				bool found = false;;
				// A linear scan for each icon, so the cost is icons × entries. An empty list
				// matches nothing.
				foreach (var activatedTile in activatedTiles)
				{
					if (activatedTile.position == tileIcon.position)
					{
						found = true;
						break;
					}
				}
				if (found)
				{
					tileIcon.StartInactive();
				}
				else
				{
					// Without refreshOthers, icons that do not match keep their current state.
					if(refreshOthers)
						tileIcon.ForceActive();
				}
			}
		}
		
		public void ForceInactiveTilesAtPosition(List<Position> activatedTiles, bool refreshOthers = false)
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				if (activatedTiles.Contains(tileIcon.position))
				{
					tileIcon.StartInactive();
				}
				else
				{
					if(refreshOthers)
						tileIcon.ForceActive();
				}
			}
		}


		/// <summary>
		/// Builds snapshots of the icons whose position appears in runePositions. xy is the icon's
		/// world position, and positions with no icon produce no entry.
		/// </summary>
		internal List<Sigil.TileIconInfo> TileInfoFromPositions(List<Position> runePositions)
		{
			var temp = new List<Sigil.TileIconInfo>();
			foreach (var tileIcon in generatedTileIcons)
			{
				if (tileIcon == null)
				{
					continue;
				}
				if (runePositions.Contains(tileIcon.position))
				{
					temp.Add(new Sigil.TileIconInfo
					{
						position = tileIcon.position,
						xy = tileIcon.transform.position,
						tileIcon = tileIcon,
						alreadyActivated = tileIcon.alreadyActivated
					});
				}
			}
			
			return temp;
		}
		
		public void FlashInactiveRunes()
		{
			foreach (var tileIcon in generatedTileIcons)
			{
				tileIcon.FlashInactiveRunes();
			}
		}
	}
}
