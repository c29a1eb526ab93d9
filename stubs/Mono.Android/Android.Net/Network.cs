// Stand-in for the Android platform (Mono.Android): android.net.Network, a handle of a network.
namespace Android.Net
{
    public partial class Network : Java.Lang.Object
    {
        internal Network(NetworkInfo info) { Info = info; }
        internal NetworkInfo Info { get; private set; }
    }
}
