/*
 * Stores a sigil reference and a range, which defaults to two, for removing sigils near a point;
 * there is no override logic.
 */
using System;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class RemoveSigilsWithinRangeEffect : SigilEffect
    {
        public SigilDefinition.SigilReference sigilToRemove;
        public int range = 2;
    }
}
