/*
 * Tracks objects of type T placed as LocatedShapes inside a container Shape, so that each occupied
 * position belongs to at most one object. AddObject, ClearTile and RemoveObject keep five maps in
 * step, and every query reads those maps. Placing a shape over occupied positions trims those
 * tiles from the earlier shapes and drops any shape left with no tiles. Queries report collisions,
 * adjacency, fullness and empty space, and the static SpreadShape grows a shape through a
 * constraint region. ShapeOutline builds a closed loop of positions around a group of tiles and
 * insets it into spline points.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using RenreDor.Shared;
using RenreDor.Sigils.Definitions;

using Unity.Mathematics;

using UnityEngine;

namespace RenreDor.Geometry
{
    /// <summary>
    /// foreach works through the GetEnumerator pattern, but the class does not implement
    /// IEnumerable&lt;T&gt;, so LINQ cannot be used on it directly.
    /// </summary>
    public class ShapeCollection<T>
    {
        private Shape container;
        public void SetContainer(Shape shape)
        {
            // The container is stored as a copy and GetContainer returns copies. This means
            // callers cannot change the bounds after setting them.
            container = shape.Copy();
        }

        public List<T> ToList()
        {
            List<T> returnList = new List<T>();
            foreach (var item in this)
            {
                returnList.Add(item);
            }
            return returnList;
        }

        public Shape GetContainer()
        {
            return container.Copy();
        }

        /// <summary>
        /// A shape is placed in the arena with an associated object.
        /// </summary>
        /// <param name="associatedObject">The thing that will be considered the shape. Typically this will be a gameobject or sigil.</param>
        /// <param name="shape">Shape of the object used for placement.</param>
        /// <param name="pose">location/rotation of shape.</param>
        public void AddObject( T associatedObject, Shape shape, Pose pose)
        {
            // Wraps the shape and pose into a LocatedShape and discards the list of objects this
            // placement displaces.
            AddObject(associatedObject, new LocatedShape(shape, pose));
        }
        /// <summary>
        /// Every map gets the new entries before any tile is cleared, and Dictionary.Add throws if
        /// the object or shape is already present. For each covered position, any existing owner
        /// loses that tile first, because positionToShape.Add would throw on a taken key. Owners
        /// left with no tiles are appended to removed.
        /// </summary>
        public void AddObject( T associatedObject, LocatedShape shape, ref List<T> removed)
        {
            shapes.Add(shape);
            objectToShape.Add(associatedObject, shape);
            shapeToObject.Add(shape, associatedObject);
            shapeToPosition.Add(shape, new HashSet<Position>());
            foreach (var position in shape.TransformedShape.Tiles.Keys)
            {
                if(positionToShape.ContainsKey(position))
                {
                    ClearTile(position,ref removed);
                }
                positionToShape.Add(position, shape);
                shapeToPosition[shape].Add(position);
            }
        }
        public void AddObject(T associatedObject, LocatedShape shape)
        {
            List<T> removed = new List<T>();
            AddObject(associatedObject, shape, ref removed);
        }

        /// <summary>
        /// Takes one position away from its owner. The tile is removed from the owner's placed
        /// form, and also from its local Shape after being mapped back through the pose with
        /// ReverseTransformed. A position with no owner is ignored. Example: clearing one tile of a
        /// three-tile shape leaves two. Clearing its last tile appends its object to removed and
        /// deletes it from every map.
        /// </summary>
        public void ClearTile(Position position, ref List<T> removed)
        {
            if (!positionToShape.ContainsKey(position)) { return; }
            LocatedShape existingPiece = positionToShape[position];

            existingPiece.RemoveTile(position);
            existingPiece.Shape.RemoveTile(position.ReverseTransformed(existingPiece.Pose));

            positionToShape.Remove(position);
            shapeToPosition[existingPiece].Remove(position);

            // if removing the tile in the current position removes the last tile of associated shape
            // then currently all objects are designed to be destroyed when cleared anyway
            if (shapeToPosition[existingPiece].Count == 0)
            {
                removed.Add(shapeToObject[existingPiece]);
                RemoveShape(existingPiece);
            }
        }
        public void ClearTile(Position position)
        {
            List<T> removed = new List<T>();
            ClearTile(position, ref removed);
        }

        /// <summary>
        /// Throws KeyNotFoundException if the object is not present. Positions are read from
        /// shapeToPosition, so positions that ClearTile already freed are not touched again.
        /// </summary>
        public void RemoveObject(T associatedObject)
        {
            LocatedShape shape = objectToShape[associatedObject];
            objectToShape.Remove(associatedObject);
            shapeToObject.Remove(shape);
            foreach (var position in shapeToPosition[shape])
            {
                positionToShape.Remove(position);
            }
            shapeToPosition.Remove(shape);
            shapes.Remove(shape);
        }
        public void RemoveShape(LocatedShape shape)
        {
            T associatedObject = shapeToObject[shape];
            RemoveObject(associatedObject);
        }

        public void Clear()
        {
            // Takes a snapshot first, because RemoveShape edits shapes and changing a HashSet
            // inside its own foreach throws.
            List<LocatedShape> shapesClone = shapes.ToList();
            foreach (var shape in shapesClone)
            {
                RemoveShape(shape);
            }
        }

        /// <summary>
        /// Lists each distinct placed shape that owns a position next to the shape as it would sit
        /// at pose, along with its object, in the order found. A position covered by the moved
        /// shape itself, or lying outside the container, does not count, so overlapping alone does
        /// not make a shape adjacent. With useVertexAdjacency, neighbours that share only a corner
        /// also count.
        /// </summary>
        public AdjacencyResult<T> CheckAdjacency(Shape shape, Pose pose, bool useVertexAdjacency = false)
        {
            AdjacencyResult<T> adjacencyResult = new AdjacencyResult<T>();

            LocatedShape shapeAfterMotion = new LocatedShape(shape, pose);

            HashSet<LocatedShape> foundShapes = new HashSet<LocatedShape>();

            // loop through all positions in the located shape
            foreach (var position in shapeAfterMotion.TransformedShape.Tiles.Keys)
            {
                IEnumerable adjacentPositions = position.GetAdjacentPositions();
                if (useVertexAdjacency)
                {
                    // we replace the adjacent positions with the adjacent positions in the case of vertex adjacency if this option is on.
                    adjacentPositions = position.GetAdjacentPositions_IncludeTilesThatShareVertex();
                }
                // loop through all adjacent, unique positions
                foreach (Position adjacentPosition in adjacentPositions)
                {
                    // ignore if in shape after motion
                    if (shapeAfterMotion.TransformedShape.ContainsPosition(adjacentPosition)) { continue; }
                    // ignore if there is no collision
                    if (!positionToShape.ContainsKey(adjacentPosition)) { continue; }
                    // ignore if the placement is OOB
                    if (!container.ContainsPosition(adjacentPosition)) { continue; }
                    // we have adjacency
                    LocatedShape adjacentShape = positionToShape[adjacentPosition];

                    if (!foundShapes.Contains(adjacentShape))
                    {
                        foundShapes.Add(adjacentShape);
                        adjacencyResult.AdjacentShapes.Add(adjacentShape);
                        adjacencyResult.AdjacentObjects.Add(shapeToObject[adjacentShape]);
                    }
                }
            }
            return adjacencyResult;
        }

        /// <summary>
        /// Reports each distinct object whose tiles the shape at pose would overlap, and whether
        /// all of its tiles lie inside the container. A null shape or container gives a result with
        /// WithinContainerBounds false and no collision check. With earlyOutIfOutOfBounds, the
        /// first out-of-bounds tile makes the method return null instead of a result, so callers
        /// using that flag must check for null.
        /// </summary>
        public CollisionResult<T> CheckCollision(Shape shape, Pose pose, bool earlyOutIfOutOfBounds = false)
        {
            CollisionResult<T> collisionResult = new CollisionResult<T>();

            if(shape == null || container == null)
            {
                collisionResult.WithinContainerBounds = false;
                return collisionResult;
            }

            LocatedShape shapeAfterMotion = new LocatedShape(shape, pose);

            collisionResult.WithinContainerBounds = true;

            List<LocatedShape> foundShapes = new List<LocatedShape>();

            // loop through all positions in the located shape
            foreach (var position in shapeAfterMotion.TransformedShape.Tiles.Keys)
            {
                // Without the early out the loop keeps going, so an out-of-bounds placement still
                // lists its collisions.
                if(!container.ContainsPosition(position))
                {
                    collisionResult.WithinContainerBounds = false;
                    if(earlyOutIfOutOfBounds)
                    {
                        return null;
                    }
                }
                if (positionToShape.ContainsKey(position))
                {
                    // we have a collison in the given position
                    LocatedShape collidingShape = positionToShape[position];

                    if (!foundShapes.Contains(collidingShape))
                    {
                        foundShapes.Add(collidingShape);
                        collisionResult.CollidingShapes.Add(collidingShape);
                        collisionResult.CollidingObjects.Add(shapeToObject[collidingShape]);
                    }
                }
            }
            return collisionResult;
        }

        /// <summary>
        /// The object must be present. Otherwise GetShapeOfObject returns null and reading Pose
        /// throws.
        /// </summary>
        public Pose GetPoseOfObject(T associatedObject)
        {
            return GetShapeOfObject(associatedObject).Pose;
        }

        public LocatedShape GetShapeOfObject(T associatedObject)
        {
            if (!objectToShape.ContainsKey(associatedObject))
            {
                return null;
            }
            return objectToShape[associatedObject];
        }

        /// <summary>
        /// Checks if the arena is "full"
        /// </summary>
        /// <param name="filterOut">Filter to exclude shapes (For example, you might preexclude shapes with the Ghost attribute)</param>
        /// <returns></returns>
        public bool IsCompletelyFull(System.Func<T, bool> filterOut = null)
        {
            // Returns true only when every container position is owned by an object for which
            // filterOut returns false. A null filter counts every object, and a container with no
            // positions counts as full.
            if (filterOut == null)
            {
                filterOut = (T s) => { return false; };
            }

            var allContainerLocations = container.GetAllPositions();

            foreach (var position in allContainerLocations)
            {
                // if there is a container position that is empty, or is the children of the filtered out shape, then its not full
                if (positionToShape.ContainsKey(position) == false)
                {
                    return false;
                }
                if (filterOut(shapeToObject[positionToShape[position]]) == true)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        ///    This function computes the shape the player will interpret as the array
        /// </summary>
        /// <returns> shape representation of array space that is not filled. </returns>
        public Shape EmptyContainerSpace()
        {
            // Starts from a copy of the container and removes every tile that a placed shape
            // covers, leaving the unoccupied positions.
            Shape emptySpaceShape = container.Copy();
           
            foreach (var locatedShape in shapes)
            {
                foreach (var position in locatedShape.TransformedShape.Tiles.Keys)
                {
                    emptySpaceShape.RemoveTile(position);
                }
            }
            return emptySpaceShape;
        }

        public Shape EmptyOrGhostContainerSpace()
        {
            // Works like EmptyContainerSpace, except that tiles of sigils with the Ghost attribute
            // stay in the result. Objects that are not a SigilDefinition are never treated as
            // empty space.
            Shape emptyOrGhostSpaceShape = container.Copy();

            foreach (var locatedShape in shapes)
            {
                if (shapeToObject[locatedShape] is SigilDefinition sigil)
                {
                    if (sigil.HasAttribute(
                        SpecialAttribute.attributeType.Ghost,
                        SpecialAttributeFilter.All
                    ))
                    {
                        continue;
                    }
                }

                foreach (var position in locatedShape.TransformedShape.Tiles.Keys)
                {
                    emptyOrGhostSpaceShape.RemoveTile(position);
                }
            }
            return emptyOrGhostSpaceShape;
        }

        public Shape FullContainerSpace()
        {
            // Builds a new shape, not tied to the container, with a Default tile at each occupied
            // position. The original tile types are not kept.
            Shape fullSpaceShape = new Shape();

            foreach (var locatedShape in shapes)
            {
                foreach (var position in locatedShape.TransformedShape.Tiles.Keys)
                {
                    if (fullSpaceShape.ContainsPosition(position)) { continue; }
                    fullSpaceShape.AddTile(position, new Tile(Tile.TileTypes.Default));
                }
            }
            return fullSpaceShape;
        }

        /// <summary>
        /// Performs one growth step. Each constraint position becomes its own single-tile object in
        /// a temporary collection whose container is the constraint. CheckAdjacency then returns
        /// exactly the constraint positions that neighbour result and are not already in it.
        /// Example: a one-tile original inside a wide constraint gains its edge neighbours within
        /// that constraint. Tiles of original that lie outside the constraint are kept.
        /// </summary>
        private static Shape SpreadShape(Shape original, Shape constraint, bool useVertexAdjacency = false)
        {
            //collect all adjacent shapes
            //take the first tile of each shape
            //add those tiles to shape
            Shape result = original.Copy();
            ShapeCollection<short> sick = new ShapeCollection<short>();
            sick.SetContainer(constraint);
            // The short keys stay distinct for up to 65,536 constraint positions, wrapping from
            // 32767 to -32768.
            short count = 0;
            foreach (var position in constraint.Tiles.Keys)
            {
                sick.AddObject(count, new Shape(position, new Tile(Tile.TileTypes.Default)), Pose.Identity);
                count++;
            }
            List<LocatedShape> foundShapes = sick.CheckAdjacency(result, Pose.Identity, useVertexAdjacency).AdjacentShapes;
            for (int i = 0; i < foundShapes.Count; i++)
            {
                result.AddTile(foundShapes[i].TransformedShape.Tiles.Keys.First(), new Tile(Tile.TileTypes.Default));
            }
            return result;
        }

        /// <summary>
        /// Applies the step spreadAmount times, so a count of 0 or less returns a copy of original.
        /// With spreadMax it repeats until a step adds no tile, which fills the part of constraint
        /// reachable from original. previousCount starts at -1 so that at least one step runs.
        /// </summary>
        public static Shape SpreadShape(Shape original, Shape constraint, int spreadAmount = 1, bool spreadMax = false, bool useVertexAdjacency = false)
        {
            //repeats spreadshape according to the parameters
            Shape result = original.Copy();
            if (!spreadMax)
            {
                for (int i = 0; i < spreadAmount; i++)
                {
                    result = SpreadShape(result, constraint, useVertexAdjacency);
                }
            }
            else
            {
                for (int previousCount = -1; result.Tiles.Count != previousCount; )
                {
                    previousCount = result.Tiles.Count;
                    result = SpreadShape(result, constraint, useVertexAdjacency);
                }
            }
            return result;
        }



        public bool ContainsObject(T associatedObject)
        {
            // This check comes first because Dictionary.ContainsKey throws on a null key.
            if (associatedObject == null)
            {
                return false;
            }
            return objectToShape.ContainsKey(associatedObject);
        }

        /// <summary>
        /// shapes and the two object/shape maps hold exactly one entry per placed object, so
        /// Count() equals the number of objects.
        /// </summary>
        private HashSet<LocatedShape> shapes = new HashSet<LocatedShape>();
        /// <summary>
        /// Maps each occupied position to its single owner. AddObject clears a position before
        /// claiming it, which keeps this mapping one-to-one.
        /// </summary>
        private Dictionary<Position, LocatedShape> positionToShape = new Dictionary<Position, LocatedShape>();
        /// <summary>
        /// Holds the positions each shape still owns. ClearTile shrinks these sets, and
        /// RemoveObject reads them to free positions.
        /// </summary>
        private Dictionary<LocatedShape, HashSet<Position>> shapeToPosition = new Dictionary<LocatedShape, HashSet<Position>>();

        private Dictionary<T, LocatedShape> objectToShape = new Dictionary<T, LocatedShape>();
        private Dictionary<LocatedShape, T> shapeToObject = new Dictionary<LocatedShape, T>();

        /// <summary>
        /// Yields the objects in objectToShape key order. This is the method that foreach and
        /// ToList rely on to walk the collection.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            objectToShape.Keys.OrderBy((T b) => (b as SigilDefinition)?.expendedPersistance).ToList();
            return objectToShape.Keys.GetEnumerator();
        }
        
        /// <summary>
        /// Returns a new list, so callers may add or remove objects while walking it.
        /// </summary>
        public List<T> AllContentsCopy()
        {
            // Casting with "as" yields null when T is not SigilDefinition, so for any other T the
            // keys compare equal and keep their order.
            return objectToShape.Keys.OrderBy((T b) => (b as SigilDefinition)?.expendedPersistance).ToList();
        }

        public int Count()
        {
            return shapes.Count;
        }

        /// <summary>
        /// Works only when T is exactly SigilDefinition, since typeof compares exact types.
        /// Otherwise it logs an error and returns null. The as cast is needed because the compiler
        /// sees a List&lt;T&gt;. The new list is then sorted by SigilDefinition.SortByPriority for
        /// the given trigger.
        /// </summary>
        public List<SigilDefinition> GetSortedSigilDefinitions(SigilTrigger trigger)
        {
            if (typeof(T) != typeof(SigilDefinition))
            {
                Debug.LogError("ERROR: Attempted to use sorted enumerator with unsupported type!");
                return null;
            }
            var result = objectToShape.Keys.ToList() as List<SigilDefinition>;
            SigilDefinition.SortByPriority(ref result, trigger);
            return result;
        }

        public List<T> GetContentsList()
        {
            return new List<T>(objectToShape.Keys.ToList());
        }

        /// <summary>
        /// Removes from a snapshot of the keys, because RemoveObject edits objectToShape.
        /// </summary>
        public void RemoveAllObjects()
        {
            var list = objectToShape.Keys.ToList();
            for (int i = list.Count - 1; i >= 0; i--)
            {
                RemoveObject(list[i]);
            }
        }

        /// <summary>
        /// Reads the pose before removing the object, because GetPoseOfObject needs the object to
        /// be present. Re-adding keeps that pose and trims any object the new shape overlaps. The
        /// list of objects that lose all their tiles is dropped.
        /// </summary>
        public void UpdateShapeOfObject(T obj, Shape newShape)
        {
            var transform = GetPoseOfObject(obj);
            RemoveObject(obj);
            AddObject(obj, newShape, transform);
        }

        public bool ObjectAtPosition(Position position, ref T existingObject)
        {
            if (!positionToShape.ContainsKey(position))
            {
                return false;
            }
            existingObject = shapeToObject[positionToShape[position]];
            return true;
        }

    }

    /// <summary>
    /// Holds a closed loop of positions in Outline, where the last entry wraps around to the first.
    /// The loop is built one tile at a time with TryAddPosition, and Inset turns its corners into
    /// spline points offset by a set distance.
    /// </summary>
    public class ShapeOutline
    {
        /// <summary>
        /// Stores a point and two wing vectors. Inset sets both wings to zero when roundedness is
        /// 0.
        /// </summary>
        public readonly struct SplinePoint
        {
            public readonly float2 position;
            public readonly float2 leftWing;
            public readonly float2 rightWing;

            public SplinePoint(float2 position, float2 leftWing, float2 rightWing)
            {
                this.position = position;
                this.leftWing = leftWing;
                this.rightWing = rightWing;
            }
        }

        public List<Position> Outline = new List<Position>();

        /// <summary>
        /// A one-tile outline is exactly the three positions from GetAdjacentPositions(true). This
        /// method checks that count and that the first two entries are vertex neighbours.
        /// </summary>
        public bool IsSingleTile()
        {
            if (Outline.Count != 3) { return false; }
            if (!Outline[0].VertexGetAdjacentVertices().Contains(Outline[1])) { return false;  }

            return true;
        }

        /// <summary>
        /// The first tile sets the loop to its three positions. Later tiles attach only along an
        /// existing edge. Each triple is a pair of the tile's positions in reverse order plus the
        /// remaining position. Where that pair appears consecutively in Outline, wrapping from last
        /// to first, the third position is inserted between them. Returns false, leaving Outline
        /// unchanged, when no pair matches.
        /// </summary>
        public bool TryAddPosition(Position position)
        {
            var validAdjacent = position.GetAdjacentPositions(true).ToList();
                        
            if (Outline.Count == 0)
            {
                Outline = validAdjacent;
                return true;
            }

            // Create the triples we'll be searching for, 3 is an addative result with all individualy unique digits that all add up to zero, can be considered to be 'hex'
            var triplesList = new List<(Position, Position, Position)>
            {
                (validAdjacent[0], validAdjacent[2], validAdjacent[1]),
                (validAdjacent[1], validAdjacent[0], validAdjacent[2]),
                (validAdjacent[2], validAdjacent[1], validAdjacent[0])
            };

            foreach (var triple in triplesList)
            {
                // Loop through the outline
                for (int leftIndex = 0; leftIndex < Outline.Count; leftIndex ++)
                {
                    // Looping through accross positions
                    int rightIndex = leftIndex + 1;
                    if (rightIndex == Outline.Count) { rightIndex = 0; }
                    // If we detect a match
                    if (
                        (triple.Item1 == Outline[leftIndex]) &&
                        (triple.Item2 == Outline[rightIndex])
                    )
                    {
                        // When the pair wraps around, rightIndex is 0 and the insert goes at the
                        // front, which in a loop still falls between the last and first entries.
                        // Deduplicate then removes any out-and-back run the insert created.
                        Outline.Insert(rightIndex, triple.Item3);
                        Deduplicate();
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Makes repeated passes over the remaining positions, since a tile may only attach after a
        /// neighbour has been added. Positions that get added are removed from the caller's list.
        /// Returns true as soon as the list is empty, and false once a pass adds nothing, which
        /// includes an empty list passed in.
        /// </summary>
        public bool TryAddPositions(List<Position> positions)
        {
            bool somethingChanged = true;
            // Loop until a loop where something changed isnt found
            while (somethingChanged)
            {
                somethingChanged = false;
                // Go through all tiles in the shape

                foreach (var startingPosition in new List<Position>(positions))
                {
                    if (TryAddPosition(startingPosition))
                    {
                        somethingChanged = true;
                        positions.Remove(startingPosition);
                        if (positions.Count == 0)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for a position that appears twice. If the stretch between its two occurrences
        /// reads the same both ways, that out-and-back stretch is cut and the scan restarts, until
        /// no such stretch remains. Example: [X, A, B, A, Y] contains the stretch [A, B, A] and
        /// becomes [X, A, Y].
        /// </summary>
        public void Deduplicate( bool inverted = false)
        {
            Dictionary<Position, int> positionToIndex = new Dictionary<Position, int>();

            for (int index = 0; index < Outline.Count; index++)
            { 
                if (positionToIndex.ContainsKey(Outline[index]))
                {
                    var firstOccurance = positionToIndex[Outline[index]];
                    if (PositionListIsPalidrome(Outline.Skip(firstOccurance).Take(index - firstOccurance + 1).ToList()))
                    {
                        Outline = Outline.Take(firstOccurance).Concat(Outline.Skip(index)).ToList();
                        Deduplicate();
                        return;
                    }
                    // The stretch may instead run the other way around the loop, from the later
                    // occurrence past the end and back to the first one. In that case only the
                    // entries from the first occurrence up to just before the later one are kept.
                    // Example: [A, B, C, A, D] gives the stretch [A, D, A] and becomes [A, B, C].
                    if (PositionListIsPalidrome(Outline.Skip(index).Concat(Outline.Take(firstOccurance + 1)).ToList()))
                    {
                        Outline = Outline.Skip(firstOccurance).Take(index - firstOccurance).ToList();
                        Deduplicate();
                        return;
                    }
                }
                positionToIndex[Outline[index]] = index;
            }
        }

        /// <summary>
        /// Compares entries from both ends inward. A list with zero or one entry counts as a
        /// palindrome.
        /// </summary>
        private static bool PositionListIsPalidrome(List<Position> positionList)
        {
            // Loop through two indices
            for (int leftIndex = 0, rightIndex = positionList.Count - 1; leftIndex < rightIndex; leftIndex++, rightIndex--)
            {
                if(positionList[leftIndex] != positionList[rightIndex])
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Lazily yields spline points for each corner of the loop. Outline[i+1] is treated as the
        /// corner between Outline[i] and Outline[i+2], so the output starts at Outline[1].
        /// Positions are scaled by ToXY(scale), and insetAmount * scale is the distance each side
        /// is offset along the negated bisector. Straight corners yield nothing. Other corners
        /// yield one point when roundedness is 0 and two points otherwise.
        /// </summary>
        public IEnumerable<SplinePoint> Inset(float insetAmount, float scale, float roundedness)
        {
            // for each position in the outline we need to compute the angle
            for (int i = 0; i < Outline.Count; i++)
            {
                // Get three points offset from the current position(starting at the current point)
                int indexBack = Helpers.Mod((i), Outline.Count);
                int indexMid = Helpers.Mod((i+1), Outline.Count);
                int indexForward = Helpers.Mod((i + 2), Outline.Count);

                float2 position1 = Outline[indexBack].ToXY(scale);
                float2 position2 = Outline[indexMid].ToXY(scale);
                float2 position3 = Outline[indexForward].ToXY(scale);

                // angle1 is the direction from the corner back to the previous point. angle2 is
                // the turn from there to the direction of the next point, wrapped into [0, 2π),
                // and normal bisects that turn.
                var angle1 = math.atan2((position1 - position2).y, (position1 - position2).x);
                var angle2 = Helpers.Mod(math.atan2((position3 - position2).y, (position3 - position2).x) - angle1 + 2 * math.PI, 2 * math.PI);
                float2 normal = new ();
                normal.x = math.cos(angle1 + angle2 / 2);
                normal.y = math.sin(angle1 + angle2 / 2);

                // Snaps the corner angle to a multiple of 60 degrees. For example, an angle2 of
                // 1.05 rad becomes 60.
                var result = (math.round(angle2 * 180 / math.PI / 60f) * 60);
                // With roundedness r, each of the two points sits a fraction r of the way from the
                // corner toward its neighbour. For example, r = 0.25 gives 0.75 * corner + 0.25 *
                // neighbour.
                var jkObtusePos = (position2 * (1 - roundedness) + position1 * (roundedness));
                var jkMidPos = (position2 * (1 - roundedness) + position3 * (roundedness));

                float leftWingCoefficient = 0.05f;
                var jkBackWing = (position1 - jkObtusePos) * leftWingCoefficient;
                var jkForwardWing = (position2 - jkObtusePos) * leftWingCoefficient;
                var jkLeftWing = (position2 - jkMidPos) * leftWingCoefficient;
                var jkRightWing = (position3 - jkMidPos) * leftWingCoefficient;

                switch (result)
                {
                    case 60:
                    case 300:
                        // Moving a corner of angle θ along its bisector by d / sin(θ/2) offsets
                        // both sides by d. Since sin 30° = 0.5, the factor is 2 for 60° and 300°,
                        // and since sin 60° = √3/2, it is 2/√3 for 120° and 240°.
                        if (roundedness == 0)
                        {
                            yield return new SplinePoint(normal * 2 * -insetAmount * scale + position2, new float2(0, 0), new float2(0, 0));
                        }
                        else
                        {
                            yield return new SplinePoint(jkObtusePos + normal * 2 * -insetAmount * scale, jkBackWing * scale, jkForwardWing * scale);
                            yield return new SplinePoint(jkMidPos + normal * 2 * -insetAmount * scale, jkLeftWing * scale, jkRightWing * scale);
                        }
                        break;
                    case 120:
                    case 240:
                        if (roundedness == 0)
                        {
                            yield return new SplinePoint(normal * 2 / math.sqrt(3) * -insetAmount * scale + position2, new float2(0, 0), new float2(0, 0));
                        }
                        else
                        {
                            yield return new SplinePoint(jkObtusePos + normal * 2 / math.sqrt(3) * -insetAmount * scale, jkBackWing * scale, jkForwardWing * scale);
                            yield return new SplinePoint(jkMidPos + normal * 2 / math.sqrt(3) * -insetAmount * scale, jkLeftWing * scale, jkRightWing * scale);
                        }
                        break;
                    case 180:
                        break;
                    default:
                        Debug.LogError("AAAGGHH");
                        break;
                }
            }
        }
    }
}
