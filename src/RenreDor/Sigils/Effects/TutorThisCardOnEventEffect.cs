/*
 * Mirrors the self-tutoring settings: allowed source piles, a destination that defaults to hand,
 * and the self-tutoring priority group. It adds a trigger type taken from the on-board trigger
 * effect's types and reports no defined terms.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TutorThisCardOnEventEffect : SigilEffect
    {
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return new List<DefinedTerm>();
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Setup_SelfTutoring;
        }

        [UnityEngine.SerializeField]
        public List<CombatPileType> allowedSourcePiles = new List<CombatPileType>();

        [UnityEngine.SerializeField]
        public CombatPileType destinationPile = CombatPileType.InHand;
        
        [UnityEngine.SerializeField] public OnBoardTriggerEffect.TriggerType triggerType;
    }
}
