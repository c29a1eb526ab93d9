// Stand-in for the Android platform (Mono.Android): android.widget.ImageButton; the theme gives it
// a grey background.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { Background = new ColorDrawable(Color.LightGray); }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Background = new ColorDrawable(Color.LightGray); }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
