/*
 * A plain set of sigil numbers (mana cost, attack power, attack amount and a damage modifier) with
 * component-wise addition and subtraction.
 */
using System;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Effects;

namespace RenreDor.Sigils.Definitions
{
    [Serializable]
    public struct SigilStats
    {
        public int manaCost;
        public int attackPower;
        public int attackAmount;
        public float damageModifier;

        public static SigilStats operator +(SigilStats a, SigilStats b)
        {
            // Only the three int fields are combined, e.g. manaCost 3 + 2 gives 5. damageModifier
            // keeps its default of 0 in the result of both operators.
            SigilStats result = default(SigilStats);
            result.manaCost = a.manaCost + b.manaCost;
            result.attackAmount = a.attackAmount + b.attackAmount;
            result.attackPower = a.attackPower + b.attackPower;
            return result;
        }

        public static SigilStats operator -(SigilStats a, SigilStats b)
        {
            SigilStats result = default(SigilStats);
            result.manaCost = a.manaCost - b.manaCost;
            result.attackAmount = a.attackAmount - b.attackAmount;
            result.attackPower = a.attackPower - b.attackPower;
            return result;
        }
    }
}
