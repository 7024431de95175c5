/*
 * Holds a clockwise rotation amount for the board, marks the effect as not reversible, and places
 * it in the board-rotation priority group.
 */
using System;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class RotateBoardEffect : SigilEffect
    {
        public int clockwiseRotation;

        /// <summary>
        /// Always false, whatever clockwiseRotation holds.
        /// </summary>
        public override bool GetReversibility()
        {
            return false;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.BoardRotation;
        }
    }
}
