/*
 * Removes the most recently placed sigil, optionally including hostile ones, and is placed in the
 * urgent priority group.
 */
using System;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Combat.Selection.Targets;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilMostRecentRemoveEffect : SigilEffect
    {
        public bool canRemoveHostileSigils;
        
        public override int GetPriorityOrder()
        {
            return PriorityGroups.Urgent;
        }
    }
}
