/*
 * Serializable wrapper around an act depth; the shared maxDepth of 3 is not checked by the
 * constructor.
 */
using RenreDor.Map;
using UnityEngine;

namespace RenreDor.Shared
{
    [System.Serializable]
    public struct Act
    {
        public int actDepth;

        public Act(int actDepth)
        {
            this.actDepth = actDepth;
        }


        public static readonly int maxDepth = 3;
    }
}
