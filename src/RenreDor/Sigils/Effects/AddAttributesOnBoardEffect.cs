/*
 * Sets up a board-wide attribute effect. Several flags narrow which sigils it concerns. It
 * requests no player selection, lists the defined term for attributeToAdd's type and uses the
 * board-infusing buffing priority.
 */
using System;
using RenreDor.Interface;
using RenreDor.Combat;
using UnityEngine;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using I2.Loc;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class AddAttributesOnBoardEffect : SigilEffect
    {
        public SpecialAttribute attributeToAdd;
        public bool mustHaveThisAttributeAlready = false;
        public bool affectsHostile = false;
        public bool mustHaveTurnStartEffect = false;
        public bool affectsSelf = false;

        public override SelectionTarget GetSelectionRequirement()
        {
            return null;
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            List<DefinedTerm> termsList = new List<DefinedTerm>();
            // A fresh SpecialAttribute with only the type copied is used, so the term depends on
            // the type alone. A null term adds nothing.
            var attributeTerm = new SpecialAttribute{ type = attributeToAdd.type}.GetDefinedTerm();
            if (attributeTerm != null)
            {
                termsList.Add(attributeTerm);
            }
            return termsList;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Buffing_InfusingBoard;
        }
    }
}
