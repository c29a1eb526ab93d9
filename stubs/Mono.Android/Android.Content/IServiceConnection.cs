// Stand-in for the Android platform (Mono.Android): android.content.ServiceConnection, told when a
// bound service connects and disconnects.
using Android.Runtime;

namespace Android.Content
{
    public partial interface IServiceConnection : IJavaObject
    {
    }
}
