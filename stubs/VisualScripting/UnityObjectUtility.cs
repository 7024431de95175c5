// Stand-in for Unity.VisualScripting (UnityObjectUtility.IsDestroyed, LinqUtility.AddRange). Written
// from the project's callers: an object is "destroyed" when the reference is real but the engine
// stand-in reports it dead.
using System.Collections.Generic;

namespace Unity.VisualScripting
{
    public static class UnityObjectUtility
    {
        public static bool IsDestroyed(this UnityEngine.Object target) => !ReferenceEquals(target, null) && target == null;
    }

    public static class LinqUtility
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
