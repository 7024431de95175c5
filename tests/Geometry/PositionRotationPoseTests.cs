/*
 * Checks the triangular-grid value types: Position holds three coordinates that fold to a
 * normalized form, Rotation counts sixths of a turn, and Pose pairs the two. Equality, hashing and
 * tile class are expected to follow the normalized form, so different coordinate triples can name
 * one place. Most checks are round trips (rotate six times, transform then reverse, quaternion and
 * screen point there and back) rather than fixed outputs.
 */
using System.Linq;
using RenreDor.Geometry;
using Xunit;

namespace Tests.Geometry
{
    public class PositionRotationPoseTests
    {
        [Fact]
        public void EqualPlacesInOtherFormsAreEqualAndHashAlike()
        {
            var folded = new Position(1, 0, 1);
            var plain = new Position(0, 1, 0);

            // The expected normalized coordinate of (1, 0, 1) is (0, 1, 0), the same place as
            // plain.
            Assert.Equal(plain.Coordinate, folded.Normalized().Coordinate);
            Assert.True(folded == plain);
            // Equal values must hash alike, or hash sets would keep them apart; the set comparison
            // in the rotation test depends on this.
            Assert.Equal(plain.GetHashCode(), folded.GetHashCode());
            // (1, 0, 0) is a point-up tile and (0, 1, 0) a point-down one, so they must not
            // compare equal.
            Assert.False(new Position(1, 0, 0) == plain);
        }

        [Fact]
        public void TileClassComesFromTheNormalizedForm()
        {
            // For these three, x − y is 0, 1 and −1. Together with the comment below, this ties
            // each class to the remainder of x − y.
            Assert.True(new Position(1, 1, 0).IsVertexCoordinate());
            Assert.True(new Position(1, 0, 0).IsPointUpCoordinate());
            Assert.True(new Position(0, 1, 0).IsPointDownCoordinate());
            // (-1, 0, 1) folds to (-2, 1, 0): (x - y) mod 3 is 0 even though x - y is negative.
            Assert.True(new Position(-1, 0, 1).IsVertexCoordinate());
        }

        [Fact]
        public void TileNeighboursAreTheOppositeOrientationAndCornersAreSixAround()
        {
            var pointUp = new Position(1, 0, 0);
            // Each expected neighbour has x − y equal to 2 or −1, the same remainder mod 3 as the
            // point-down (0, 1, 0).
            var neighbours = pointUp.GetAdjacentPositions().ToList();

            Assert.Equal(3, neighbours.Count);
            Assert.Contains(new Position(2, 0, 0), neighbours);
            Assert.Contains(new Position(1, -1, 0), neighbours);
            Assert.Contains(new Position(0, 1, 0), neighbours);
            Assert.All(neighbours, n => Assert.True(n.IsPointDownCoordinate()));

            // Passing true asks for the corners of the tile instead of its edge neighbours.
            var corners = pointUp.GetAdjacentPositions(true).ToList();
            Assert.All(corners, c => Assert.True(c.IsVertexCoordinate()));
            // Distinct makes the count of six fail if the vertex listed the same corner twice.
            Assert.Equal(6, Position.Identity.VertexGetAdjacentPositions().Distinct().Count());
            // The test expects 12 tiles that share at least a corner with a point-up tile.
            Assert.Equal(12, pointUp.GetAdjacentPositions_IncludeTilesThatShareVertex().Count());
            // Identity serves as a vertex in the line above and has no tile neighbours.
            Assert.Empty(Position.Identity.GetAdjacentPositions());
        }

        [Fact]
        public void RotatingBySixSixthsComesBackAndKeepsNeighbours()
        {
            // Six steps of Ten must come back to the start. Checking the first five steps proves
            // Ten is a single sixth and not a step that cycles sooner.
            var start = new Position(2, -1, 0);
            var p = start;
            for (int i = 0; i < 6; i++)
            {
                p = p.Rotated(Rotation.Ten);
                if (i < 5)
                {
                    Assert.False(p == start);
                }
            }

            Assert.True(p == start);
            // Rotation must commute with adjacency. The results are compared as sets because the
            // two enumerations may list neighbours in different orders.
            var rotatedNeighbours = start.GetAdjacentPositions().Select(n => n.Rotated(Rotation.Six));
            var neighboursOfRotated = start.Rotated(Rotation.Six).GetAdjacentPositions();
            Assert.Equal(neighboursOfRotated.ToHashSet(), rotatedNeighbours.ToHashSet());
        }

        [Fact]
        public void RotationsWrapBySixths()
        {
            // Stepping clockwise from Twelve wraps to Two, and stepping counterclockwise gives
            // Ten.
            Assert.Equal(Rotation.Two, Rotation.Twelve.RotatedCW());
            Assert.Equal(Rotation.Ten, Rotation.Twelve.RotatedCCW());
            // Starting from amount 1, two clockwise steps are expected to give 5.
            Assert.Equal(5, new Rotation(1).RotatedBy(2, true).RotationAmount);
            // Equality wraps modulo 6, so 7 equals 1 and −1 equals Two. ToDegrees keeps the raw
            // amount, though: 7 × 60 gives 420, not 60.
            Assert.True(new Rotation(7) == new Rotation(1));
            Assert.True(new Rotation(-1) == Rotation.Two);
            Assert.Equal(Rotation.Four, Rotation.Eight.Inversed());
            Assert.Contains(new Rotation(-2), Rotation.rightSide);
            Assert.Equal(420, new Rotation(7).ToDegrees());
        }

        [Fact]
        public void RotationRoundTripsThroughQuaternionAndPoseTransformsUndo()
        {
            foreach (var rotation in Rotation.AllRotations())
            {
                // Each rotation must survive a quaternion round trip, so FromQuaternion has to
                // pick out the exact sixth.
                Assert.Equal(rotation, Rotation.FromQuaternion(rotation.ToQuaternion()));
            }

            var pose = new Pose(new Position(3, -1, 0), Rotation.Eight);
            var tile = new Position(1, 0, 0);
            Assert.Equal(tile, tile.Transformed(pose).ReverseTransformed(pose));
            // With rotation Twelve, the transform only adds the pose offset: (1 + 3, 0 − 1, 0 + 0)
            // gives (4, −1, 0).
            Assert.Equal(new Position(4, -1, 0), new Position(1, 0, 0).Transformed(pose.WithRotation(Rotation.Twelve)));

            // Rotating a pose turns its position as a point about the origin and combines the
            // rotations: Eight turned by Ten gives Six.
            var turned = pose.Rotated(Rotation.Ten);
            Assert.Equal(pose.Position.Rotated(Rotation.Ten), turned.Position);
            Assert.Equal(Rotation.Six, turned.Rotation);
            Assert.NotEqual(pose, turned);
        }

        [Fact]
        public void ScreenPointsRoundTripToTheirTile()
        {
            foreach (var position in new[] { new Position(1, 1, 0), new Position(1, 0, 0), new Position(-2, 3, 0) })
            {
                // The cases are a vertex, a point-up tile, and (−2, 3, 0), which has negative
                // coordinates.
                Assert.Equal(position, Position.FromXY(position.ToXY()));
            }
        }
    }
}
