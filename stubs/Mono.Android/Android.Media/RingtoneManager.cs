// Stand-in for the Android platform (Mono.Android): android.media.RingtoneManager.
namespace Android.Media
{
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4, All = 7 }

    public partial class RingtoneManager : Java.Lang.Object
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant());
        }
    }
}
