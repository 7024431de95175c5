/*
 * Stores a single threshold value for healing the player; the class has no behaviour of its own.
 */
using System;
using RenreDor.Combat.Parameters;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class PlayerHealToThresholdEffect : SigilEffect
    {
        public int threshold;
    }
}
