// Stand-in for the Android platform (Mono.Android): android.os.Vibrator; each vibration is
// recorded for the launcher.
namespace Android.OS
{
    public partial class Vibrator : Java.Lang.Object
    {
        Vibrator() { }
        public void Vibrate(long milliseconds) { Android.Runtime.DeviceFeeds.Record("vibrate", milliseconds + " ms"); }
    }
}
