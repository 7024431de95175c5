/*
 * Defines a transform effect that names a target sigil. It reports the Transform term plus that
 * sigil as defined terms, and it sorts in the transforming setup priority group.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class TransformEffect : SigilEffect
    {
        public SigilDefinition.SigilReference toTransformSigil;
        
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            var terms = new List<DefinedTerm>()
            {
                new DefinedTerm(DefinedTerm.Term.Transform),
                new DefinedTerm(toTransformSigil)
            };
            // When the target's internal name is vidi, the vici sigil is also listed, so both
            // appear among the terms.
            if (toTransformSigil.internalName == "vidi")
            {
                terms.Add(new DefinedTerm(new SigilDefinition.SigilReference("vici")));
            }
            return terms;
        }

        public override int GetPriorityOrder()
        {
            return PriorityGroups.Setup_Transforming;
        }
    }
}
