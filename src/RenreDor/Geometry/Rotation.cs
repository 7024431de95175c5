/*
 * Models an orientation as a whole number of 60-degree steps named after clock hours, with
 * positive steps turning counterclockwise. Arithmetic reduces amounts with Helpers.Mod by 6, and
 * equality and hashing compare those reduced values, so unnormalized amounts still match their
 * canonical forms. Conversions map the step count to degrees, radians, a 2D unit vector and a
 * Unity quaternion, and FromQuaternion snaps a quaternion's z angle back to the nearest step.
 */
using System;
using System.Collections.Generic;
using RenreDor.Shared;
using Unity.Mathematics;
using UnityEngine;

namespace RenreDor.Geometry
{
    [Serializable]
    public struct Rotation
    {
        /// <summary>
        /// Stored as given, because the constructor does not reduce it, so it may lie outside 0..5
        /// until Normalize or a rotating method produces a new value.
        /// </summary>
        [ES3Serializable] public int RotationAmount;

        public Rotation(int amount)
        {
            RotationAmount = amount;
        }

        /// <summary>
        /// Uses the raw amount, so Rotation(7) gives 420 rather than 60.
        /// </summary>
        public int ToDegrees()
        {
            return RotationAmount * 60;
        }

        public float ToRadians()
        {
            return RotationAmount * Mathf.PI / 3;
        }
        
        public Rotation RotatedBy(int amount)
        {
            return RotatedBy(amount, false);
        }
    
        public Rotation RotatedBy(Rotation rotation)
        {
            return RotatedBy(rotation.RotationAmount, false);
        }

        public Rotation RotatedBy(int amount, bool clockwise)
        {
            // ccw -> positive, cw -> negative
            if (clockwise)
            {
                amount *= -1;
            }

            // Example: from Two (5), one step clockwise gives Mod(-1 + 5, 6) = 4, which is Four.
            return new Rotation(Helpers.Mod(amount + RotationAmount, 6));
        }
    
        public Rotation RotatedCW()
        {
            return RotatedBy(1, true);
        }
    
        public Rotation RotatedCCW()
        {
            return RotatedBy(1);
        }
    
        public Rotation Normalize()
        {
            return new Rotation(Helpers.Mod(RotationAmount, 6));
        }
    
        public override bool Equals(object obj)
        {
            if (obj is Rotation rotation)
            {
                return Equals(rotation);
            }

            return false;
        }

        public bool Equals(Rotation other)
        {
            // Rotation(7) equals Ten because both reduce to 1, and GetHashCode applies the same
            // reduction so equal values hash alike.
            return Helpers.Mod(RotationAmount, 6) == Helpers.Mod(other.RotationAmount, 6);
        }

        public override int GetHashCode()
        {
            return Helpers.Mod(RotationAmount, 6).GetHashCode(); 
        }
    
        public static bool operator==(Rotation lhs, Rotation rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator!=(Rotation lhs, Rotation rhs)
        {
            return !(lhs == rhs);
        }

        public Rotation Inversed()
        {
            return new Rotation(Helpers.Mod(RotationAmount * (-1), 6));
        }

        public Vector2 ToUnitVector()
        {
            var radians = ToRadians();
            // Step 0 gives (0, 1), straight up; step 1 (pi/3) gives about (-0.87, 0.5), up and to
            // the left, which matches Ten.
            float x = -math.sin(radians);
            float y =  math.cos(radians);
            return new Vector2(x, y);
        }

        public Quaternion ToQuaternion()
        {
            // Forward stays on +z and the up axis is turned to the unit vector, so the result is a
            // rotation about z only.
            return Quaternion.LookRotation(Vector3.forward, ToUnitVector());
        }

        public static Rotation FromQuaternion(Quaternion quat)
        {
            // Each step owns a 60-degree band centred on its angle, with the upper edge inclusive:
            // z = 45 gives Ten, z = 30 gives Twelve, and anything above 330 wraps back to Twelve.
            float z = Helpers.Mod(quat.eulerAngles.z, 360f);
            // 12
            if (z <= 30) return Twelve;
            // 10
            if (z <= 90) return Ten;
            // 8
            if (z <= 150) return Eight;
            // 6
            if (z <= 210) return Six;
            // 4
            if (z <= 270) return Four;
            // 2
            if (z <= 330) return Two;
            // 12
            return Twelve;
        }
        
        public static IEnumerable<Rotation> AllRotations()
        {
            yield return Twelve;
            yield return Ten;
            yield return Eight;
            yield return Six;
            yield return Four;
            yield return Two;
        }
        
        public static IEnumerable<Rotation> EvenRotations()
        {
            yield return Twelve;
            yield return Eight;
            yield return Four;
        }
        
        public static IEnumerable<Rotation> UpperRotations()
        {
            // Yielded left to right across the top: Ten, Twelve, Two.
            yield return Ten;
            yield return Twelve;
            yield return Two;
        }

        public override string ToString()
        {
            return $"Rotation({RotationAmount}) | {this.ToDegrees()} degrees";
        }

        public static Rotation Identity = new Rotation(0);
        public static readonly Rotation Twelve = new Rotation(0);
        public static readonly Rotation Two = new Rotation(5);
        public static readonly Rotation Four = new Rotation(4);
        public static readonly Rotation Six = new Rotation(3);
        public static readonly Rotation Eight = new Rotation(2);
        public static readonly Rotation Ten = new Rotation(1);
        
        /// <summary>
        /// Membership tests in these sets rely on the modulo-6 Equals and GetHashCode.
        /// </summary>
        public static readonly HashSet<Rotation> rightSide = new() {Two, Four};
        public static readonly HashSet<Rotation> leftSide = new() {Eight, Ten};
    }
}
