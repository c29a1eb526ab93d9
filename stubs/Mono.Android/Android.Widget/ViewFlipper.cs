// Stand-in for the Android platform (Mono.Android): android.widget.ViewFlipper, a ViewAnimator that
// can flip by itself.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class ViewFlipper : ViewAnimator
    {
        public ViewFlipper(Context context) : base(context) { }
        public ViewFlipper(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewFlipper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
