// Stand-in for the Android platform (Mono.Android): java.lang.RuntimeException.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, System.Exception cause) : base(message, cause) { }
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
