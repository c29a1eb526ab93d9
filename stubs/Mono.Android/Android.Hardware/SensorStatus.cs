// Stand-in for the Android platform (Mono.Android): the accuracies of
// android.hardware.SensorManager.
namespace Android.Hardware
{
    public enum SensorStatus { Unreliable = 0, AccuracyLow = 1, AccuracyMedium = 2, AccuracyHigh = 3 }
}
