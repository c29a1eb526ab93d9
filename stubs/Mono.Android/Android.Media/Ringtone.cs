// Stand-in for the Android platform (Mono.Android): android.media.Ringtone; playing it is recorded
// for the launcher.
using Android.Runtime;

namespace Android.Media
{
    public partial class Ringtone : Java.Lang.Object
    {
        readonly Android.Net.Uri m_uri;

        internal Ringtone(Android.Net.Uri uri) { m_uri = uri; }

        public void Play() { DeviceFeeds.Record("sound", m_uri.ToString()); }
    }
}
