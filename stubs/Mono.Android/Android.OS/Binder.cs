// Stand-in for the Android platform (Mono.Android): android.os.Binder, the base of a local
// service object.
using System;
using Android.Runtime;

namespace Android.OS
{
    public partial class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }
        protected Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
