// Stand-in for the Android platform (Mono.Android): android.net.ConnectivityManager's hidden
// getMobileDataEnabled (the phone's mobile-data switch, which apps reach through reflection); it
// is on while the phone has a network (ANDROID_NETWORK is not "none").
namespace Android.Net
{
    public partial class ConnectivityManager
    {
        bool GetMobileDataEnabled() { return Current() != null; }
    }
}
