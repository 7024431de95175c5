/*
 * Pairs a shape in its local coordinates with a pose and caches the posed copy in
 * TransformedShape. SetPose and RemoveTile both rebuild that cache, so assigning the Shape or Pose
 * fields directly leaves it stale.
 */
using System.Collections.Generic;

namespace RenreDor.Geometry
{

    public class LocatedShape
    {
        public Shape Shape;
        public Pose Pose;
        public Shape TransformedShape;

        public LocatedShape(Shape shape, Pose pose) {
            Shape = shape;
            SetPose(pose);
        }

        public void SetPose(Pose pose) {
            Pose = pose;
            updateTransformedShape();
        }

        void updateTransformedShape() {
            TransformedShape = Shape.Transformed(Pose);
        }

        public Tile RemoveTile(Position globalPosition) {
            // The global position is mapped back into the shape's local frame before removal, and
            // the cache is rebuilt afterwards.
            var localPosition = globalPosition.ReverseTransformed(Pose);
            var result = Shape.RemoveTile(localPosition);
            updateTransformedShape();
            return result;
        }

        /// <summary>
        /// Counts on the posed copy, not on the local shape.
        /// </summary>
        public Dictionary<Rotation, int> CountTilesInEachSectorOfType(Tile.TileTypes tileType) {
            return TransformedShape.CountTilesInEachSectorOfType(tileType);
        }

    }
}
