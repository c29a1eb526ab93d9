// Stand-in for the Android platform (Mono.Android): android.widget.ProgressBar: a progress between
// 0 and Max.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ProgressBar : View
    {
        int m_progress;

        public ProgressBar(Context context) : base(context) { }
        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Max { get; set; } = 100;
        public int Progress { get { return m_progress; } set { m_progress = Math.Max(0, Math.Min(Max, value)); } }
        public void IncrementProgressBy(int diff) { Progress += diff; }
    }
}
