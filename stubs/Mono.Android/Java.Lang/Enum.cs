// Stand-in for the Android platform (Mono.Android): java.lang.Enum, the base of bound Java enums.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public abstract partial class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
