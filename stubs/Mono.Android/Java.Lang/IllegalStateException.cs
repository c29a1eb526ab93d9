// Stand-in for the Android platform (Mono.Android): java.lang.IllegalStateException.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class IllegalStateException : RuntimeException
    {
        public IllegalStateException() { }
        public IllegalStateException(string message) : base(message) { }
        public IllegalStateException(string message, System.Exception cause) : base(message, cause) { }
        public IllegalStateException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
