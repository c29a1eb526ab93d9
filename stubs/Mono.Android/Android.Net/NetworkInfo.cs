// Stand-in for the Android platform (Mono.Android): android.net.NetworkInfo, a connected network.
namespace Android.Net
{
    public partial class NetworkInfo : Java.Lang.Object
    {
        internal NetworkInfo(ConnectivityType type) { Type = type; }

        public ConnectivityType Type { get; private set; }
        public string TypeName { get { return Type == ConnectivityType.Wifi ? "WIFI" : "MOBILE"; } }
        public bool IsConnected { get { return true; } }
        public bool IsConnectedOrConnecting { get { return true; } }
        public bool IsAvailable { get { return true; } }
        public string ExtraInfo { get { return null; } }
    }
}
