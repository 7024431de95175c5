// Stand-in for Sirenix.Utilities (Odin): the extension methods the project calls. Written from the
// project's callers; they behave as their names say. SafeIsUnityNull uses the engine stand-in's `==`,
// so a destroyed object counts as null.
using System;
using System.Collections.Generic;

namespace Sirenix.Utilities
{
    public static class LinqExtensions
    {
        public static bool IsNullOrEmpty<T>(this IList<T> list) => list == null || list.Count == 0;

        public static IEnumerable<T> ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
            return source;
        }

        public static HashSet<T> AddRange<T>(this HashSet<T> set, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                set.Add(item);
            }
            return set;
        }
    }

    public static class StringExtensions
    {
        public static bool IsNullOrWhitespace(this string str) => string.IsNullOrWhiteSpace(str);
    }

    public static class UnityExtensions
    {
        public static bool SafeIsUnityNull(this UnityEngine.Object obj) => obj == null;
    }
}
