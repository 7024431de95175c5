// Stand-in for Sirenix.Serialization (Odin Serializer): the [OdinSerialize] marker. Written from the
// project's callers; the engine stand-in's Instantiate deep copy looks for this attribute by name.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OdinSerializeAttribute : Attribute
    {
    }
}
