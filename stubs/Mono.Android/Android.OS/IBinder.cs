// Stand-in for the Android platform (Mono.Android): android.os.IBinder, the handle of a service
// object that can be called across processes.
using Android.Runtime;

namespace Android.OS
{
    public partial interface IBinder : IJavaObject
    {
    }
}
