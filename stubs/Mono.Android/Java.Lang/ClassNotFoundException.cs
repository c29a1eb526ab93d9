// Stand-in for the Android platform (Mono.Android): java.lang.ClassNotFoundException.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class ClassNotFoundException : Exception
    {
        public ClassNotFoundException() { }
        public ClassNotFoundException(string message) : base(message) { }
        public ClassNotFoundException(string message, System.Exception cause) : base(message, cause) { }
        public ClassNotFoundException(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
