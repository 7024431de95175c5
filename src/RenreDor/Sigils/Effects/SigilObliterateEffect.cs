/*
 * Reports only the obliterate glossary term and has no settings.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Interface;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilObliterateEffect : SigilEffect
    {
        public override List<DefinedTerm> GetDefinedTerms(Definitions.SigilDefinition sourceSigil)
        {
            // A new single-entry list is built on each call.
            return new List<DefinedTerm>() { new DefinedTerm(DefinedTerm.Term.Obliterate) };
        }
    }
}
