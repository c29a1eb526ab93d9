// Stand-in for the Android platform (Mono.Android): android.os.IInterface, an interface of a
// service that a Binder carries.
using Android.Runtime;

namespace Android.OS
{
    public partial interface IInterface : IJavaObject
    {
        IBinder AsBinder();
    }
}
