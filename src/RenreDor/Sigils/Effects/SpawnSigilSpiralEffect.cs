/*
 * Holds settings for spawning a sigil in a spiral: a reference to the sigil to spawn, a fast flag
 * and a placement count that defaults to 1. Its one behavior lists the spawned sigil as a defined
 * term.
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
using UnityEngine;
using Random = UnityEngine.Random;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SpawnSigilSpiralEffect : SigilEffect
    {
        public SigilDefinition.SigilReference sigilToSpawn;
        public bool fast = false;
        public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
        {
            return new List<DefinedTerm> { new DefinedTerm(sigilToSpawn) };
        }

        public int placementCount = 1;
    }
}
