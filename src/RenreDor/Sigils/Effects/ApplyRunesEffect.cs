/*
 * Holds how many times runes are applied and whether a target is needed. Only a targeted effect
 * asks the player for one board sigil, using this effect's own sigil as the source.
 */
using System;
using UnityEngine;
using Sirenix.OdinInspector;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ApplyRunesEffect : SigilEffect
    {
        public int timesToApply = 1;
        public bool isTargeted;

        public override SelectionTarget GetSelectionRequirement()
        {
            if (!isTargeted)
            {
                return null;
            }
            return new SingleSigilOnBoardTarget { source = _sigil };
        }

    }
}
