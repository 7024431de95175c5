/*
 * Configures a tutor effect that builds a pile-selection request and reports a card draw and
 * infusion terms. It picks the localized prompt from the source pile, the destination, the count
 * and the filter. A nested keyword filter decides which sigils qualify and also supplies the first
 * keyword for the prompt. The count is a SmartValue that is bound again to the owning sigil when
 * the source sigil changes, and the destination pile chooses between two setup priority groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TutorEffect : SigilEffect
    {
        [SerializeField]
        public CombatPileType sourcePile = CombatPileType.DrawPile;
        
        [SerializeField]
        public CombatPileType destinationPile = CombatPileType.InHand;

        [SerializeField] public SmartValue numberOfSigilsToSelect = new SmartValue(1);

        [SerializeField] public bool canSelectFewer_NOT_IMPLEMENTED = false;

        [SerializeField] public bool selectRandomly = false;
        
        [SerializeField] public bool drawCardsIfCantTutor = false;

        [SerializeField] public int cardDrawCount = 1;
        
        [SerializeField] public bool infuseWithThisShape = false;
        
        [SerializeField] public List<SpecialAttribute> attributesToAdd = new ();
        
        [SerializeField] public TutorEffect.SigilFilter filter = new TutorEffect.SigilFilter();

        public override SelectionTarget GetSelectionRequirement()
        {
            // All settings are copied first, along with a default placeholder prompt. The switch
            // below replaces the prompt only for the combinations it covers.
            var toReturn = new SigilFromSetSelection()
            {
                sourcePile = sourcePile,
                numberOfSigils = numberOfSigilsToSelect,
                canSelectFewer = canSelectFewer_NOT_IMPLEMENTED,
                sigilFilter = filter,
                selectRandomly = selectRandomly,
                localizedPrompt = "NO LOC!",
                source = _sigil
            };

            // This is null when the filter has no keywords. Otherwise it is the first must-have
            // keyword, or the first excluded one when there are no must-haves.
            var firstFilterKeyword = filter.GetFirstFilterAttribute();
            switch (sourcePile)
            {
                case CombatPileType.DiscardPile:
                    // With no filter keywords, a count of 1 uses the single discard prompt. Any
                    // other count, for example 2, is formatted into the plural prompt.
                    if (!firstFilterKeyword.HasValue)
                    {
                        if (numberOfSigilsToSelect == 1)
                        {
                            toReturn.localizedPrompt = ScriptLocalization.SelectionSegments_TutorSingle.StandardDiscard;
                        }
                        else
                        {
                            toReturn.localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_TutorMany.StandardDiscard, numberOfSigilsToSelect);
                        }
                    }
                    else if (!filter.IsRestrictive())
                    {
                        // This branch is reached when the filter has keywords but excludes none,
                        // so the first keyword is a must-have and is formatted into the prompt. A
                        // filter with exclusions keeps the placeholder.
                        if (numberOfSigilsToSelect == 1)
                        {
                            toReturn.localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_TutorSingle.FilterDiscard, firstFilterKeyword.Value.AttributeFormatter());
                        }
                        else
                        {
                            toReturn.localizedPrompt= string.Format(ScriptLocalization.SelectionSegments_TutorSingle.FilterDiscard, numberOfSigilsToSelect, firstFilterKeyword.Value.AttributeFormatter());
                        }
                    }
                     break;
                case CombatPileType.TrashPile:
                    if (!firstFilterKeyword.HasValue)
                    {
                        if (numberOfSigilsToSelect == 1)
                        {
                            // A single pick from the trash uses the standard prompt when it goes
                            // to hand and the top-of-draw prompt when it goes to the draw pile.
                            // Other destinations keep the placeholder.
                            if (destinationPile == CombatPileType.InHand)
                            {
                                toReturn.localizedPrompt = ScriptLocalization.SelectionSegments_TutorSingle.StandardExhile;  
                            }
                            else if (destinationPile == CombatPileType.DrawPile)
                            {
                                toReturn.localizedPrompt = ScriptLocalization.SelectionSegments_TutorSingle.ExhileTopOfDraw;  
                            }
                        }
                        else
                        {
                            toReturn.localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_TutorMany.StandardExhile, numberOfSigilsToSelect);
                        }
                    } else if (!filter.IsRestrictive())
                    {
                        // As with the discard pile, only a filter with no exclusions gets a
                        // keyword prompt.
                        if (numberOfSigilsToSelect == 1)
                        {
                            toReturn.localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_TutorSingle.FilterExhile, firstFilterKeyword.Value.AttributeFormatter());
                        }
                        else
                        {
                            toReturn.localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_TutorSingle.FilterExhile, numberOfSigilsToSelect, firstFilterKeyword.Value.AttributeFormatter());
                        }
                    }
                    break;
                case CombatPileType.DrawPile:
                    if (!firstFilterKeyword.HasValue)
                    {
                        // The draw pile gets a prompt only for an unfiltered single pick sent to
                        // hand. Filtered picks, multiple picks and picks sent elsewhere keep the
                        // placeholder, as do piles the switch does not list.
                        if (this.numberOfSigilsToSelect == 1 && destinationPile == CombatPileType.InHand)
                        {
                            toReturn.localizedPrompt = ScriptLocalization.SelectionSegments_TutorSingle.StandardDraw;
                        }
                    }
                    break;
            }
            
            return toReturn;
        }

        [Serializable]
        public class SigilFilter
        {
            /// <summary>
            /// Keyword types are matched against a sigil's attributes: every must-have keyword must
            /// be present, and none of the excluded ones may appear.
            /// </summary>
            public List<SpecialAttribute.attributeType> mustHaveKeywords = new List<SpecialAttribute.attributeType>();
            public List<SpecialAttribute.attributeType> cantHaveKeywords = new List<SpecialAttribute.attributeType>();

            /// <summary>
            /// Exclusions are checked first, against the default attribute list and then the
            /// additional one, and after that each must-have is checked through HasAttribute with
            /// the All filter. For example, with must-have X and excluded Y, a sigil with default X
            /// and additional Y fails in the second loop. Empty lists accept every sigil.
            /// </summary>
            public bool Evaluate(SigilDefinition sigilDefinition)
            {
                foreach (var keyword in sigilDefinition._defaultSpecialAttributes)
                {
                    if (cantHaveKeywords.Contains(keyword.type))
                    {
                        return false;
                    }
                }

                foreach (var keyword in sigilDefinition.additionalSpecialAttributes)
                {
                    if (cantHaveKeywords.Contains(keyword.type))
                    {
                        return false;
                    }
                }

                foreach (var keyword in mustHaveKeywords)
                {
                    if (!sigilDefinition.HasAttribute(keyword, SpecialAttributeFilter.All))
                    {
                        return false;
                    }
                }
                return true;
            }

            public bool IsEmpty()
            {
                return mustHaveKeywords.Count == 0 && cantHaveKeywords.Count == 0;
            }

            /// <summary>
            /// Must-have keywords take precedence. When both lists are empty the result is null,
            /// which the prompt code treats as an unfiltered selection.
            /// </summary>
            public SpecialAttribute.attributeType? GetFirstFilterAttribute()
            {
                if (mustHaveKeywords.Count > 0)
                {
                    return mustHaveKeywords[0];
                }
                else if (cantHaveKeywords.Count > 0)
                {
                    return cantHaveKeywords[0];
                }
                return null;
            }

            /// <summary>
            /// Returns true as soon as any keyword is excluded, even when must-haves are also set.
            /// </summary>
            public bool IsRestrictive()
            {
                return cantHaveKeywords.Count != 0;
            }
        }

        public override void SourceSigilUpdated()
        {
            numberOfSigilsToSelect.SetSelfSigil(Sigil);
        }

        /// <summary>
        /// Always reports one draw of cardDrawCount cards, whatever value drawCardsIfCantTutor
        /// holds.
        /// </summary>
        public override List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = null)
        {
            return new List<CombatParameter>()
            {
                new DrawInstance()
                {
                    cardAmount = cardDrawCount
                }
            };
        }

        /// <summary>
        /// Lists Infuse followed by each added attribute's term, but only when attributes exist.
        /// Shape Infuse is added after them when infusing with this shape.
        /// </summary>
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sigil)
        {
            List<DefinedTerm> terms = new List<DefinedTerm>();
            if (attributesToAdd != null && attributesToAdd.Count > 0)
            {
                terms.Add(new DefinedTerm(DefinedTerm.Term.Infuse));
                foreach (var att in attributesToAdd)
                {
                    terms.Add(att.GetDefinedTerm());
                }
            }
            if (infuseWithThisShape)
            {
                terms.Add(new DefinedTerm(DefinedTerm.Term.ShapeInfuse));
            }
            return terms;
        }

        /// <summary>
        /// Tutoring to hand and tutoring to any other pile sort in separate setup groups.
        /// </summary>
        public override int GetPriorityOrder()
        {
            if (destinationPile == CombatPileType.InHand)
            {
                return PriorityGroups.Setup_TutoringToHand;
            }
            return PriorityGroups.Setup_TutoringNotHand;
        }
    }
}
