/*
 * Declares a serializable effect with no overrides and a single private field holding a set of
 * sigil definitions.
 */
using System;
using RenreDor.Interface;
using RenreDor.Geometry;
using Sirenix.OdinInspector;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class ExtendAdjacentEffect : SigilEffect
    {
        HashSet<SigilDefinition> extendedSigils;

    }
}
