// Stand-in for the Android platform (Mono.Android): android.hardware.SensorManager.
namespace Android.Hardware
{
    public partial class SensorManager : Java.Lang.Object
    {
    }
}
