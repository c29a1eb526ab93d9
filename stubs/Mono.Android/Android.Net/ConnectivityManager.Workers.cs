// Stand-in for the Android platform (Mono.Android): android.net.ConnectivityManager's hidden
// getMobileDataEnabled (the phone's mobile-data switch, which apps reach through reflection): the
// setting ANDROID_MOBILE_DATA, "on" (default) or "off".
namespace Android.Net
{
    public partial class ConnectivityManager
    {
        bool GetMobileDataEnabled() { return Android.OS.Build.Setting("ANDROID_MOBILE_DATA", "on") != "off"; }
    }
}
