// Disable the naming convention warnings
#pragma warning disable IDE1006

using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Shared;
using MoreMountains.Tools;
using Sirenix.Serialization;
using Sirenix.Utilities;
using Unity.Mathematics;
using UnityEngine;

namespace RenreDor.Geometry
{
    /// <summary>
    /// Set of tiles keyed by Position. Copy, Rotated, Translated, Transformed, InverseTransformed,
    /// Halve, ReorientedAfterShapeChange and WithRandomTileRemoved build new shapes. AddTile,
    /// AddShape, RemoveTile, ReplaceAllTilesWith, SwapTileTypes, TrySwapRandomTile,
    /// RemoveAllTilesAboveLine and RemoveHalf change Tiles in place. Shapes built from another
    /// shape mostly reuse its Tile objects rather than copying them.
    /// </summary>
    public class Shape
	{
		/// <summary>
		/// Keys added through AddTile are stored in normalized form, but the constructor and the
		/// transform methods store keys exactly as given, so a lookup through ContainsPosition only
		/// matches a key in the same form.
		/// </summary>
		public Dictionary<Position, Tile> Tiles;

		public Shape ()
		{
			Tiles = new Dictionary<Position, Tile>();
		}

		public Shape (Position position, Tile tile)
		{
			// The key is stored as passed, without the normalization AddTile applies.
			Tiles = new Dictionary<Position, Tile>
			{
				{ position, tile }
			};
		}

		public Shape Copy ()
		{
			var shape	= new Shape ();
			// The dictionary copy is shallow: the new shape gets its own key set but shares every
			// Tile object with this one. Adding or removing positions on one does not affect the
			// other, but a Tile mutated through one is seen by both.
			shape.Tiles = new Dictionary<Position, Tile> (Tiles);
			return shape;
		}

        public bool IsEmpty ()
        {
            return Tiles.Count == 0;
        }
        
        public void AddShape (Shape other)
        {
            // TryAdd leaves a position that already exists untouched, so on overlap this shape's
            // tile wins and the other's tile is dropped; the other shape is not changed.
            other.Tiles.Keys.ForEach (tile => Tiles.TryAdd (tile, other.Tiles[tile]));
        }
	
		public IEnumerable<Position> GetAllPositions ()
		{
			// Keys are yielded lazily from the live dictionary, so Tiles must not gain or lose
			// entries while a caller is still consuming this sequence.
			foreach (var position in Tiles.Keys)
            {
                yield return position;
            }
		}
		public IEnumerable<Position> GetAllVertices() {
			// Every tile contributes the positions from GetAdjacentPositions(true), and the set
			// drops those shared by neighbouring tiles. Because this is an iterator, the set is
			// built only when enumeration starts, and it is a fresh local on every call, unlike
			// GetAllVertices_SYNCHRONOUS_ONLY.
			HashSet<Position> vertices = new HashSet<Position>(Tiles.Keys.Count);
			foreach (var position in Tiles.Keys)
			{
				vertices.AddRange(position.GetAdjacentPositions(true));
			}

			foreach (var vertex in vertices)
			{
				yield return vertex;
			}
		}
		// NOTE: This is supposed to be used for the nodes that wind craft puts down.
		// if you're using it for any other reason, you need to re-write it to use a local version of the hashset so it can be async.
		HashSet<Position> vertices_unsafe = new HashSet<Position>(300);
		/// <summary>
		/// A single set is shared by every call on this shape, so calls must not overlap; the
		/// returned span is a copy of it.
		/// </summary>
		public Span<Position> GetAllVertices_SYNCHRONOUS_ONLY() {
			// The shared set still holds the previous call's result, so it is emptied before
			// refilling.
			vertices_unsafe.Clear();
			foreach (var position in Tiles.Keys)
			{
				vertices_unsafe.AddRange(position.GetAdjacentPositions(true));
			}
			
			// ToArray copies the set into a new array that the implicit conversion wraps as a
			// Span, so the returned data stays valid after the next call clears vertices_unsafe.
			return vertices_unsafe.ToArray();
		}

		public Shape Rotated (Rotation rotation)
		{
			Shape rotatedShape = new Shape();
            // Capacity is preset to the tile count since the result has one entry per source tile.
            rotatedShape.Tiles = new Dictionary<Position, Tile> (Tiles.Keys.Count);

			foreach (Position position in Tiles.Keys) {
                // Dictionary.Add throws on a duplicate key, so this relies on Position.Rotated
                // sending distinct positions to distinct positions. The rotated keys are not
                // normalized, and the Tile objects are shared with this shape.
                rotatedShape.Tiles.Add(position.Rotated(rotation), Tiles[position]);
			}

			return rotatedShape;
		}

		public Shape Translated (Position translation)
		{
			Shape translatedShape = new Shape();
            translatedShape.Tiles = new Dictionary<Position, Tile> (Tiles.Keys.Count);
            
            foreach (Position position in Tiles.Keys) {
                // Same pattern as Rotated: each key is moved with Position.Translated, the Tile
                // object is reused, and Add throws if two positions land on one key.
                translatedShape.Tiles.Add(position.Translated(translation), Tiles[position]);
			}

			return translatedShape;
		}

		public Shape Transformed (Pose pose)
		{
			Shape transformedShape = new Shape();
            transformedShape.Tiles = new Dictionary<Position, Tile> (Tiles.Keys.Count);
            
            foreach (Position position in Tiles.Keys) {
                // Applies Position.Transformed with the pose to every key; the tiles themselves
                // are reused, not copied.
                transformedShape.Tiles.Add(position.Transformed(pose), Tiles[position]);
			}

			return transformedShape;
		}

		public Shape InverseTransformed (Pose pose)
		{
			Shape transformedShape = new Shape();
            transformedShape.Tiles = new Dictionary<Position, Tile> (Tiles.Keys.Count);
            
            foreach (Position position in Tiles.Keys) {
                // Counterpart of Transformed that maps every key through
                // Position.ReverseTransformed with the same pose.
                transformedShape.Tiles.Add(position.ReverseTransformed(pose), Tiles[position]);
			}

			return transformedShape;
		}

		public bool ContainsPosition (Position position)
		{
			// Exact key lookup with no normalization, so the position must be in the same form as
			// the stored key.
			return Tiles.ContainsKey(position);
		}

		public bool CompareBoundary (Shape other)
		{
			// With equal counts, every key of the other shape being present here means both key
			// sets are identical. Tile types are not compared, only occupied positions.
			if (other.Tiles.Count != Tiles.Count) return false;

			return other.Tiles.Keys.All(position => ContainsPosition(position));
		}

		public void AddTile (Position position, Tile tile)
		{
			// Normalizes the position before storing it and overwrites any tile already at that
			// key.
			Tiles[position.Normalized()] = tile;
		}

		public void ReplaceAllTilesWith (Tile tile, Tile.TileTypes filter = Tile.TileTypes.Empty)
		{
			// Keys are snapshotted into a list because AddTile writes into Tiles during the loop.
			var positions = new List<Position>(Tiles.Keys);
            foreach (var position in positions)
            {
                // Empty works as a wildcard filter: with the default argument every position is
                // replaced, otherwise only positions whose current tile has the filter type. The
                // single tile argument is stored at each matched position, so they all share one
                // Tile object.
                if (filter == Tile.TileTypes.Empty || filter == Tiles[position].Type)
                {
					AddTile(position, tile);
                }
            }
		}

		public void SwapTileTypes (Tile.TileTypes swapOne, Tile.TileTypes swapTwo, bool oneWay = false)
		{
			// Keys are snapshotted because AddTile writes into Tiles while looping.
			var positions = new List<Position>(Tiles.Keys);
			foreach (var position in positions)
            {
                if (Tiles[position].Type == swapOne)
                {
					// Each match gets a new Tile, so swapped positions never share an object. A
					// swapOne tile becomes swapTwo; a swapTwo tile becomes swapOne unless oneWay
					// is set, in which case swapTwo tiles are left alone. If both types are equal,
					// only this branch runs and types stay the same.
					AddTile(position, new Tile(swapTwo));
                }
                else if (Tiles[position].Type == swapTwo && !oneWay)
                {
					AddTile(position, new Tile(swapOne));
				}
            }
		}

        public bool FindRandomPosition(out Position randomPosition, Tile.TileTypes filter = Tile.TileTypes.Empty, 
                                        bool useCombatRandomness = false, bool useEnemyRandomness = false)
        {
            // The key list is a copy, so shuffling it never reorders Tiles itself. An empty shape
            // yields an empty list, and the method returns false.
            var positions = new List<Position>(Tiles.Keys);

            // Combat randomness takes precedence when both flags are set. The shuffle runs inside
            // the using block, while the chosen RNG context is alive, and the context is disposed
            // at the end of that block. With neither flag set, the shuffle runs with no context
            // opened here.
            if (useCombatRandomness)
            { using var combatContext = CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_Other);
                positions.MMShuffle();
            }
            else if (useEnemyRandomness)
            { using var combatContext = CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Combat_EnemyEffects);
                positions.MMShuffle();
            }
            else { positions.MMShuffle(); }

            // After the shuffle, the first position passing the filter wins. Example: tiles of
            // types A, B, A with filter A return one of the two A positions, while filter Empty
            // accepts any tile.
            foreach (var position in positions)
            {
                if (filter == Tile.TileTypes.Empty || filter == Tiles[position].Type)
                {
                    randomPosition = position;
                    return true;     
                }
            }

            // No match leaves the out value at Position.Identity, so callers must check the
            // returned bool rather than the position.
            randomPosition = Position.Identity;
            return false;
        }

        /// <summary>
        /// Attempts to swap a random tile of one type to another type. Use TileTypes.Empty to remove a tile.
        /// </summary>
        /// <param name="target">What type do we filter for.</param>
        /// <param name="toBecome">What do we become replace with which type of tile.</param>
        public bool TrySwapRandomTile (Tile.TileTypes target, Tile.TileTypes toBecome)
        {
            // Because FindRandomPosition treats Empty as no filter, target Empty picks any tile.
            // The removal path drops the entry rather than storing an Empty tile, and the other
            // path writes a new Tile at the found key.
            if (FindRandomPosition(out var randomPosition, target))
            {
                if (toBecome == Tile.TileTypes.Empty)
                    Tiles.Remove(randomPosition);
                else
                    Tiles[randomPosition] = new Tile(toBecome);
                return true;
            }
            return false;
        }

		public Tile RemoveTile (Position position)
		{
			// Returns null instead of throwing when the position is absent; otherwise the tile is
			// handed back after its entry is removed.
			if (!ContainsPosition(position))
				return null;

			var tile = Tiles[position];
			Tiles.Remove(position);
			return tile;
		}
		/// <summary>
		/// Converts the shape to ShapeOutlines. Does a recursive breadth-first search as do we get all unique outlines.
		/// </summary>
		public IEnumerable<ShapeOutline> ToOutlines ()
		{
			// Positions are sorted by closeness to the centre, and each new outline takes what it
			// can through TryAddPositions. The loop only ends when those calls remove positions
			// from the shared list. Since this is an iterator, the work happens as outlines are
			// consumed.
			var positions = Position.PositionsSortedByClosestToCenter(Tiles.Keys);
            while (positions.Count > 0) {
                var outline = new ShapeOutline();
                outline.TryAddPositions(positions);
                yield return outline;
            }
		}

        public static Shape DefaultBoardShape ()
        {
            // Built from 24 AddTile calls: the positions of DefaultBoardCenterShape, then
            // DefaultBoardStarPointsShape, then DefaultBoardOuterBorderShape, repeated here
            // verbatim. Changing one of those builders without this one makes them disagree.
            var shape = new Shape ();
            shape.AddTile (new Position (0, 1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, -1), new Tile (Tile.TileTypes.Empty));
	
	
            shape.AddTile (new Position (0, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, -2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 2, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, -2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -2, -1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 0, -1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, -1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, 0, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 1, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, 0, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -1, -2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 0, -2), new Tile (Tile.TileTypes.Empty));
            return shape;
        }
        public static Shape DefaultBoardCenterShape ()
        {
            // The same six positions that open DefaultBoardShape.
            var shape = new Shape ();
            shape.AddTile (new Position (0, 1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, -1), new Tile (Tile.TileTypes.Empty));
            return shape;
        }
        public static Shape DefaultBoardBorderShape ()
        {
            // DefaultBoardStarPointsShape followed by DefaultBoardOuterBorderShape, the 18
            // positions DefaultBoardShape adds after its centre.
            var shape = new Shape ();
            shape.AddTile (new Position (0, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, -2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 2, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, -2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -2, -1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 0, -1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, -1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, 0, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 1, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, 0, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -1, -2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 0, -2), new Tile (Tile.TileTypes.Empty));
            return shape;
        }
        public static Shape DefaultBoardOuterBorderShape ()
        {
            // The last 12 positions of DefaultBoardShape.
            var shape = new Shape ();
            shape.AddTile (new Position (1, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 2, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, -2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -2, -1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 0, -1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, -1, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, 0, 1), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 1, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-1, 0, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -1, -2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (1, 0, -2), new Tile (Tile.TileTypes.Empty));
            return shape;
        }
        public static Shape DefaultBoardStarPointsShape ()
        {
            // The six positions DefaultBoardShape lists right after its centre.
            var shape = new Shape ();
            shape.AddTile (new Position (0, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, -2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (2, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (-2, 0, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, 2), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 0, -2), new Tile (Tile.TileTypes.Empty));
            return shape;
        }

		public static Shape DefaultZeroSectorShape ()
		{
			// One position from the centre group, one from the star-point group and two from the
			// outer-border group of DefaultBoardShape, all Empty.
			var shape = new Shape ();
			shape.AddTile (new Position (0, 1, 0), new Tile (Tile.TileTypes.Empty));
			shape.AddTile (new Position (1, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 2, 0), new Tile (Tile.TileTypes.Empty));
            shape.AddTile (new Position (0, 2, 1), new Tile (Tile.TileTypes.Empty));
            return shape;
		}

		/// <summary>
		/// Creates an expanded shape of the position to 7 using half-steps.
		/// </summary>
		public static Shape ExpandedFromPosition (Position position)
		{
			// Delegates with Position.Identity as the offset.
			return ExpandedFromPosition(position, Position.Identity);
		}

        /// <summary>
        /// Creates an expanded shape of the position to 7 using half-steps with an offset.
        /// </summary>
        public static Shape ExpandedFromPosition (Position position, Position offset)
        {
			// Vertex coordinates are rejected with a logged error and a null result, so callers
			// that chain on the result must check for null first.
			if (position.IsVertexCoordinate())
			{
				Debug.LogError("ExpandFromPosition only works for non-vertex coordinates");
				return null;
			}
            // The coordinate is doubled before anything is added. Then the doubled position and
            // each position from its GetAdjacentPositions() get a new Empty tile through AddTile,
            // so all keys are normalized.
            position.Coordinate = position.Coordinate * 2;
            var expanded     = new Shape ();
            expanded.AddTile (position, new Tile (Tile.TileTypes.Empty));
            foreach (var adjacent in position.GetAdjacentPositions ()) {
                expanded.AddTile (adjacent, new Tile (Tile.TileTypes.Empty));
            }
            // The offset is applied after expansion, so it is not doubled.
            return expanded.Translated(offset);
        }
		public static IEnumerable<Shape> EachTileExpandedFromShape (Shape shape)
		{
			// Only the out values of ExpandedForMoonShape are used here. Its returned shape is
			// discarded, and every tile is expanded on its own with the same rotation, offset and
			// postOffset.
			ExpandedForMoonShape(shape, out var offset, out var rotation, out var postOffset, out var expanded);
			foreach (var tile in shape.GetAllPositions()) {
				// Rotation comes first and translation second, the order FitsInsideShape tested,
				// so each tile lands where it did in the fitted container.
				var rotated = tile.Rotated(rotation).Translated(offset);

				if (expanded)
				{
					// One expansion is yielded per source tile, so expansions of neighbouring
					// tiles can overlap. postOffset is applied after expansion, as
					// ExpandedForMoonShape does for the whole shape.
					var expandedSingle = ExpandedFromPosition(rotated);
					expandedSingle = expandedSingle.Translated(postOffset);
                    yield return expandedSingle;
                }
                else
                {
					// In the unexpanded case ExpandedForMoonShape leaves offset and postOffset at
					// Position.Identity and rotation at Rotation.Twelve, so the raw tile position
					// is used. It gets a new Default tile rather than the source tile.
					var unexpandedSingle = new Shape ();
					unexpandedSingle.AddTile (tile, new Tile (Tile.TileTypes.Default));
					yield return unexpandedSingle.Translated(postOffset);

                }

			}
		
		}
		/// <summary>
		/// Can the shape expand? Shapes with more than 6 tiles never can.
		/// </summary>
		public static bool CanExpandForMoon (Shape shape)
		{
            // The largest containers tried have six positions, and FitsInsideShape rejects shapes
            // with more tiles than the container, so larger shapes skip the fitting search.
            if (shape.CountTiles() > 6) {
                return false;
            }
			// expanded is true exactly when the shape fits one of the three containers tried by
			// ExpandedForMoonShape.
			ExpandedForMoonShape (shape, out var offset, out var rotation, out var postOffset, out var expanded);
            return expanded;
		}

        /// <summary>
        /// Takes a shape and return a (largely) expanded shape with half-steps for position purposes. 
        /// </summary>
        /// <param name="shape">The shape to expand</param>
        /// <returns>The expanded shape</returns>
        public static Shape ExpandedForMoonShape (Shape shape, out Position offset, out Rotation rotation, out Position postOffset, out bool expanded)
        {
            // These are the values returned when nothing fits. offset and rotation are overwritten
            // by each FitsInsideShape call below, so their final values come only from the chosen
            // entry in fits.
            offset = Position.Identity;
			postOffset = Position.Identity;
            rotation = Rotation.Twelve;
            expanded = true;


			// Candidates are collected in a fixed order: small diamond, medium hexagon, medium
			// hourglass. Only fits[0] is returned, so the first container that fits wins even
			// though all three are tried.
			var fits = new List<(Shape, Position, Rotation, Position)>();

            // Extra translations applied after expansion for the small diamond and hourglass
            // cases; the hexagon case uses Position.Identity.
            var plusOffset = new Position (2, -1, 0);
			var plusPostOffset = new Position(2, -1, 0);
            var smallDiamond = new Shape ();
			foreach (var position in SmallDiamond())
			{
				smallDiamond.AddTile(position, new Tile(Tile.TileTypes.Empty));
			}
			// FitsInsideShape rejects shapes with more tiles than the container, so only shapes of
			// at most two tiles can pass against this two-position container.
			if (shape.FitsInsideShape(smallDiamond, out offset, out rotation))
			{
				// The rotation and translation found by the fit are applied before expanding, and
				// plusPostOffset then moves the expanded result.
				var possibleExpansion = ExpandedFromShape(shape.Rotated(rotation).Translated(offset)).Translated(plusPostOffset);
				fits.Add((possibleExpansion, offset, rotation, plusPostOffset));
			}

			var mediumHexagon = new Shape();
			foreach (var position in MediumHexagon())
			{
				mediumHexagon.AddTile(position, new Tile(Tile.TileTypes.Empty));
			}
			if (shape.FitsInsideShape(mediumHexagon, out offset, out rotation)) 
			{
				var possibleExpansion = ExpandedFromShape(shape.Rotated(rotation).Translated(offset));
				fits.Add((possibleExpansion, offset, rotation, Position.Identity));
			}

			var mediumHourglass = new Shape ();
			foreach (var position in MediumHourglass())
			{
				mediumHourglass.AddTile(position, new Tile(Tile.TileTypes.Empty));
			}
			if (shape.FitsInsideShape(mediumHourglass, out offset, out rotation))
			{
				var possibleExpansion = ExpandedFromShape(shape.Rotated(rotation).Translated(offset)).Translated(plusOffset);
				fits.Add((possibleExpansion, offset, rotation, plusOffset));
			}
			if (fits.Count == 0) { 			
				// If shape doesn't fit inside anything, return it unexpanded.
				offset = Position.Identity;
				rotation = Rotation.Twelve;
				var unexpanded = shape.Copy();
				// A filter of Empty replaces every tile, so all positions end up sharing one new
				// Empty tile before the shape is recentred by ReorientedAfterShapeChange.
				unexpanded.ReplaceAllTilesWith(new Tile(Tile.TileTypes.Empty), Tile.TileTypes.Empty);
				expanded = false;
				return unexpanded.ReorientedAfterShapeChange();
			}
			else
			{
				// The first candidate's expansion is returned along with the transform that
				// produced it, so EachTileExpandedFromShape can repeat the same placement tile by
				// tile.
				offset = fits[0].Item2;
				rotation = fits[0].Item3;
				postOffset = fits[0].Item4;
				return fits[0].Item1;

            }
        }

        public bool FitsInsideShape(Shape containingShape, out Position offset, out Rotation rotation)
		{
			offset = Position.Identity;
			rotation = Rotation.Twelve;

			// A shape with more tiles than the container cannot be a subset of it, so this returns
			// early with the default out values.
			if (CountTiles() > containingShape.CountTiles()) { return false; };
			// We pick a position and plug it in adjacent vertex coordinates, and try every rotation to see if it fits.
			// We then know we're checking every possible hexagon-on-hexagon position.

			var position = new Position(0, 0, 0);

            // Three rotations are tried, Twelve, Ten and Two. Each is tested against the origin
            // and then against every position from VertexGetAdjacentVertices of the origin.
            var rotations = new List<Rotation>();
            rotations.Add(Rotation.Twelve);
            rotations.Add(Rotation.Ten);
            rotations.Add(Rotation.Two);
			foreach (var rotationAttempt in rotations)
			{
				foreach (var adjacent in (new List<Position>{position}).Concat(position.VertexGetAdjacentVertices()))
				{
					// A new rotated and translated copy is built for every attempt. The first
					// attempt whose positions all lie inside the container is reported; rotations
					// are checked in list order and, for each, the origin before its neighbours.
					if (Rotated(rotationAttempt).Translated(adjacent).FitsInsideOtherShape_WithoutTransform(containingShape))
					{
						offset = adjacent;
						rotation = rotationAttempt;
						return true;
					}
				}
			}
			return false;
		}

		public bool FitsInsideOtherShape_WithoutTransform(Shape containingShape)
		{
			// Subset test on keys only: tile types are ignored, and an empty shape fits inside any
			// shape.
			foreach (var position in Tiles.Keys)
			{
				if (!containingShape.ContainsPosition(position)) {
					return false;
				}
			}
			return true;
		}
        /// <summary>
        /// Creates an expanded shape with half-steps for position purposes. 
        /// </summary>
        /// <param name="shape">The shape to expand</param>
        /// <returns>The expanded shape</returns>
        public static Shape ExpandedFromShape (Shape shape)
        {
            // Delegates with Position.Identity as the offset.
            return ExpandedFromShape(shape, Position.Identity);
        }

		public static Shape ExpandedFromShape (Shape shape, Position offset)
        {
            var expanded = new Shape ();
            // Each tile is expanded separately and merged with AddShape, so where two expansions
            // overlap the tile added first is kept. Every tile of the result is a new Empty tile,
            // whatever the source types were.
            foreach (var tile in shape.GetAllPositions()) {
                expanded.AddShape (ExpandedFromPosition (tile));
            }
            // The offset is applied after expansion, so it is not doubled.
            return expanded.Translated(offset);
        }

        /// <summary>
        /// DEPRECATED: We can no longer split tiles into how they will expand (because of the star point issue).
        /// Takes a shape and splits into a tuple of tiletype, position and token. This is needed when we split tile
        /// types based on where they will expand to for the token.
        /// </summary>
        /// <param name="shape">The shape we want to expand.</param>
        /// <returns>The runes and their expanded shape.</returns>
        public static IEnumerable<(Tile.TileTypes, Shape)> ExpandedFromRunes (Shape shape)
        {
	        // Forwards the inner sequence lazily, so each expansion is built only as the caller
	        // enumerates.
	        foreach (var runeExpansion in ExpandedFromRunes(shape, Position.Identity))
	        {
		        yield return runeExpansion;
	        }
        }

        public static IEnumerable<(Tile.TileTypes, Shape)> ExpandedFromRunes (Shape shape, Position offset)
        {
            foreach (var tile in shape.GetAllPositions())
            {
                // Each yielded pair is one tile's type with that tile's own expansion. Expansions
                // of neighbouring tiles are not merged, so they can overlap across pairs.
                var tileType = shape.Tiles[tile].Type;
                yield return (tileType, ExpandedFromPosition (tile, offset));
            }
        }

		public static Rotation GetSector (Position position)
		{
			// Splits the plane around the origin into six 60-degree wedges bounded by y = 0 and
			// the lines y = √3·x and y = −√3·x, which lie at 60 and 120 degrees. Twelve is the top
			// wedge, and going anticlockwise come Ten, Eight, Six, Four and Two. Example: (1, 0.5)
			// has y > 0 and y < √3 ≈ 1.73, so it returns Two; (0, 1) lies above both lines and
			// returns Twelve.
			float2 position2D = position.ToXY();
			float x = position2D.x;
			float y = position2D.y;
			if (y > (x * Mathf.Sqrt(3)) && y > (-x * Mathf.Sqrt(3)))
			{
				return Rotation.Twelve;
			}
			else if (y < (-x * Mathf.Sqrt(3)) && y > 0)
            {
				return Rotation.Ten;
            }
			else if (y < 0 && y > (x * Mathf.Sqrt(3)))
            {
				return Rotation.Eight;
            }
			else if (y < (x * Mathf.Sqrt(3)) && y < (-x * Mathf.Sqrt(3)))
            {
				return Rotation.Six;
            }
			else if (y > (-x * Mathf.Sqrt(3)) && y < 0)
            {
				return Rotation.Four;
            }
			else if (y > 0 && y < (x * Mathf.Sqrt(3)))
            {
				return Rotation.Two;
            }
			else
			{
				// Points on a boundary line, including the origin, satisfy no strict inequality
				// and end here: an error is logged and Twelve is returned.
				Debug.LogError($"Error: Something unexpected happened in Shape.GetSector. No valid sector found for coordinate {position.Coordinate}.");
                return Rotation.Twelve;
			}

		}

		public Dictionary<Rotation, int> CountTilesInEachSectorOfType (Tile.TileTypes tileType)
		{
			// Every rotation starts at zero, so sectors without matching tiles still appear. Each
			// sector GetSector can return must be among Rotation.AllRotations(), or the increment
			// below throws KeyNotFoundException.
			var counts = new Dictionary<Rotation, int>(Rotation.AllRotations().Count());
			foreach (var rotation in Rotation.AllRotations())
			{
				counts[rotation] = 0;
			}
			foreach (var position in GetAllPositions())
			{
				if (Tiles[position].Type == tileType)
				{
					var sector = Shape.GetSector(position);
					counts[sector] += 1;
				}
			}
			return counts;
		}
		public int CountTiles () => Tiles.Count;

		/// <summary>
		/// An empty shape counts as entirely any type, since both counts are zero.
		/// </summary>
		public bool IsEntirely (Tile.TileTypes tileType) => CountTilesOfType(tileType) == CountTiles();

		public int CountTilesOfType (Tile.TileTypes tileType)
		{
			int count = 0;
			foreach (var position in GetAllPositions())
			{
				if (Tiles[position].Type == tileType)
				{
					count++;
				}
			}
			return count;
		}
        
        /// <summary>
        /// Check if this shape has any tile of the given tile type
        /// </summary>
        public bool HasTileType(Tile.TileTypes tileType)
        {
            return Tiles.Any(kvp => kvp.Value.Type == tileType);
        }

        public override bool Equals (object obj)
		{
			// Shapes are equal when they hold the same positions and each position's tiles compare
			// equal under Tile's != operator. Any object that is not a Shape, including null,
			// gives false.
			if (obj is Shape other) {
				if (Tiles.Count != other.Tiles.Count) { return false; }
				foreach (var tile in Tiles)
				{
					if (!other.Tiles.TryGetValue(tile.Key, out var otherValue))
					{
						return false;
					}
					if (Tiles[tile.Key] != otherValue)
					{
						return false;
					}
				}
				return true;
			}
			else
				return false;
		}

        public override int GetHashCode ()
        {
			int hashValue = 0;
			foreach (var tile in Tiles)
			{
			    // Only keys feed the hash, and the sum does not depend on enumeration order, so
			    // equal shapes always hash alike. The sum wraps on overflow in the default
			    // unchecked context.
			    hashValue += tile.Key.GetHashCode();
			}
			return hashValue;
        }

        /// <summary>
        /// Calculate the centerpoint, but normalize it by using the confining box as a basis.
        /// </summary>
        public float2 CalculateCenterPoint (float scale = 1f, bool circular = false)
        {
            // The box's x and y are its centre, so the result is the scaled box centre; width and
            // height are dropped.
            var box = CalculateBoundingBox(scale);
            return new float2(box.x, box.y);
        }

        public HashSet<Position> CalculateLargestSubsigil()
        {
            // Keys are copied into a set of positions not yet assigned to a group; an empty shape
            // returns an empty set at once.
            var untouchedPositions = Enumerable.ToHashSet(Tiles.Keys);
            if (untouchedPositions.Count == 0)
            {
                return new HashSet<Position>();
            }
            
            var largestConnectedPositions = new HashSet<Position>();
            while (untouchedPositions.Count > 0)
            {
                // Each outer pass collects one connected group by searching outward from an
                // arbitrary unassigned position through GetAdjacentPositions. Positions are
                // removed from the untouched set as they are queued, so none is visited twice.
                var currentGroup = new HashSet<Position>();
                var treeSearch = new HashSet<Position>() { untouchedPositions.First() };
                untouchedPositions.Remove(untouchedPositions.First());

                while (treeSearch.Count > 0)
                {
                    var currentPosition = treeSearch.First();
                    currentGroup.Add(currentPosition);
                    foreach (var adjacent in currentPosition.GetAdjacentPositions())
                    {
                        if (untouchedPositions.Contains(adjacent))
                        {
                            treeSearch.Add(adjacent);
                            untouchedPositions.Remove(adjacent);
                        }
                    }
                    treeSearch.Remove(currentPosition);
                }

                // Only a strictly larger group replaces the current best, so on a tie the group
                // found first is kept. Example: tiles A and B adjacent plus an isolated C give
                // groups {A, B} and {C}, and {A, B} is returned.
                if (currentGroup.Count > largestConnectedPositions.Count)
                {
                    largestConnectedPositions = currentGroup;
                }
            }
            return largestConnectedPositions;
        }

        public bool VertexPositionIsCompletelySurrounded(Position position)
        {
            // True only when every position from VertexGetAdjacentPositions of the vertex is a
            // tile of this shape. The check runs against Tiles, not against any subset a caller is
            // working with.
            foreach (var neighbor in position.VertexGetAdjacentPositions())
            {
                if (!ContainsPosition(neighbor))
                {
                    return false;
                }
            }
            return true;
        }

		public Vector2 CalculateJordanCenterVector2()
		{
			float2 jordanCenter = CalculateJordanCenter();
			return new Vector2(jordanCenter.x, jordanCenter.y);

		}
        public float2 CalculateJordanCenter()
        {
            // The centre is computed over the largest connected group only, so smaller detached
            // groups have no effect.
            var subSigil = CalculateLargestSubsigil();
            return CalculateJordanCenter(subSigil);
        }
        public float2 CalculateJordanCenter(HashSet<Position> positions)
        {
            // An empty set yields the origin.
            if (positions.Count == 0)
            {
                return new float2(0, 0);
            }

            // For each point-up tile, the position offset by (0, 1, 0) becomes a candidate and is
            // kept when VertexPositionIsCompletelySurrounded holds for it. The set avoids
            // duplicates when several tiles produce the same candidate.
            var centerOfPossibilities = new HashSet<Position>();
            foreach (var position in positions)
            {
                if (position.IsPointUpCoordinate())
                {
                    var pointDownStar = position.Translated(new Position(0, 1, 0));
                    if (!centerOfPossibilities.Contains(pointDownStar) && VertexPositionIsCompletelySurrounded(pointDownStar))
                    {
                        centerOfPossibilities.Add(pointDownStar);
                    }
                }
            }

            foreach (var center in centerOfPossibilities)
            {
                // The set passed in is modified here: the candidates are added to the caller's
                // set, which the parameterless overload builds fresh.
                positions.Add(center);
            }


            var minLayers = 999;
            var positionFitness = new Dictionary<Position, int>();
            List<Position> bestPositions = new List<Position>();
            // A layered search runs from every position over the set. Vertex positions spread
            // through VertexGetAdjacentPositions, the others through both GetAdjacentPositions and
            // GetAdjacentPositions(true). layers counts rounds until the frontier is empty, one
            // more than the depth of the farthest reached position, and thisSelectionFitness sums
            // each reached position's depth.
            foreach (var position in positions)
            {
                var treeSearch = new HashSet<Position>() { position };
                var untouchedPositions = new HashSet<Position>(positions);
                untouchedPositions.Remove(position);
                var layers = 0;
                var thisSelectionFitness = 0;  // measures the total of manhatten distance to start from all positions;
                while (treeSearch.Count > 0)
                {
                    // The frontier is copied so a round processes only positions already queued.
                    // Positions found during the round are added to treeSearch and handled in the
                    // next round.
                    foreach (var searchPosition in new HashSet<Position>(treeSearch))
                    {
                        if (searchPosition.IsVertexCoordinate())
                        {
                            foreach (var adjacent in searchPosition.VertexGetAdjacentPositions())
                            {
                                if (untouchedPositions.Contains(adjacent))
                                {
                                    untouchedPositions.Remove(adjacent);
                                    treeSearch.Add(adjacent);
                                    thisSelectionFitness += layers + 1;
                                }
                            }
                        }
                        else
                        {
                            foreach (var adjacent in searchPosition.GetAdjacentPositions().Concat(searchPosition.GetAdjacentPositions(true)))
                            {
                                if (untouchedPositions.Contains(adjacent))
                                {
                                    untouchedPositions.Remove(adjacent);
                                    treeSearch.Add(adjacent);
                                    thisSelectionFitness += layers + 1;
                                }
                            }
                        }
                        treeSearch.Remove(searchPosition);
                    }
                    layers++;
                }
                // A strictly smaller layer count discards earlier candidates, while equal counts
                // are kept alongside. bestPositions thus ends with every position of least
                // eccentricity, and positionFitness holds their depth sums. Example, ignoring
                // added centres: three tiles A–B–C adjacent only in a line give B two layers with
                // fitness 2, and A and C three layers each, so B alone is kept.
                if (layers < minLayers)
                {
                    bestPositions.Clear();
					positionFitness.Clear();
					minLayers = layers;
                }
                if (layers <= minLayers)
                {
                    bestPositions.Add(position);
                    positionFitness.Add(position, thisSelectionFitness);
                }
            }

            // Six equally central positions are treated as a ring: their
            // GetAdjacentPositions(true) sets are intersected. If exactly one position is common
            // to all six, its coordinates are returned. If the intersection empties, the check
            // stops and the later rules decide.
            if (bestPositions.Count == 6)
            {
                var hexagonCenter = true;
                var centerForHexagon = new HashSet<Position>();
                var firstCandidate = bestPositions.First();
                foreach (var adjacent in firstCandidate.GetAdjacentPositions(true))
                {
                    centerForHexagon.Add(adjacent);
                }
                foreach (var position in bestPositions)
                {
                    
                    var newAdjacent = Enumerable.ToHashSet(position.GetAdjacentPositions(true));
                    centerForHexagon = Enumerable.ToHashSet(centerForHexagon.Intersect(newAdjacent));
                    if (centerForHexagon.Count == 0)
                    {
                        hexagonCenter = false;
                        break;
                    }
                }

                if (hexagonCenter && centerForHexagon.Count == 1)
                {
                    var hexagonCenterSingle = centerForHexagon.First();
                    return hexagonCenterSingle.ToXY();
                }

            }

            // Two equally central positions that are neighbours of the same kind give the midpoint
            // of their XY coordinates. They must both be vertices adjacent through
            // VertexGetAdjacentVertices, or both be non-vertices adjacent through
            // GetAdjacentPositions.
            if (bestPositions.Count == 2)
            {
                var firstPos = bestPositions[0];
                var secondPos = bestPositions[1];
                if (firstPos != secondPos)
                {
                    if (firstPos.IsVertexCoordinate() && secondPos.IsVertexCoordinate() && firstPos.VertexGetAdjacentVertices().Contains(secondPos))
                    {
                        return (firstPos.ToXY() / 2) + (secondPos.ToXY() / 2);
                    }
                    else if (!firstPos.IsVertexCoordinate() && !secondPos.IsVertexCoordinate() && firstPos.GetAdjacentPositions().Contains(secondPos))
                    {
                        return (firstPos.ToXY() / 2) + (secondPos.ToXY() / 2);
                    }
                }
            }

            // Otherwise ties are narrowed to the smallest summed depth, and the same two-neighbour
            // midpoint rule is tried on the survivors.
            var bestFitness = positionFitness.Values.Min();
            var bestPositionsAgain = positionFitness.Keys.Where(pos => positionFitness[pos] == bestFitness).ToList();
            if (bestPositionsAgain.Count == 2)
            {
                var firstPos = bestPositionsAgain[0];
                var secondPos = bestPositionsAgain[1];
                if (firstPos != secondPos)
                {
                    if (firstPos.IsVertexCoordinate() && secondPos.IsVertexCoordinate() && firstPos.VertexGetAdjacentVertices().Contains(secondPos))
                    {
                        return (firstPos.ToXY() / 2) + (secondPos.ToXY() / 2);
                    }
                    else if (!firstPos.IsVertexCoordinate() && !secondPos.IsVertexCoordinate() && firstPos.GetAdjacentPositions().Contains(secondPos))
                    {
                        return (firstPos.ToXY() / 2) + (secondPos.ToXY() / 2);
                    }
                }
			}

            // With one survivor, or no adjacent pair, the first remaining position decides the
            // result; for larger ties this depends on the dictionary's enumeration order.
            var first = bestPositionsAgain.First();

            return first.ToXY();
        }
        
        public float4 CalculateBoundingBox (float scale = 1f)
        {
            // The distinct positions from GetAdjacentPositions(true) of every tile are collected,
            // so the box spans those positions rather than the tile positions. An empty shape
            // yields all zeros.
            var usedVertices = new HashSet<Position>();
            foreach (var tile in Tiles.Keys) {
                foreach (var adjacent in tile.GetAdjacentPositions(true))
                {
                    if (!usedVertices.Contains(adjacent))
                    {
                        usedVertices.Add(adjacent);
                    }
                }
            }

            if (usedVertices.Count == 0)
            {
                return new float4(0f, 0f, 0f, 0f);
            }

            // Min and max start at the first position, so no sentinel values are needed.
            var f = usedVertices.First();
            var point = f.ToXY();
            var xMin = point.x;
            var xMax = point.x;
            var yMax = point.y;
            var yMin = point.y;
            foreach (var position in usedVertices)
            {
                var point2 = position.ToXY();
                if (point2.x < xMin)
                {
                    xMin = point2.x;
                }
                if (point2.x > xMax)
                {
                    xMax = point2.x;
                }
                if (point2.y < yMin)
                {
                    yMin = point2.y;
                }
                if (point2.y > yMax)
                {
                    yMax = point2.y;
                }
            }
            var width = xMax - xMin;
            var height = yMax - yMin;

            // Returns (centre x, centre y, width, height), each multiplied by scale. Example:
            // extreme points at (0, 0) and (2, 1) with scale 2 give (2, 1, 4, 2).
            return new float4 (((xMin + xMax) * scale) / 2, ((yMax + yMin) * scale) / 2, width * scale, height * scale);
        }
        
        /// <summary>
        /// Smallest enclosing circle calculated using Welzl's algorithm (Emo Welzl, 1990)
        /// Modified to account for triangular lattice
        /// The faster, recursive function
        /// P: Set of points to bound
        /// R: Set of points lying on the boundary of the circle
        /// </summary>
        Circle SmallestEnclosingCircle (HashSet<Position> P, HashSet<Position> R)
        {
            // Recursion ends when no points remain or three boundary points are fixed, since three
            // points determine a circle. P and R are copied before each change, so the caller's
            // sets stay intact, and recursion depth grows with the size of P.
            if (P.Count == 0 || R.Count == 3) 
            {
                return SmallestEnclosingCircleTrivial (R);
            }
            var p = P.First();

            var P_without_p = new HashSet<Position> (P);
            P_without_p.Remove(p);
            var C = SmallestEnclosingCircle (P_without_p, R);
            // If the circle found without p already covers p, it is kept. Otherwise p must lie on
            // the boundary, and the search reruns with p added to R.
            if (C.ContainsPosition(p))
            {
                return C;
            }
            var R_add_p = new HashSet<Position>(R);
            R_add_p.Add(p);
            return SmallestEnclosingCircle (P_without_p, R_add_p);
        }

        /// <summary>
        /// Smallest enclosing circle calculated using Welzl's algorithm (Emo Welzl, 1990)
        /// Modified to account for triangular lattice
        /// The slower, trivial cases
        /// R: Set of points lying on the boundary of the circle
        /// </summary>
        Circle SmallestEnclosingCircleTrivial (HashSet<Position> R)
        {
            List<Position> positions = new List<Position>(R);

            if (R.Count == 3)
            {
                var p0 = positions[0].ToXY();
                var p1 = positions[1].ToXY();
                var p2 = positions[2].ToXY();
                // Three collinear points give CircleFromBorderPoints a zero denominator, so one
                // point is dropped and the two-point case is used instead.
                if (PointsAreCollinear(p0, p1, p2))
                {
                    var v01 = p1 - p0;
                    var v02 = p2 - p0;
                    var v12 = p2 - p1;
                    // length, length2 and length3 are the summed distances from p0, p1 and p2 to
                    // the other two points. The middle point has the smallest sum, so it is
                    // removed and the outer two become the diameter. Example: (0,0), (1,0), (2,0)
                    // give sums 3, 2 and 3, so index 1 is removed.
                    var length = math.sqrt(math.pow(v01.x, 2) + math.pow(v01.y, 2)) + math.sqrt(math.pow(v02.x, 2) + math.pow(v02.y, 2));
					var length2 = math.sqrt(math.pow(v01.x, 2) + math.pow(v01.y, 2)) + math.sqrt(math.pow(v12.x, 2) + math.pow(v12.y, 2));
					var length3 = math.sqrt(math.pow(v12.x, 2) + math.pow(v12.y, 2)) + math.sqrt(math.pow(v02.x, 2) + math.pow(v02.y, 2));
                    if (length <= length2 && length <= length3)
                    {
                        positions.RemoveAt(0);
                    }
                    else if (length2 <= length3)
                    {
                        positions.RemoveAt(1);
                    }
                    else
                    {
                        positions.RemoveAt(2);
                    }
                    return SmallestEnclosingCircleTrivial(new HashSet<Position>(positions));
				}

                return CircleFromBorderPoints(p0.x, p0.y, p1.x, p1.y, p2.x, p2.y);
            }
            
            if (positions.Count == 2)
            {
                var p0 = positions[0].ToXY();
                var p1 = positions[1].ToXY();
                // Two points give the circle with them as diameter: centre at the midpoint, radius
                // half their distance.
                var center = (p0 + p1) / 2;
                var diff = p0 - center;
                var radius = math.sqrt(math.pow(diff.x, 2) + math.pow(diff.y, 2));
                return new Circle {Center = center, Radius = radius};
            }

            // One point gives a zero-radius circle on that point; with none, a zero circle at the
            // origin is returned.
            if (positions.Count == 1)
            {
                return new Circle{Center = positions[0].ToXY(), Radius = 0f};
            }

            if (positions.Count == 0)
            {
                return new Circle{Center = new float2(0, 0), Radius = 0};
            }

            // Only more than three points reach this line.
            throw new ArgumentException("Not allowed, invalid number of points for SmallestEnclosingCircleTrivial");
        }

        /// <summary>
        /// Calculates a circle based on three points
        /// </summary>
        Circle CircleFromBorderPoints (float x1, float y1, float x2, float y2, float x3, float y3)
		{
            // https://math.stackexchange.com/questions/213658/get-the-equation-of-a-circle-when-given-3-points
            var a = x1 - x2;
            // Solves x² + y² + 2gx + 2fy + c = 0 through the three points by elimination: ac is f,
            // be is g and dc is c, so the centre is (−g, −f) and the radius is √(g² + f² − c),
            // rounded to five decimals. Example: (1,0), (0,1), (−1,0) give ac = 0, be = 0 and dc =
            // −1, hence centre (0,0) and radius 1.
            var b = x1 - x3;
            var c = y1 - y2;
            var d = y1 - y3;
            var e = y3 - y1;
            var f = y2 - y1;
            var g = x3 - x1;
            var h = x2 - x1;
            var k = (float)(Math.Pow(x1, 2) - Math.Pow(x3, 2));
            var l = (float)(Math.Pow(y1, 2) - Math.Pow(y3, 2));
            var m = (float)(Math.Pow(x2, 2) - Math.Pow(x1, 2));
            var n = (float)(Math.Pow(y2, 2) - Math.Pow(y1, 2));
            // Both denominators vanish for collinear points, which SmallestEnclosingCircleTrivial
            // filters out before calling this.
            var ac = (k * a + l * a + m * b + n * b) / (2 * (e * a - f * b));
            var be = (k * c + l * c + m * d + n * d) / (2 * (g * c - h * d));
            var dc = -(float)(Math.Pow(x1, 2)) - (float)(Math.Pow(y1, 2)) - (2 * be * x1) - (2 * ac * y1);
            var x = -be;
            var y = -ac;
            var r = (float)Math.Round(Math.Sqrt(x * x + y * y - dc), 5);
			return new Circle{Center = new float2(x, y), Radius = r};
        }
        
        public bool PointsAreCollinear (float2 p1, float2 p2, float2 p3, float threshold = 0.01f)
        {
            // This expression is twice the signed triangle area, so halving it gives the area.
            // Points count as collinear when the area is below threshold, 0.01 by default.
            // Example: (0,0), (1,0), (2,0.01) give area 0.005 and count as collinear.
            var area = p1.x * (p2.y - p3.y) + p2.x * (p3.y - p1.y) + p3.x * (p1.y - p2.y);
            return math.abs (area * 0.5f) < threshold;
        }

        public bool TileCentered()
        {
            // A single tile or a medium triangle counts as centred on a tile.
            if (CountTiles() == 1)
            {
                return true;
            }

            if (IsMediumTriangle())
            {
                return true;
            }

            return false;
        }

        public bool IsMediumTriangle()
        {
            var nTiles = CountTiles();
            // Only shapes of three or four tiles can qualify.
            if (nTiles != 3 && nTiles != 4)
            {
                return false;
            }
            var sumX = 0;
            var sumY = 0;
            foreach (var tile in Tiles.Keys)
            {
                // The normalized x and y coordinates are summed so their average can serve as the
                // candidate centre.
                var normalizedPosition = tile.Normalized();
                sumX += normalizedPosition.Coordinate.x;
                sumY += normalizedPosition.Coordinate.y;
            }

            // When Helpers.Mod of both sums by the tile count is 0, the integer division below is
            // exact. Example: an x sum of 3 and a y sum of −3 over 3 tiles give the candidate (1,
            // −1, 0). The candidate must be a non-vertex position whose every GetAdjacentPositions
            // neighbour is a tile here.
            if (Helpers.Mod(sumX, nTiles) == 0 && Helpers.Mod(sumY, nTiles) == 0)
            {
                var x = sumX / CountTiles();
                var y = sumY / CountTiles();
                var centerCandidate = new Position(x, y, 0);
                if (!centerCandidate.IsVertexCoordinate() && centerCandidate.GetAdjacentPositions().All(p => Tiles.ContainsKey(p)))
                {
                    return true;
                }
            }

            return false;
        }

		public Shape ReorientedAfterShapeChange ()
		{

            // The result is always a new shape; this one is not changed.
            var nTiles = CountTiles();
            var shape = new Shape();
			shape.Tiles = new Dictionary<Position, Tile>(nTiles);
            // Don't calculate stuff for empty shapes.
            if (nTiles == 0)
            {
                return shape;
            }

			// Single Tile.
			if (nTiles == 1) {
				// A single tile is moved to (0, 1, 0) with a copied Tile, unlike the other
				// branches, which reuse this shape's Tile objects.
				var value = Tiles[Tiles.Keys.First()];
				shape.AddTile(new Position(0, 1, 0), value.Copy());
				return shape;
			} else if (IsMediumTriangle())
            {
                var triangle = Copy();
                // For a medium triangle, Position.CenterOfPositions gives its centre. When that
                // centre is point-up, the triangle and the centre are both rotated by Rotation.Two
                // before the centre is moved onto (0, 1, 0).
                var currentVertexCenter = Position.CenterOfPositions(Tiles.Keys.ToList());
                if (currentVertexCenter.IsPointUpCoordinate())
                {
                    triangle = triangle.Rotated(Rotation.Two);
                    currentVertexCenter = currentVertexCenter.Rotated(Rotation.Two);
                }
                
                var newCenter = new Position(0, 1, 0);
                // translation is built from the target (0, 1, 0) and the inverse of the current
                // centre, then applied to every tile through AddTile, which normalizes the new
                // keys.
                var translation = newCenter.Translated(currentVertexCenter.Inversed());
                foreach (var position in triangle.Tiles.Keys)
                {
                    shape.AddTile (position.Translated(translation), triangle.Tiles[position]);
                }
                return shape;
            } else { 

                // Any other shape is moved so the centre of its bounding box, converted to a
                // Position with Position.FromXY, lands on (0, 0, 0).
                var bounding = CalculateBoundingBox(1);
                var currentCenter = Position.FromXY(new Unity.Mathematics.float2(bounding[0], bounding[1]));
                var newCenter = new Position (0, 0, 0);
                var translation = newCenter.Translated (currentCenter.Inversed ());
                foreach (var position in Tiles.Keys) {
					shape.AddTile (position.Translated (translation), Tiles[position]);
                }
            }
			return shape;				
        }
        
        /// <summary>
        /// How many discrete sections a Shape is made of (useful for removing duplicate Shapes from a set)
        /// </summary>
        public int CountSections ()
        {
            // Every outline is enumerated, so this costs a full ToOutlines pass.
            return ToOutlines().Count ();
        }

        /// <summary>
        /// Halves a shape.
        /// </summary>
        /// <returns>The two halves of the shape.</returns>
        public (Shape, Shape) Halve ()
        {
            // A one-tile shape is not split: it is returned whole next to a new one-tile shape
            // holding a Default tile at (0, 1, 0).
            if (CountTiles() == 1)
            {
                var onlyHalf = Copy();
                var otherHalf = new Shape();
                otherHalf.AddTile(new Position(0, 1, 0), new Tile(Tile.TileTypes.Default));
                return (onlyHalf, otherHalf);
            }

            // The search starts from centre (0, 0, 0) with line Twelve and tries every pair from
            // Rotation.UpperRotations() and Position.DividingLineStartPoints(). The one-element
            // array holds the best pair found so far.
            var fitness = new (Position center, Rotation dividingLine)[]
            {
                (new Position (0, 0, 0), Rotation.Twelve)
            };
            var bestFitness = ShapeHalveFitness(fitness[0].center, fitness[0].dividingLine);
            foreach (var dividingLine in Rotation.UpperRotations())
            {
                foreach (var center in Position.DividingLineStartPoints())
                {
                    var fitnessValue = ShapeHalveFitness(center, dividingLine);
                    // Only strictly lower scores replace the best, so among equal scores the first
                    // one tried wins.
                    if (fitnessValue < bestFitness)
                    {
                        fitness[0] = (center, dividingLine);
                        bestFitness = fitnessValue;
                    }

                    // A score of 0 means equal tile counts and equal section counts, which cannot
                    // be improved, so the search stops.
                    if (bestFitness == 0)
                    {
                        break;
                    }

                    // Each tile lands in exactly one half, so with an odd count the tile
                    // difference is at least 1. A score of 10000 then means a one-tile difference
                    // with equal section counts, the best reachable. Example: five tiles split
                    // into 3 and 2, each half one section, score 10000.
                    if (bestFitness == 10000 && Helpers.Mod(CountTiles(), 2) == 1)
                    {
                        break;
                    }
                }
                // The outer loop repeats both stop conditions, because the inner break only leaves
                // the inner loop.
                if (bestFitness == 0)
                {
                    break;
                }
                if (bestFitness == 10000 && Helpers.Mod(CountTiles(), 2) == 1)
                {
                    break;
                }
            }

            return Halve(fitness[0].center, fitness[0].dividingLine);
        }
        public int ShapeHalveFitness (Position center, Rotation dividingLineNormal)
        {
            var halves = Halve(center, dividingLineNormal);
            // The tile-count difference is weighted by 10000 so it outweighs section mismatches
            // below 10000. Example: halves of 4 and 4 tiles with 1 and 3 sections score 2, while 5
            // and 3 with equal sections score 20000. Both halves are reoriented before being
            // measured.
            var tilesDifference = Math.Abs(halves.Item1.CountTiles() - halves.Item2.CountTiles()) * 10000;
            var sectionsDifference = Math.Abs(halves.Item1.CountSections() - halves.Item2.CountSections());
            return tilesDifference + sectionsDifference;
        }

        /// <summary>
        /// Halves a shape by using a dividing line.
        /// </summary>
        /// <param name="center">Where the dividing line starts.</param>
        /// <param name="dividingLineNormal">The rotation of the dividing line.</param>
        /// <returns>Halves of the shape.</returns>
        public (Shape, Shape) Halve (Position center, Rotation dividingLineNormal)
        {
            var left = Copy ();
            var right = Copy ();
            // left drops the tiles above the line and right drops the rest, so the two halves
            // partition the tiles.
            left.RemoveAllTilesAboveLine (center, dividingLineNormal, false);
            right.RemoveAllTilesAboveLine (center, dividingLineNormal, true);

            return (left.ReorientedAfterShapeChange(), right.ReorientedAfterShapeChange());
        }

        public void RemoveAllTilesAboveLine (Position center, Rotation dividingLineNormal, bool inverted = false)
        {
            // Positions are collected first and removed afterwards, since Tiles must not change
            // while its keys are being enumerated. With inverted false, tiles above the line go;
            // with true, tiles not above it go.
            var toRemove = new HashSet<Position>();
            foreach (var position in Tiles.Keys)
            {
                var answer = position.IsAboveDividingLine(center, dividingLineNormal);
                if (answer && !inverted) { toRemove.Add(position); }
                if (!answer && inverted){ toRemove.Add(position); }
            }
            foreach (var position in toRemove)
            {
                RemoveTile(position);
            }
        }

        public Shape WithRandomTileRemoved (bool avoidLoadBearing = false, bool avoidRunes = false)
        {
            // Works on a copy; this shape keeps all its tiles.
            var result = Copy ();
			if (result.CountTiles() < 1)
				return result;
            // Slightly convoluted logic because a removal will aim only to remove a tile that is not load bearing.
            // Every tile that is not load bearing should however have the same chance of being removed.
            Debug.Log ($"Remove random tile! Avoid Load bearing: {avoidLoadBearing}");
            if (avoidLoadBearing || avoidRunes)
            {
				// Try non load bearing tiles.
				var allPositions = avoidLoadBearing ? NonLoadBearingPositions().ToList() : result.Tiles.Keys.ToList();

                if (avoidRunes)
                {
                    // avoidRunes keeps only Default tiles in the pool.
                    allPositions = allPositions.Where(position => result.Tiles[position].Type == Tile.TileTypes.Default).ToList();
                }
                if (allPositions.Count > 0)
                {

                    // UnityEngine.Random.Range with int arguments excludes the upper bound, so
                    // every index from 0 to Count − 1 can be drawn. This uses Unity's global
                    // generator, not the CardRewardManager contexts FindRandomPosition can open.
                    result.Tiles.Remove (allPositions.ElementAt (UnityEngine.Random.Range (0, allPositions.Count())));
                    return result;
                }

                // Try any tile that is not a rune.
                if (avoidLoadBearing && avoidRunes)
                {
                    // With both flags set and no candidate left, the load-bearing rule is relaxed,
                    // but runes are still avoided.
                    allPositions = result.Tiles.Keys.Where(position => result.Tiles[position].Type == Tile.TileTypes.Default).ToList();
                    if (allPositions.Count > 0)
                    {
                        result.Tiles.Remove(allPositions.ElementAt (UnityEngine.Random.Range (0, allPositions.Count ())));
                        return result;
                    }
                }
                
            }
			// Pick a random tile if a cleaned-up option was not available.
			result.Tiles.Remove(Tiles.ElementAt (UnityEngine.Random.Range (0, Tiles.Count)).Key);
            return result;
        }

        public IEnumerable<Position> NonLoadBearingPositions ()
        {
            foreach (var position in GetAllPositions())
            {
                // The flag is set when some pair of this position's neighbouring tiles is no
                // longer connected in a copy without the position. Positions whose flag stays
                // false are yielded, so a position with fewer than two neighbouring tiles is
                // always yielded.
                var allNeighboursWillRemainConnected = false;
                // Every candidate costs a full copy plus pairwise connectivity searches. The
                // sequence is lazy, so all of this is redone on every enumeration.
                var newShape = Copy();
                newShape.RemoveTile(position);
                var allNeighbors = position.GetAdjacentPositions().ToList();
                foreach (var neighbor in allNeighbors)
                {
                    if (allNeighboursWillRemainConnected)
                    {
                        break;
                    }
                    if (Tiles.ContainsKey(neighbor))
                    {
                        foreach (var otherNeighbor in allNeighbors)
                        {
                            if (allNeighboursWillRemainConnected)
                            {
                                break;
                            }
                            if (Tiles.ContainsKey(otherNeighbor) && neighbor != otherNeighbor && !newShape.PositionsAreConnected(neighbor, otherNeighbor))
                            {
                                allNeighboursWillRemainConnected = true;
                                break;
                            }
                        }
                    }
                }
                if (!allNeighboursWillRemainConnected)
                {
                    yield return position;
                }
            }
        }

        public bool PositionsAreConnected (Position p1, Position p2)
        {
            // A position that is not in the shape is never connected to anything.
            if (!Tiles.ContainsKey(p1) || !Tiles.ContainsKey(p2))
            {
                return false;
            }
            var checkedPositions = new HashSet<Position>();
            var treeSearch = new HashSet<Position>() {p1};
            // The search moves outward from p1 through tiles by GetAdjacentPositions and succeeds
            // as soon as p2 appears as a neighbour. checkedPositions stops tiles from being
            // expanded twice, and the search fails once no unchecked tiles remain.
            while (treeSearch.Count > 0)
            {
                var currentPosition = treeSearch.First();
                foreach (var neighbor in currentPosition.GetAdjacentPositions())
                {
                    if (neighbor == p2)
                    {
                        return true;
                    }            
                    if (Tiles.ContainsKey(neighbor) && !checkedPositions.Contains(neighbor))
                    {
                        treeSearch.Add(neighbor);
                    }
                }
                treeSearch.Remove(currentPosition);
                checkedPositions.Add(currentPosition);
            }
            return false;
        }
        public bool Overlaps (Shape other)
        {
            // Returns true on the first shared position. Tile types are not compared, and an empty
            // other shape never overlaps.
            foreach (var position in other.Tiles.Keys)
            {
                if (ContainsPosition(position))
                {
                    return true;
                }
            }
            return false;
        }

        public static IEnumerable<Position> SmallDiamond ()
        {
	        // The two container positions used for the small diamond fit in ExpandedForMoonShape.
	        yield return new Position (-1, 0, 0);
	        yield return new Position (0, 0, 1);
        }

        public static IEnumerable<Position> MediumHexagon ()
        {
	        // The six container positions used for the medium hexagon fit.
	        yield return new Position (0, 1, 0);
	        yield return new Position (1, 0, 0);
	        yield return new Position (0, 0, -1);
	        yield return new Position (0, -1, 0);
	        yield return new Position (-1, 0, 0);
	        yield return new Position (0, 0, 1);
        }

        public static IEnumerable<Position> MediumHourglass ()
        {
	        // The six container positions used for the medium hourglass fit.
	        yield return new Position (0, 1, 0);
	        yield return new Position (0, 0, 1);
	        yield return new Position (0, 0, 2);
	        yield return new Position (0, -1, 0);
	        yield return new Position (-1, 0, 0);
	        yield return new Position (-2, 0, 0);
        }

        public void RemoveHalf (bool left = true)
        {
            // Positions are collected first and removed afterwards, so Tiles is not changed while
            // it is being enumerated.
            var toRemove = new HashSet<Position>();
            foreach (var position in GetAllPositions())
            {
                // Uses the XY x coordinate with a 0.01 dead band: left removes tiles with x below
                // −0.01, otherwise tiles above 0.01 go. Tiles with |x| ≤ 0.01 stay either way; for
                // example, a tile at x = −0.005 survives both calls.
                if (left && position.ToXY().x < -0.01f)
                {
                    toRemove.Add(position);
                }
                else if (!left && position.ToXY().x > 0.01f)
                {
                    toRemove.Add(position);
                }
            }
			foreach (var position in toRemove)
            {
                RemoveTile(position);
            }

        }

        /// <summary>
        /// Circle with a float2 centre, used by the enclosing-circle helpers.
        /// </summary>
        struct Circle
	    {
		    public float2 Center;
		    public float Radius;

		    public bool ContainsPosition(Position position)
		    {
			    var diff = position.ToXY() - Center;
			    // The distance test has no tolerance: a point exactly on the boundary counts as
			    // inside, but one a rounding error outside does not.
			    return math.sqrt(math.pow(diff.x, 2) + math.pow(diff.y, 2)) <= Radius;
		    }
		}
	}

}
