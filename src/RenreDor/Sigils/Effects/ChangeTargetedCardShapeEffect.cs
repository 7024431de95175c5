/*
 * Infuses a shape, where the source and the destination are each this card, the board or the hand.
 * Only some pairings yield a selection request. The two getters expose the configured pair.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    [System.Serializable]
    public class ChangeTargetedCardShapeEffect : SigilEffect
    {
        public enum ChangeTarget
        {
            Self,
            Board,
            Hand,
        }
        [SerializeField] private ChangeTarget shapeSource;
        [SerializeField] private ChangeTarget shapeDestination = ChangeTarget.Hand;

        public ChangeTarget GetShapeSource() => shapeSource;
        public ChangeTarget GetShapeDestination() => shapeDestination;

        /// <summary>
        /// Self-to-Hand picks a card in hand with the shape-on-board prompt. Board-to-Hand picks a
        /// sigil on the board with no prompt set. Hand-to-Hand picks a card in hand with a prompt
        /// naming this card.
        /// </summary>
        public override SelectionTarget GetSelectionRequirement()
        {
            if (shapeSource == ChangeTarget.Self && shapeDestination == ChangeTarget.Hand)
            {
                return new SingleCardInHandTarget
                {
                    source              = _sigil,
                    localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_InfuseCard.ShapeOnBoard,
                };
            }
            if (shapeSource == ChangeTarget.Board && shapeDestination == ChangeTarget.Hand)
            {
                return new SingleSigilOnBoardTarget
                {
                    source              = _sigil,
                };
            }
            if (shapeSource == ChangeTarget.Hand && shapeDestination == ChangeTarget.Hand)
            {
                //Select a card in hand to be the new shape for this, will add the attributes
                
                return new SingleCardInHandTarget(){source = _sigil, 
                    localizedPrompt =
                        string.Format(
                            I2.Loc.ScriptLocalization.SelectionSegments_InfuseCard.Shape
                            , RichTextHelpers.CardNameFormatter(_sigil)
                        )
                };
            }
            // Every other pairing, including any destination other than Hand, logs an error and
            // returns null.
            UnityEngine.Debug.LogError("Invalid or unhandled shape source/destination combination!");
            return null;
        }

        /// <summary>
        /// Returns a single ShapeInfuse term whatever the configuration.
        /// </summary>
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return new List<DefinedTerm>{new DefinedTerm(DefinedTerm.Term.ShapeInfuse)};
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Buffing_InfusingShape;
        }


    }
}
