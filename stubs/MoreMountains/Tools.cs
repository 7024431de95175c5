// Stand-in for MoreMountains.Tools (ListExtensions.MMShuffle). Written from the project's callers;
// shuffles in place drawing from UnityEngine.Random, so a seeded run repeats.
using System.Collections.Generic;

namespace MoreMountains.Tools
{
    public static class ListExtensions
    {
        public static void MMShuffle<T>(this IList<T> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                int j = UnityEngine.Random.Range(i, list.Count);
                (list[i], list[j]) = (list[j], list[i]);
            }
        }
    }
}
