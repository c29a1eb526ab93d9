// Stand-in for the Android platform (Mono.Android): android.media.RingtoneManager.getRingtone.
using Android.Content;

namespace Android.Media
{
    public partial class RingtoneManager
    {
        public static Ringtone GetRingtone(Context context, Android.Net.Uri ringtoneUri) { return new Ringtone(ringtoneUri); }
    }
}
