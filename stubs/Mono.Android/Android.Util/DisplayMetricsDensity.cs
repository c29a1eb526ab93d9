// Stand-in for the Android platform (Mono.Android): the DENSITY_* values of
// android.util.DisplayMetrics.
namespace Android.Util
{
    public enum DisplayMetricsDensity { Low = 120, Medium = 160, High = 240, Xhigh = 320, Xxhigh = 480 }
}
