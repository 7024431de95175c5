/*
 * Reports only the rune-infuse glossary term and carries no other settings.
 */
using System;
using System.Collections.Generic;
using RenreDor.Interface;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class OnBoardReinfuseRunesEffect : SigilEffect
    {
        public override List<DefinedTerm> GetDefinedTerms(Definitions.SigilDefinition sourceSigil)
        {
            // A new single-entry list is built on each call.
            return new List<DefinedTerm>() {new DefinedTerm(DefinedTerm.Term.RuneInfuse)};
        }
    }
}
