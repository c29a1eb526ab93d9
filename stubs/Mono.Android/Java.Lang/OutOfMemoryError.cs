// Stand-in for the Android platform (Mono.Android): java.lang.OutOfMemoryError.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class OutOfMemoryError : Error
    {
        public OutOfMemoryError() { }
        public OutOfMemoryError(string message) : base(message) { }
        public OutOfMemoryError(string message, System.Exception cause) : base(message, cause) { }
        public OutOfMemoryError(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
