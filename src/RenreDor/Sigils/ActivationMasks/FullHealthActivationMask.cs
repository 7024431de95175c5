/*
 * A concrete mask subtype with no state, which only adds a distinct type.
 */
using RenreDor.Combat;

namespace RenreDor.Sigils.ActivationMasks {
    public class FullHealthActivationMask : EffectActivationMask {
        public FullHealthActivationMask() : base() { }
    }
}
