/*
 * Configures spreading a sigil by an amount, either onto one chosen board sigil or at random onto
 * a reference. There are options to remove the sigil at a set size and to fire chosen sigil
 * triggers afterwards. The glossary terms always start with Spread, followed by one term for each
 * supported trigger in the list. The effect sits in the spreading priority group.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using static RenreDor.Sigils.Definitions.SigilTrigger;

namespace RenreDor.Sigils.Effects
{
    public class SigilSpreadEffect : SigilEffect
    {
        public int spreadAmount = 1;
        
        //Whether or not this has to be done on a particular selected target
        public bool isTargeted;
        
        //Whether or not to spread to the largest sigils possible
        [Space]
        public bool spreadMax;
        
        //Used only for non-targeted sigils, and they spread randomly
        public SigilDefinition.SigilReference spreadTarget;
        /// <summary>
        /// Pairs with removeSize (default 24); this class only stores both values.
        /// </summary>
        public bool removeIfCertainSize;
        
        public int removeSize = 24;

        /// <summary>
        /// Triggers to fire; only the five mapped in GetDefinedTerms contribute glossary terms.
        /// </summary>
        public List<SigilTrigger.SigilTriggerType> triggersToActivate = new List<SigilTrigger.SigilTriggerType>();
        
        public bool activateRuneEffects;

        public override SelectionTarget GetSelectionRequirement()
        {
            // A selection is needed only when isTargeted is true; otherwise null means no prompt.
            return isTargeted ? new SingleSigilOnBoardTarget() {source = _sigil, localizedPrompt = I2.Loc.ScriptLocalization.SelectionSegments_SpreadOnce.OnBoard} : null;
        }

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            // Spread is always the first term, so the list is never empty.
            List<DefinedTerm> terms = new List<DefinedTerm>() {new DefinedTerm(DefinedTerm.Term.Spread)};

            if (triggersToActivate != null)
            {
                foreach (SigilTrigger.SigilTriggerType trigger in triggersToActivate)
                {
                    // Unmapped trigger types add nothing. Duplicates are kept, so [OnSpread,
                    // OnSpread] gives [Spread, OnSpread, OnSpread].
                    switch (trigger)
                    {
                        case SigilTrigger.SigilTriggerType.OnSpread:
                            terms.Add(new DefinedTerm(DefinedTerm.Term.OnSpread));
                            break;
                        case SigilTriggerType.OnExpire:
                            terms.Add(new DefinedTerm(DefinedTerm.Term.OnExpire));
                            break;
                        case SigilTriggerType.OnTurnStart:
                            terms.Add(new DefinedTerm(DefinedTerm.Term.TurnStart));
                            break;
                        case SigilTriggerType.OnTurnEnd:
                            terms.Add(new DefinedTerm(DefinedTerm.Term.TurnEnd));
                            break;
                        case SigilTriggerType.OnBoardFilled:
                            terms.Add(new DefinedTerm(DefinedTerm.Term.BoardFillTrigger));
                            break;
                    }
                }
            }

            return terms;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.SigilUpdates_Spreading;
        }
    }
}
