/*
 * Extension methods that draw random elements from a List using Unity's random generator.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ListExtensions
{
    public static T GetRandom<T>(this List<T> list)
    {
        // On an empty list this indexes position 0 and throws.
        return list[Random.Range(0, list.Count)];
    }

    public static List<T> GetRandom<T>(this List<T> list, int count)
    {
        // A negative count gives an empty list rather than throwing.
        if (count < 0)
        {
            return new List<T>();
        }

        // Asking for more items than exist returns all of them in random order.
        count = Mathf.Min(count, list.Count);

        List<T> result = new List<T>();
        // Picks are drawn from a copy and removed from it, so no element is chosen twice and the
        // caller's list is untouched.
        List<T> copy = new List<T>(list);

        for (int i = 0; i < count; i++)
        {
            int index = Random.Range(0, copy.Count);
            result.Add(copy[index]);
            copy.RemoveAt(index);
        }

        return result;
    }
}
