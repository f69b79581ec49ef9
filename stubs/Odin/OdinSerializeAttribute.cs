// Stand-in for Odin Serializer: the OdinSerialize attribute, so the Sirenix.Serialization namespace exists.
using System;

namespace Sirenix.Serialization
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OdinSerializeAttribute : Attribute { }
}
