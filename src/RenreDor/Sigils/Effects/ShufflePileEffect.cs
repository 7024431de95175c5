/*
 * Stores which combat pile should be shuffled; nothing else is defined.
 */
using System;
using RenreDor.Combat;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ShufflePileEffect : SigilEffect
    {
        public CombatPileType pileToShuffle;
    }
}
