// Stand-in for the Android platform (Mono.Android): android.widget.Button; the theme gives it a
// grey background.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class Button : TextView
    {
        public Button(Context context) : base(context) { Background = new ColorDrawable(Color.LightGray); }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Background = new ColorDrawable(Color.LightGray); }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
