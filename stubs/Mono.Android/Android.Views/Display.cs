// Stand-in for the Android platform (Mono.Android): android.view.Display, the stand-in screen (see
// DisplayMetrics), held upright.
using Android.Util;

namespace Android.Views
{
    public partial class Display : Java.Lang.Object
    {
        readonly DisplayMetrics m_metrics = new DisplayMetrics();

        public int Width { get { return m_metrics.WidthPixels; } }
        public int Height { get { return m_metrics.HeightPixels; } }
        public SurfaceOrientation Rotation { get; set; }
        public void GetMetrics(DisplayMetrics outMetrics) { outMetrics.SetTo(m_metrics); }
    }
}
