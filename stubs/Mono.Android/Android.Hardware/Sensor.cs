// Stand-in for the Android platform (Mono.Android): android.hardware.Sensor.
namespace Android.Hardware
{
    public sealed partial class Sensor : Java.Lang.Object
    {
    }
}
