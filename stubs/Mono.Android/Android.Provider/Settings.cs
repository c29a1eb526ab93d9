// Stand-in for the Android platform (Mono.Android): android.provider.Settings; the phone's Android
// id is the setting ANDROID_ID.
using Android.Content;

namespace Android.Provider
{
    public partial class Settings : Java.Lang.Object
    {
        public partial class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                return name == AndroidId ? Android.OS.Build.Setting("ANDROID_ID", "0000000000000000") : null;
            }
        }
    }
}
