// Stand-in for the Android platform (Mono.Android): Android.Runtime.GeneratedEnumAttribute, which
// marks a parameter or return value whose enum type was generated from Java int constants.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed partial class GeneratedEnumAttribute : Attribute
    {
    }
}
