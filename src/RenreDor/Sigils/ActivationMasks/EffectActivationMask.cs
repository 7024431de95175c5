/*
 * Abstract base for activation masks; it has no members, and subclasses are marker types.
 */
namespace RenreDor.Sigils.ActivationMasks {
    public abstract class EffectActivationMask {
        protected EffectActivationMask() { }
    }
}
