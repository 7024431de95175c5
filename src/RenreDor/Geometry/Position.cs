/*
 * Models positions on a grid of triangular tiles and their shared corners with three integer axes
 * in which z is redundant: (x, y, z) names the same spot as (x - z, y + z, 0), and normalizing
 * folds z away. The residue of normalized x - y modulo 3 sorts every position into vertex,
 * point-up tile or point-down tile, and the neighbor, movement and snapping methods all build on
 * that split. ToXY maps coordinates onto a flat plane and FromXY maps back, optionally snapping to
 * a vertex or a tile. Rotation, translation, equality and hashing work on the normalized form, so
 * values that differ only in how z is split compare equal and hash alike in sets and dictionaries.
 * Static helpers average, sort and list fixed board layouts.
 */
namespace RenreDor.Geometry
{
    using System.Collections.Generic;
    using System.Linq;
    using RenreDor.Shared;
    using UnityEngine;
    using Unity.Mathematics;

    /// <summary>
    /// Represents a position in a grid.
    /// </summary>
    public struct Position
    {
        /// <summary>
        /// Only this field is marked for the ES3 serializer, and it is stored as given, so a saved
        /// value may still carry a nonzero z.
        /// </summary>
        [ES3Serializable]
        public int3 Coordinate;

        public Position(int3 coordinate)
        {
            this.Coordinate = coordinate;
        }

        /// <summary>
        /// c defaults to 0, so two-argument calls build an already normalized position.
        /// </summary>
        public Position(int a, int b, int c = 0) : this(new int3(a, b, c))
        {

        }

        /// <summary>
        /// Folds z into the other two axes: the k basis of ToXY equals j minus i, so z·k adds -z to
        /// x and +z to y without moving the point. Example: (2, 1, 1) becomes (1, 2, 0). Returns a
        /// new value and leaves this one unchanged.
        /// </summary>
        public Position Normalized()
        {
            return new Position(this.Coordinate.x - this.Coordinate.z, this.Coordinate.y + this.Coordinate.z, 0);
        }

        /// <summary>
        /// In-place form of Normalized; it changes this instance, so calling it on a copy, as
        /// Equals does, leaves the original untouched.
        /// </summary>
        public void Normalized_NonAlloc()
        {
            this.Coordinate.x = this.Coordinate.x - this.Coordinate.z;
            this.Coordinate.y = this.Coordinate.y + this.Coordinate.z;
            // z is cleared last because both lines above still read it.
            this.Coordinate.z = 0;

        }

        /// <summary>
        /// Float version of the same fold, used by FromXY before snapping.
        /// </summary>
        private static float3 normalizeFloat(float3 coordinate)
        {
            return new float3(coordinate.x - coordinate.z, coordinate.y + coordinate.z, 0);
        }

        /// <summary>
        /// Vertex when the residue of normalized x - y modulo 3 is 0; the two tests below use
        /// residues 1 and 2. Example: (3, 0, 0) is a vertex, (1, 0, 0) is point-up and (2, 0, 0) is
        /// point-down.
        /// </summary>
        public bool IsVertexCoordinate()
        {
            var normalized = this.Normalized();

            return Helpers.Mod(normalized.Coordinate.x - normalized.Coordinate.y, 3) == 0;
        }

        public bool IsPointUpCoordinate()
        {
            var normalized = this.Normalized();

            return Helpers.Mod(normalized.Coordinate.x - normalized.Coordinate.y, 3) == 1;
        }

        public bool IsPointDownCoordinate()
        {
            var normalized = this.Normalized();

            return Helpers.Mod(normalized.Coordinate.x - normalized.Coordinate.y, 3) == 2;
        }


        /// <summary>
        /// Projects as x·i + y·j + z·k with unit vectors 60 degrees apart; since k = j - i, the
        /// unnormalized and normalized forms land on the same point. Example: (1, 1, 0) maps to
        /// (-√3/2, 1.5), at distance √3 from the origin.
        /// </summary>
        public float2 ToXY()
        {
            var iBasis = new float2(-math.sqrt(3) / 2, 0.5f);
            var jBasis = new float2(0, 1);
            var kBasis = new float2(math.sqrt(3) / 2, 0.5f);
            return this.Coordinate.x * iBasis + this.Coordinate.y * jBasis + this.Coordinate.z * kBasis;
        }

        public float2 ToXY(float scale)
        {
            return this.ToXY() * scale;
        }
        /// <summary>
        /// Inverse of ToXY restricted to z = 0: x comes from the horizontal component, which only i
        /// has, then y is what is left of the vertical component after x contributes x/2. The
        /// result is fractional.
        /// </summary>
        private static float3 XYToFloatCoordinate(float2 xy)
        {
            var x = (-xy.x * 2) / math.sqrt(3);
            var y = xy.y - x * 0.5f;

            return new float3(x, y, 0);
        }

        /// <summary>
        /// Rounds x and y independently to the nearest integers, with no regard for whether the
        /// result is a vertex or a tile.
        /// </summary>
        public static Position FromXY(float2 xy)
        {
            return new Position(new int3(math.round(XYToFloatCoordinate(xy))));
        }

        /// <summary>
        /// Snaps a plane point to a position of a requested kind; without a constraint it falls
        /// back to plain rounding, otherwise it picks the nearest allowed position around the
        /// point's 3-by-3 block of coordinates.
        /// </summary>
        public static Position FromXY(float2 xy, bool mustBeVertex, bool mustBeNonVertex, bool mustBePointDown = false)
        {
            // A point-down request is solved by snapping the point one unit lower to a vertex and
            // then moving up one unit along j, which turns a vertex (residue 0) into a point-down
            // tile (residue 2). mustBePointDown is read only here, so it has no effect unless
            // mustBeNonVertex is also set.
            if (mustBePointDown && mustBeNonVertex)
            {
                xy -= new float2(0, 1);
                return FromXY(xy, true, false).Translated(new Position(0, 1, 0));
            }

            if (!mustBeVertex && !mustBeNonVertex)
            {
                return Position.FromXY(xy);
            }

            // z is already 0 at this point, so the fold leaves the values unchanged.
            var init = normalizeFloat(XYToFloatCoordinate(xy));

            // The remainders modulo 3 locate the point inside its block, and init1 and init2 below
            // give the block's integer corner.
            var leftOver1 = Helpers.Mod(init.x, 3);
            var leftOver2 = Helpers.Mod(init.y, 3);

            var leftOvers = new Vector2(leftOver1, leftOver2);

            // Rounding absorbs float error in the subtraction so the corner lands on a whole
            // number.
            var init1 = (int)math.round(init.x - leftOver1);
            var init2 = (int)math.round(init.y - leftOver2);

            // Offsets are compared after mapping (a, b) to ((a + b)·√3/√2, (b - a)/√2). For a
            // difference (da, db) this gives a squared length of 2(da² + da·db + db²), exactly
            // twice the squared ToXY distance, so the nearest candidate here is also nearest in
            // the plane.
            var v1 = new Vector2(1, 1).normalized;
            var v2 = new Vector2(-1, 1).normalized;

            // Candidates are offsets from the block corner, reaching up to 3 so corners of the
            // next blocks are also in reach; if both flags are set, the vertex list is used.
            var possibleTerms = mustBeVertex ? mustBeVertextStaticPossibleTerms : mustNotBeVertextStaticPossibleTerms;
            // 999 is a sentinel that survives only if no distance compares below it, as happens
            // when the distances are NaN; that case throws below.
            var minLength = 999.0f;
            var closest = new Vector2Int(0, 0);
            foreach (var possibleTerm in possibleTerms)
            {
                var xFinal = Vector2.Dot(possibleTerm, v1) * Mathf.Sqrt(3);
                var yFinal = Vector2.Dot(possibleTerm, v2);
                var finalVec = new Vector2(xFinal, yFinal);

                var leftover_dot_v1 = Vector2.Dot(leftOvers, v1) * Mathf.Sqrt(3);
                var leftover_dot_v2 = Vector2.Dot(leftOvers, v2);
                var leftoverXY = new Vector2(leftover_dot_v1, leftover_dot_v2);
                var diff = finalVec - leftoverXY;
                var length = diff.magnitude;
                if (length < minLength)
                {
                    minLength = length;
                    closest = possibleTerm;
                }
            }

            if (minLength == 999.0f)
            {
                throw new System.Exception($"Something unexpected happened when snapping to a grid tile.");
            }

            // Example with the vertex list: a point with coordinate (0, 1.2) has remainders (0,
            // 1.2) and corner (0, 0); candidate (1, 1) has squared plane distance 0.84, beating
            // (0, 0) at 1.44 and (0, 3) at 3.24, so the result is (1, 1, 0).
            var newCoordinateX = init1 + closest.x;
            var newCoordinateY = init2 + closest.y;
            return new Position(newCoordinateX, newCoordinateY, 0);
        }

        /// <summary>
        /// Offsets whose a - b is not a multiple of 3, so added to the block corner they land on
        /// tiles rather than vertices.
        /// </summary>
        private static readonly List<Vector2Int> mustNotBeVertextStaticPossibleTerms =
           new List<Vector2Int>
           {
                    new Vector2Int(0, 1),
                    new Vector2Int(0, 2),
                    new Vector2Int(1, 0),
                    new Vector2Int(1, 2),
                    new Vector2Int(1, 3),
                    new Vector2Int(2, 0),
                    new Vector2Int(2, 1),
                    new Vector2Int(2, 3),
                    new Vector2Int(3, 1),
                    new Vector2Int(3, 2),
           };

        /// <summary>
        /// Offsets whose a - b is a multiple of 3: the block corner, the corners of neighboring
        /// blocks, and (1, 1) and (2, 2) inside the block.
        /// </summary>
        private static readonly List<Vector2Int> mustBeVertextStaticPossibleTerms =
            new List<Vector2Int>
            {
                    new Vector2Int(0, 0),
                    new Vector2Int(1, 1),
                    new Vector2Int(3, 0),
                    new Vector2Int(2, 2),
                    new Vector2Int(3, 3),
                    new Vector2Int(0, 3),
            };


        /// <summary>
        /// Chooses how Moved_4Axis takes a vertical step where a tile has no edge neighbor straight
        /// ahead: Jump moves two units along j, LeftBias and RightBias step to the neighbor along i
        /// or k, Snake picks one of the biases each step, and Skip doubles both distances and then
        /// moves with LeftBias.
        /// </summary>
        public enum VerticalMoveType
        {
            Jump,
            LeftBias,
            RightBias,
            Snake,
            Skip,
        }

        /// <summary>
        /// Edge neighbors of a tile; the work is done by GetAdjacentPositions(false).
        /// </summary>
        public IEnumerable<Position> GetAdjacentPositions()
        {
            foreach (var adjacentPosition in this.GetAdjacentPositions(false))
            {
                yield return adjacentPosition;
            }
        }

        /// <summary>
        /// Tiles sharing at least a corner with this tile: the six tiles around each of its three
        /// corners, with this tile removed and duplicates merged by the set through the normalized
        /// Equals and GetHashCode. Edge neighbors touch two corners each, so 18 hits collapse to 12
        /// distinct tiles. Output order follows the set's enumeration; a vertex position yields
        /// nothing, and the set is rebuilt on every enumeration.
        /// </summary>
        public IEnumerable<Position> GetAdjacentPositions_IncludeTilesThatShareVertex()
        {
            var adjacents = new HashSet<Position>();
            foreach (var adjacentPosition in this.GetAdjacentPositions(true))
            {
                foreach (var adjacentAdjacentPosition in adjacentPosition.VertexGetAdjacentPositions())
                {
                    if (!adjacentAdjacentPosition.Equals(this) && !adjacents.Contains(adjacentAdjacentPosition))
                    {
                        adjacents.Add(adjacentAdjacentPosition);
                    }
                }
            }

            foreach (var adjacentPosition in adjacents)
            {
                yield return adjacentPosition;
            }
        }

        /// <summary>
        /// Six tiles one unit along ±i, ±j and ±k from a vertex, alternating orientation so three
        /// are point-up and three point-down. A non-vertex logs an error and yields nothing; as
        /// this is an iterator, the check runs when enumeration starts, not at the call.
        /// </summary>
        public IEnumerable<Position> VertexGetAdjacentPositions()
        {
            if (!this.IsVertexCoordinate())
            {
                Debug.LogError($"VertexGetAdjacentPositions does not expect a non-vertex coordinate");
                yield break;
            }

            yield return new Position(this.Coordinate.x + 1, this.Coordinate.y, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x - 1, this.Coordinate.y, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y + 1, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y - 1, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y, this.Coordinate.z + 1).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y, this.Coordinate.z - 1).Normalized();
        }

        /// <summary>
        /// Six nearest vertices, each √3 away in the plane, listed clockwise in ToXY starting from
        /// i + j at the upper left; each offset is a sum of two axes that keeps normalized x - y a
        /// multiple of 3.
        /// </summary>
        public IEnumerable<Position> VertexGetAdjacentVertices()
        {
            if (!this.IsVertexCoordinate())
            {
                Debug.LogError($"VertexGetAdjacentVertices expects a vertex coordinate but got a non-vertex coordinate.");
                yield break;
            }

            yield return new Position(this.Coordinate.x + 1, this.Coordinate.y + 1, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y + 1, this.Coordinate.z + 1).Normalized();
            yield return new Position(this.Coordinate.x - 1, this.Coordinate.y, this.Coordinate.z + 1).Normalized();
            yield return new Position(this.Coordinate.x - 1, this.Coordinate.y - 1, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y - 1, this.Coordinate.z - 1).Normalized();
            yield return new Position(this.Coordinate.x + 1, this.Coordinate.y, this.Coordinate.z - 1).Normalized();
        }

        /// <returns>The adjacent positions.</returns>
        /// <param name="vertices">If set to <c>true</c> vertices.</param>
        public IEnumerable<Position> GetAdjacentPositions(bool vertices)
        {
            // Yields one-unit steps along i, j and k with sign deltaEquilibrium: +1 for a
            // point-down tile, -1 otherwise. With vertices false these are the three edge
            // neighbors, of opposite orientation; with vertices true the sign flips and they are
            // the tile's three corners. Example: point-up (1, 0, 0) gives neighbors (2, 0), (1,
            // -1), (0, 1) and corners (0, 0), (1, 1), (2, -1).
            if (this.IsVertexCoordinate())
            {
                Debug.LogError($"GetAdjacentPositions does not expect a vertex coordinate");
                yield break;
            }

            var deltaEquilibrium = this.IsPointDownCoordinate() ? 1 : -1;

            if (vertices)
            {
                deltaEquilibrium *= -1;
            }

            yield return new Position(this.Coordinate.x - deltaEquilibrium, this.Coordinate.y, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y + deltaEquilibrium, this.Coordinate.z).Normalized();
            yield return new Position(this.Coordinate.x, this.Coordinate.y, this.Coordinate.z - deltaEquilibrium).Normalized();

        }

        /// <summary>
        /// Each recursive step maps (x, y, z) to (y, z, -x), which turns the ToXY point 60 degrees
        /// counterclockwise (j goes to i, i goes to -k), then advances the rotation with RotatedCW;
        /// recursion stops when it reaches Twelve, where the result is normalized.
        /// </summary>
        public Position Rotated(Rotation rotation)
        {
            if (rotation == Rotation.Twelve)
            {
                return this.Normalized();
            }

            return new Position(this.Coordinate.y, this.Coordinate.z, -this.Coordinate.x).Rotated(rotation.RotatedCW());
        }

        /// <summary>
        /// Adds raw coordinates and then normalizes; normalization is linear, so unnormalized
        /// inputs give the same result. Example: (1, 0, 1) translated by (0, 1, 0) is (0, 2, 0).
        /// </summary>
        public Position Translated(Position position)
        {
            return new Position(this.Coordinate + position.Coordinate).Normalized();
        }

        /// <summary>
        /// Moves the position along the axes, where +X is right, +Y is down
        /// </summary>
        /// <returns>The 4 axis.</returns>
        /// <param name="x">The x coordinate.</param>
        /// <param name="y">The y coordinate.</param>
        public Position Moved_4Axis(int x, int y, VerticalMoveType vertMoveType = VerticalMoveType.LeftBias)
        {
            // Walks one tile at a time by recursion, spending all of x before any of y, so depth
            // grows with |x| + |y|. Each step reaches an edge neighbor, which flips orientation,
            // so successive calls alternate between the two branches below. Skip doubles both
            // counts and continues as LeftBias, so Moved_4Axis(1, 0, Skip) takes two steps.
            if (vertMoveType == VerticalMoveType.Skip)
            {
                return this.Moved_4Axis(x * 2, y * 2, VerticalMoveType.LeftBias);
            }

            // Zero distance returns this as is, without normalizing.
            if (x == 0 && y == 0)
            {
                return this;
            }

            var isPointDown = this.IsPointDownCoordinate();
            // Parity of normalized x feeds Snake; it is recomputed every step because
            // vertMoveType, not moveType, is passed to the recursive call.
            var isEven = Helpers.Mod(this.Normalized().Coordinate.x, 2) == 0;

            var moveType = vertMoveType;
            // Example: a point-down tile with even normalized x gets RightBias and with odd x
            // LeftBias; a point-up tile is the reverse.
            if (moveType == VerticalMoveType.Snake)
            {
                moveType = (isEven != isPointDown) ? VerticalMoveType.LeftBias : VerticalMoveType.RightBias;
            }

            // A point-down tile's edge neighbors lie along -i, +j and -k, so x steps use -k for x
            // < 0 and -i for x > 0, and y > 0 steps straight along +j.
            if (isPointDown)
            {
                if (x < 0)
                {
                    return this.Translated(new Position(0, 0, -1)).Moved_4Axis(x + 1, y, vertMoveType);
                }

                if (x > 0)
                {
                    return this.Translated(new Position(-1, 0, 0)).Moved_4Axis(x - 1, y, vertMoveType);
                }

                if (y > 0)
                {
                    return this.Translated(new Position(0, 1, 0)).Moved_4Axis(x, y - 1, vertMoveType);
                }

                // One unit along -j from a point-down tile is its lower corner, so Jump passes
                // over it with -2j, while the biases step to the -i or -k neighbor instead.
                if (y < 0)
                {
                    switch (moveType)
                    {
                        case VerticalMoveType.Jump:
                            return this.Translated(new Position(0, -2, 0)).Moved_4Axis(x, y + 1, vertMoveType);

                        case VerticalMoveType.LeftBias:
                            return this.Translated(new Position(-1, 0, 0)).Moved_4Axis(x, y + 1, vertMoveType);

                        // Any value other than Jump or LeftBias takes the -k step.
                        default:
                        case VerticalMoveType.RightBias:
                            return this.Translated(new Position(0, 0, -1)).Moved_4Axis(x, y + 1, vertMoveType);
                    }
                }
            }
            else
            {
                // Point-up tiles, and vertex positions, land here; their edge neighbors lie along
                // +i, -j and +k, the point-down branch with signs reversed.
                if (x < 0)
                {
                    return this.Translated(new Position(1, 0, 0)).Moved_4Axis(x + 1, y, vertMoveType);
                }

                if (x > 0)
                {
                    return this.Translated(new Position(0, 0, 1)).Moved_4Axis(x - 1, y, vertMoveType);
                }

                if (y < 0)
                {
                    // x is already 0 here because horizontal steps are spent first, so passing 0
                    // equals passing x.
                    return this.Translated(new Position(0, -1, 0)).Moved_4Axis(0, y + 1, vertMoveType);
                }

                // One unit along +j from a point-up tile is its apex vertex, so Jump moves 2j to
                // the point-down tile beyond it.
                if (y > 0)
                {
                    switch (moveType)
                    {
                        case VerticalMoveType.Jump:
                            return this.Translated(new Position(0, 2, 0)).Moved_4Axis(x, y - 1, vertMoveType);

                        case VerticalMoveType.LeftBias:
                            return this.Translated(new Position(1, 0, 0)).Moved_4Axis(x, y - 1, vertMoveType);

                        default:
                        case VerticalMoveType.RightBias:
                            return this.Translated(new Position(0, 0, 1)).Moved_4Axis(x, y - 1, vertMoveType);
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Applies the pose's rotation about the origin first, then its offset.
        /// </summary>
        public Position Transformed(Pose transform)
        {
            return this.Rotated(transform.Rotation).Translated(transform.Position);
        }

        /// <summary>
        /// Reverses Transformed by undoing both steps in opposite order: subtract the offset, then
        /// apply the inverse rotation.
        /// </summary>
        public Position ReverseTransformed(Pose transform)
        {
            return this.Translated(transform.Position.Inversed()).Rotated(transform.Rotation.Inversed());
        }

        /// <summary>
        /// Negates all three axes without normalizing; the normalized form is negated too, so
        /// translating by the result subtracts this position.
        /// </summary>
        public Position Inversed()
        {
            return new Position(-this.Coordinate);
        }

        // Required for non ParseRef tile lookups in dictionaries, see
        // https://docs.microsoft.com/en-us/dotnet/api/system.object.gethashcode?view=netframework-4.7.2#types-without-finalizers-and-value-types
        public override bool Equals(object obj)
        {
            // Anything that is not a boxed Position, including null, is unequal.
            if (obj is Position position)
            {
                return Equals(position);
            }
            return false;
        }

        /// <summary>
        /// other is a by-value copy, so normalizing it in place leaves the caller's value alone,
        /// and this side is normalized inline in the comparisons. Example: (1, 0, 1) equals (0, 1,
        /// 0), both normalizing to (0, 1).
        /// </summary>
        public bool Equals(Position other)
        {
            other.Normalized_NonAlloc();
            if (other.Coordinate.x != this.Coordinate.x - this.Coordinate.z)
            {
                return false;
            }
            if (other.Coordinate.y != this.Coordinate.y + this.Coordinate.z)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Hashes the normalized pair, matching Equals, so equal positions share a hash
            // whatever their z.
            return System.HashCode.Combine(this.Coordinate.x - this.Coordinate.z, this.Coordinate.y + this.Coordinate.z);
        }

        public static bool operator ==(Position lhs, Position rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Position lhs, Position rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Averages normalized x and y and rounds each with Mathf.RoundToInt, which sends halves to
        /// the even integer: (1, 0, 0) and (2, 0, 0) give (2, 0, 0). The result is not snapped, so
        /// it can be a vertex or either tile type; an empty list divides by a zero count.
        /// </summary>
        public static Position CenterOfPositions(List<Position> positions)
        {
            var sumA = 0;
            var sumB = 0;

            foreach (var position in positions)
            {
                var normalized = position.Normalized();
                sumA += normalized.Coordinate.x;
                sumB += normalized.Coordinate.y;
            }

            var x = Mathf.RoundToInt((1.0f * sumA) / positions.Count);
            var y = Mathf.RoundToInt((1.0f * sumB) / positions.Count);
            return new Position(x, y, 0);
        }

        /// <summary>
        /// Mean of the ToXY points; an empty sequence gives 0/0, NaN in each component. Count()
        /// enumerates the sequence again unless it is a collection.
        /// </summary>
        public static float2 AverageXY(IEnumerable<Position> positions)
        {
            var result = new float2(0, 0);

            foreach (var position in positions)
            {
                result += position.ToXY();
            }

            return result / positions.Count();
        }

        /// <summary>
        /// Orders by squared plane distance to the mean from AverageXY; OrderBy is stable, so ties
        /// keep their input order. The input is enumerated by AverageXY and again by the sort.
        /// </summary>
        public static List<Position> PositionsSortedByClosestToCenter(IEnumerable<Position> positions)
        {
            var average = AverageXY(positions);
            var result = positions.OrderBy(position =>
            {
                var positionXY = position.ToXY();
                return PositionDistanceFrom(positionXY, average);
            }).ToList();
            return result;
        }

        /// <summary>
        /// Squared Euclidean distance, without the square root, which keeps the same ordering.
        /// Example: (0, 0) and (3, 4) give 25.
        /// </summary>
        public static float PositionDistanceFrom(float2 xy, float2 otherXY)
        {
            var x1 = Mathf.Abs(xy.x - otherXY.x);
            var y1 = Mathf.Abs(xy.y - otherXY.y);
            return x1 * x1 + y1 * y1;
        }

        /// <summary>
        /// Visibility logic for eyes
        /// </summary>
        public bool IsAboveDividingLine(Position linePoint, Rotation lineDirection)
        {
            // Moves linePoint to the origin, rotates by Two or Ten for the Two/Eight and Ten/Four
            // directions, then tests the sign of the plane y. Opposite directions share a case, so
            // only the line's axis matters; a point exactly on the line gives false.
            var translatedThis = this;
            if (lineDirection == Rotation.Twelve || lineDirection == Rotation.Six)
            {
                translatedThis = this.Translated(linePoint.Inversed());
            }
            if (lineDirection == Rotation.Two || lineDirection == Rotation.Eight)
            {
                translatedThis = this.Translated(linePoint.Inversed()).Rotated(Rotation.Two);
            }
            if (lineDirection == Rotation.Ten || lineDirection == Rotation.Four)
            {
                translatedThis = this.Translated(linePoint.Inversed()).Rotated(Rotation.Ten);
            }

            return translatedThis.ToXY().y > 0;
        }

        public static IEnumerable<Position> DividingLineStartPoints()
        {
            // Three fixed vertices, each √3 from the origin and 120 degrees apart in the plane:
            // (1, 1, 0) upper left, (1, -2, 0) lower left and (-2, 1, 0) to the right.
            yield return new Position(1, 1, 0);
            yield return new Position(1, -2, 0);
            yield return new Position(-2, 1, 0);
        }

        /// <summary>
        /// The point is to find the normal vertex tiles. It bakes in exactly how the coordinate system works. Very bad
        /// Spirals around (0,0) in a counter clockwise direction
        /// </summary>
        public static IEnumerable<Position> MainBoardVertexPositions_SpiralOut()
        {
            // 19 vertices in four groups: the origin, the six neighbors VertexGetAdjacentVertices
            // also yields, those six doubled, and six vertices three units out along a single
            // axis. Their distances are √3, 2√3 and 3, so the last group is not farther out than
            // the one before it.
            yield return new Position(0, 0, 0);
            yield return new Position(1, 1, 0);
            yield return new Position(1, 0, -1);
            yield return new Position(0, -1, -1);
            yield return new Position(-1, -1, 0);
            yield return new Position(-1, 0, 1);
            yield return new Position(0, 1, 1);

            yield return new Position(2, 2, 0);
            yield return new Position(2, 0, -2);
            yield return new Position(0, -2, -2);
            yield return new Position(-2, -2, 0);
            yield return new Position(-2, 0, 2);
            yield return new Position(0, 2, 2);

            yield return new Position(3, 0, 0);
            yield return new Position(0, 0, -3);
            yield return new Position(0, -3, 0);
            yield return new Position(-3, 0, 0);
            yield return new Position(0, 0, 3);
            yield return new Position(0, 3, 0);
        }

        /// <summary>
        /// Only used for legacy, not part of the new beginsAt logic.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Position> LargeBoardNonVertexPositions_SpiralIn()
        {
            // 96 fixed positions, all with z = 0, yielded in exactly this order, which is the
            // spiral itself.
            yield return new Position(4, 3, 0);
            yield return new Position(3, 4, 0);
            yield return new Position(2, 4, 0);
            yield return new Position(1, 5, 0);
            yield return new Position(0, 5, 0);
            yield return new Position(-1, 6, 0);
            yield return new Position(-2, 6, 0);
            yield return new Position(-3, 7, 0);
            yield return new Position(-4, 7, 0);
            yield return new Position(-4, 6, 0);
            yield return new Position(-5, 6, 0);
            yield return new Position(-5, 5, 0);
            yield return new Position(-6, 5, 0);
            yield return new Position(-6, 4, 0);
            yield return new Position(-7, 4, 0);
            yield return new Position(-7, 3, 0);
            yield return new Position(-6, 2, 0);
            yield return new Position(-6, 1, 0);
            yield return new Position(-5, 0, 0);
            yield return new Position(-5, -1, 0);
            yield return new Position(-4, -2, 0);
            yield return new Position(-4, -3, 0);
            yield return new Position(-3, -4, 0);
            yield return new Position(-2, -4, 0);
            yield return new Position(-1, -5, 0);
            yield return new Position(0, -5, 0);
            yield return new Position(1, -6, 0);
            yield return new Position(2, -6, 0);
            yield return new Position(3, -7, 0);
            yield return new Position(4, -7, 0);
            yield return new Position(4, -6, 0);
            yield return new Position(5, -6, 0);
            yield return new Position(5, -5, 0);
            yield return new Position(6, -5, 0);
            yield return new Position(6, -4, 0);
            yield return new Position(7, -4, 0);
            yield return new Position(7, -3, 0);
            yield return new Position(6, -2, 0);
            yield return new Position(6, -1, 0);
            yield return new Position(5, 0, 0);
            yield return new Position(5, 1, 0);
            yield return new Position(4, 2, 0);
            yield return new Position(3, 2, 0);
            yield return new Position(2, 3, 0);
            yield return new Position(1, 3, 0);
            yield return new Position(0, 4, 0);
            yield return new Position(-1, 4, 0);
            yield return new Position(-2, 5, 0);
            yield return new Position(-3, 5, 0);
            yield return new Position(-3, 4, 0);
            yield return new Position(-4, 4, 0);
            yield return new Position(-4, 3, 0);
            yield return new Position(-5, 3, 0);
            yield return new Position(-5, 2, 0);
            yield return new Position(-4, 1, 0);
            yield return new Position(-4, 0, 0);
            yield return new Position(-3, -1, 0);
            yield return new Position(-3, -2, 0);
            yield return new Position(-2, -3, 0);
            yield return new Position(-1, -3, 0);
            yield return new Position(0, -4, 0);
            yield return new Position(1, -4, 0);
            yield return new Position(2, -5, 0);
            yield return new Position(3, -5, 0);
            yield return new Position(3, -4, 0);
            yield return new Position(4, -4, 0);
            yield return new Position(4, -3, 0);
            yield return new Position(5, -3, 0);
            yield return new Position(5, -2, 0);
            yield return new Position(4, -1, 0);
            yield return new Position(4, 0, 0);
            yield return new Position(3, 1, 0);
            yield return new Position(2, 1, 0);
            yield return new Position(1, 2, 0);
            yield return new Position(0, 2, 0);
            yield return new Position(-1, 3, 0);
            yield return new Position(-2, 3, 0);
            yield return new Position(-2, 2, 0);
            yield return new Position(-3, 2, 0);
            yield return new Position(-3, 1, 0);
            yield return new Position(-2, 0, 0);
            yield return new Position(-2, -1, 0);
            yield return new Position(-1, -2, 0);
            yield return new Position(0, -2, 0);
            yield return new Position(1, -3, 0);
            yield return new Position(2, -3, 0);
            yield return new Position(2, -2, 0);
            yield return new Position(3, -2, 0);
            yield return new Position(3, -1, 0);
            yield return new Position(2, 0, 0);
            yield return new Position(1, 0, 0);
            yield return new Position(0, 1, 0);
            yield return new Position(-1, 1, 0);
            yield return new Position(-1, 0, 0);
            yield return new Position(0, -1, 0);
            yield return new Position(1, -1, 0);
        }

        /// <summary>
        /// Only used for legacy, not part of the new beginsAt logic.
        /// </summary>
        public static IEnumerable<Position> LargeBoardNonVertexPositions_SpiralOut()
        {
            // Enumerable.Reverse buffers the whole inner sequence before yielding its last element
            // first.
            return LargeBoardNonVertexPositions_SpiralIn().Reverse();
        }

        /// <summary>
        /// The zero position; translating by it only normalizes, and rotating it gives itself.
        /// </summary>
        public static readonly Position Identity = new Position(int3.zero);
    }
}
