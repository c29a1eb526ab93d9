// Stand-in for the Android platform (Mono.Android): android.content.res.Configuration; the
// phone's language comes from the setting ANDROID_LANGUAGE (default "en").
namespace Android.Content.Res
{
    public partial class Configuration : Java.Lang.Object
    {
        public Configuration() { Locale = new Java.Util.Locale(Android.OS.Build.Setting("ANDROID_LANGUAGE", "en")); }
        public Configuration(Configuration other) { Locale = other.Locale; }

        public Java.Util.Locale Locale { get; set; }
    }
}
