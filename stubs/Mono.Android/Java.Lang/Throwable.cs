// Stand-in for the Android platform (Mono.Android): java.lang.Throwable, a .NET exception.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Throwable : System.Exception, IJavaObject
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, System.Exception cause) : base(message, cause) { }
        public Throwable(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

        public IntPtr Handle { get; private set; }
        public virtual string LocalizedMessage { get { return Message; } }

        public void Dispose() { }
    }
}
