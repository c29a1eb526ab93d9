// Stand-in for the Android platform (Mono.Android): java.lang.Error.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Error : Throwable
    {
        public Error() { }
        public Error(string message) : base(message) { }
        public Error(string message, System.Exception cause) : base(message, cause) { }
        public Error(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
