// Stand-in for the Android platform (Mono.Android): android.telephony.TelephonyManager; the mobile
// operator's name is the setting ANDROID_OPERATOR.
namespace Android.Telephony
{
    public partial class TelephonyManager : Java.Lang.Object
    {
        TelephonyManager() { }
        public string NetworkOperatorName { get { return Android.OS.Build.Setting("ANDROID_OPERATOR", ""); } }
    }
}
