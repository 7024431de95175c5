/*
 * Value type that joins a position and a rotation. Its helpers return new poses instead of
 * changing this one, and equality compares both members.
 */
using System;

namespace RenreDor.Geometry
{

    public struct Pose
    {
        public Position Position;
        public Rotation Rotation;

        public Pose(Position position, Rotation rotation) {
            Position = position;
            Rotation = rotation;
        }

        public static Pose OffBoardPose = new Pose(
            new Position(0, 9, 0),
            new Rotation()
        );
        public static readonly Pose Identity = new Pose(Position.Identity, Rotation.Identity);

        /// <summary>
        /// Turns both the position and the rotation by the same rotation, unlike WithRotation,
        /// which replaces only the rotation.
        /// </summary>
        public Pose Rotated(Rotation rotation) {
            var newPosition = Position.Rotated(rotation);
            var newRotation = Rotation.RotatedBy(rotation);
            return new Pose(newPosition, newRotation);
        }

        public Pose WithPosition(Position position) {
            return new Pose(position, Rotation);
        }

        public Pose WithRotation(Rotation rotation) {
            return new Pose(Position, rotation);
        }

        public override bool Equals(object other) {
            return Equals((Pose)other);
        }

        public bool Equals(Pose other) {
            return other.Position == Position && other.Rotation == Rotation;
        }

        public static bool operator ==(Pose a, Pose b) {
            return a.Equals(b);
        }

        public static bool operator !=(Pose a, Pose b) {
            return !a.Equals(b);
        }

        /// <summary>
        /// Combines the same two members that Equals compares, so equal poses hash alike and can
        /// serve as dictionary keys.
        /// </summary>
        public override int GetHashCode() {
            return HashCode.Combine(Position, Rotation);
        }
    }
}
