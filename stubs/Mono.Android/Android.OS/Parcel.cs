// Stand-in for the Android platform (Mono.Android): android.os.Parcel, the data of a Binder call.
using System;
using Android.Runtime;

namespace Android.OS
{
    public sealed partial class Parcel : Java.Lang.Object
    {
        internal Parcel(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
