// Stand-in for the Android platform (Mono.Android): android.util.DisplayMetrics. The stand-in
// screen is 720 x 1280 pixels at xhdpi (320 dpi, density 2).
namespace Android.Util
{
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 720;
        public int HeightPixels { get; set; } = 1280;
        public float Density { get; set; } = 2f;
        public DisplayMetricsDensity DensityDpi { get; set; } = DisplayMetricsDensity.Xhigh;
        public float ScaledDensity { get; set; } = 2f;

        public void SetTo(DisplayMetrics o)
        {
            WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; Density = o.Density;
            DensityDpi = o.DensityDpi; ScaledDensity = o.ScaledDensity;
        }
    }
}
