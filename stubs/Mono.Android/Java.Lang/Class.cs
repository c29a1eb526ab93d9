// Stand-in for the Android platform (Mono.Android): java.lang.Class.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public sealed partial class Class : Object
    {
        internal Class(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
