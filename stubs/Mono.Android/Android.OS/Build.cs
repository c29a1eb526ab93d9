// Stand-in for the Android platform (Mono.Android): android.os.Build, the phone's make and
// system version, read from the settings ANDROID_MANUFACTURER, ANDROID_MODEL and ANDROID_RELEASE.
namespace Android.OS
{
    public static partial class Build
    {
        internal static string Setting(string name, string defaultValue)
        {
            string value = System.Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static string Manufacturer { get { return Setting("ANDROID_MANUFACTURER", "unknown"); } }
        public static string Model { get { return Setting("ANDROID_MODEL", "generic"); } }

        public static partial class VERSION
        {
            public static string Release { get { return Setting("ANDROID_RELEASE", "8.1.0"); } }
        }
    }
}
