/*
 * Casts a Transform to RectTransform, giving null when it is not one.
 */
using UnityEngine;

namespace BrivoTro.Utilities
{
    public static class TransformExtensions
    {
        public static RectTransform AsRect(this Transform transform)
        {
            return transform as RectTransform;
        }
    }
}
