// Stand-in for the Android platform (Mono.Android): android.net.ConnectivityManager; the phone's
// network is the setting ANDROID_NETWORK: "wifi" (default), "mobile" or "none".
using System;

namespace Android.Net
{
    public enum ConnectivityType { Mobile = 0, Wifi = 1 }

    public partial class ConnectivityManager : Java.Lang.Object
    {
        ConnectivityManager() { }

        static NetworkInfo Current()
        {
            string setting = Android.OS.Build.Setting("ANDROID_NETWORK", "wifi");
            if (setting == "none") return null;
            return new NetworkInfo((ConnectivityType)Enum.Parse(typeof(ConnectivityType), setting, true));
        }

        /// <summary>The network in use, or null when there is none.</summary>
        public NetworkInfo ActiveNetworkInfo { get { return Current(); } }
        public NetworkInfo[] GetAllNetworkInfo() { var n = Current(); return n == null ? new NetworkInfo[0] : new[] { n }; }
        public Network[] GetAllNetworks() { var n = Current(); return n == null ? new Network[0] : new[] { new Network(n) }; }
        public NetworkInfo GetNetworkInfo(Network network) { return network.Info; }
    }
}
