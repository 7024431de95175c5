/*
 * Small math helpers: a wrap-around modulo for int, long and float, and a component-wise
 * reciprocal of a vector.
 */
using System.Linq.Expressions;
using UnityEngine;

namespace RenreDor.Shared
{
    public static class Helpers
    {

        /// <summary>
        /// Adding m before the second % lifts negative remainders into range for positive m, e.g.
        /// Mod(-1, 3) = (-1 + 3) % 3 = 2.
        /// </summary>
        public static int Mod(int x, int m)
        {
            return (x % m + m) % m;
        }

        public static long Mod(long x, long m)
        {
            return (x % m + m) % m;
        }

        public static float Mod(float x, float m)
        {
            return (x % m + m) % m;
        }

        public static Vector3 Reciporical(Vector3 original)
        {
            // Float division, so a zero component yields an infinite component rather than an
            // exception.
            return new Vector3(1 / original.x, 1 / original.y, 1 / original.z);
        }
    }
}
