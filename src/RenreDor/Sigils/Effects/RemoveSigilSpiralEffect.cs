/*
 * Names the sigil reference to remove and a removal count, which defaults to one. Its only
 * glossary term is built from that reference.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class RemoveSigilSpiralEffect : SigilEffect
    {
        public SigilDefinition.SigilReference sigilToRemove;

        public int removalCount = 1;

        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            // The term is built straight from sigilToRemove, so that reference should be set.
            return new List<DefinedTerm>() {new DefinedTerm(sigilToRemove)};
        }
    }
}
