/*
 * Holds a self-tutoring setup: a list of allowed source piles that is empty by default, and a
 * destination pile that defaults to hand. It sorts in the self-tutoring setup priority group.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TutorThisCardEffect : SigilEffect
    {
        public override int GetPriorityOrder()
        {
            return PriorityGroups.Setup_SelfTutoring;
        }
        
        [UnityEngine.SerializeField]
        public List<CombatPileType> allowedSourcePiles = new List<CombatPileType>();

        [UnityEngine.SerializeField]
        public CombatPileType destinationPile = CombatPileType.InHand;
    }
}
