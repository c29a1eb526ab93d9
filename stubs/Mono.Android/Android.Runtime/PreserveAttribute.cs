// Stand-in for the Android platform (Mono.Android): Android.Runtime.PreserveAttribute, which tells
// the linker to keep a member (there is no linker here).
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed partial class PreserveAttribute : Attribute
    {
        public bool Conditional { get; set; }
    }
}
