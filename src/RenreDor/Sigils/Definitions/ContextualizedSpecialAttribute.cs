/*
 * Pairs a special attribute with the sigil that owns it and with whether the attribute was added.
 * The constructor always sets isPersist to false, so callers must set it afterwards when it
 * applies.
 */
using RenreDor.Geometry;

namespace RenreDor.Sigils.Definitions
{
    public struct ContextualizedSpecialAttribute
    {
        public SpecialAttribute specialAttribute;
        public bool wasAdded;
        public bool isPersist;
        public SigilDefinition selfSigil;
        public ContextualizedSpecialAttribute(SpecialAttribute specialAttribute, bool wasAdded, SigilDefinition selfSigil)
        {
            this.specialAttribute = specialAttribute;
            this.wasAdded = wasAdded;
            this.isPersist = false;
            this.selfSigil = selfSigil;
        }
    }
}
