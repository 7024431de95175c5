/*
 * Value key made of a pack group and a character filter. Two keys are equal only when both fields
 * match.
 */
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Cards
{
    public struct CardPackSetKey
    {
        public CardPackGroup group;
        public SigilArchetype characterFilter;

        public override bool Equals(object obj)
        {
            if (obj is CardPackSetKey other)
            {
                return this.group == other.group && this.characterFilter == other.characterFilter;
            }

            
            return false;
        }
        public override int GetHashCode()
        {
            // Example: group 3 and filter 7 give 30007. Different keys give different hashes while
            // filter values stay between 0 and 9999.
            return (int)this.group * 10000 + (int)this.characterFilter;
        }
    }
}
