// Stand-in for the Android platform (Mono.Android): android.os.BatteryManager; the battery's state
// comes from the settings ANDROID_BATTERY (level, default 100) and ANDROID_BATTERY_STATUS.
namespace Android.OS
{
    public enum BatteryStatus { Charging = 2, Discharging = 3, Full = 5 }

    public partial class BatteryManager : Java.Lang.Object
    {
        public const string ExtraLevel = "level";
        public const string ExtraStatus = "status";

        /// <summary>The sticky ACTION_BATTERY_CHANGED intent.</summary>
        internal static Android.Content.Intent BatteryIntent()
        {
            var intent = new Android.Content.Intent(Android.Content.Intent.ActionBatteryChanged);
            int level = int.Parse(Build.Setting("ANDROID_BATTERY", "100"));
            intent.PutExtra(ExtraLevel, level);
            intent.PutExtra(ExtraStatus, (int)(BatteryStatus)System.Enum.Parse(typeof(BatteryStatus), Build.Setting("ANDROID_BATTERY_STATUS", level >= 100 ? "Full" : "Discharging"), true));
            return intent;
        }
    }
}
