/*
 * Marks a sigil exhaust and has no settings or overrides.
 */
using System;
using RenreDor.Combat.Selection.Targets;

namespace RenreDor.Sigils.Effects
{
    [Serializable]
    public class SigilExhaustEffect : SigilEffect
    {
        
    }
}
