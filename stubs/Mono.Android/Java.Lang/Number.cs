// Stand-in for the Android platform (Mono.Android): java.lang.Number.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public abstract partial class Number : Object
    {
        protected Number() { }
        protected Number(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }

        public abstract int IntValue();
    }
}
