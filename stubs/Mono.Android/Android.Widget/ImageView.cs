// Stand-in for the Android platform (Mono.Android): android.widget.ImageView: holds the image it
// shows (a resource id, a bitmap or a drawable) and its alpha.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ImageView : View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int ImageResourceId { get; private set; }
        public Drawable Drawable { get; private set; }
        public int ImageAlpha { get; private set; } = 255;

        public virtual void SetImageResource(int resId) { ImageResourceId = resId; Drawable = null; }
        public virtual void SetImageBitmap(Bitmap bm) { ImageResourceId = 0; Drawable = bm == null ? null : new BitmapDrawable(bm); }
        public void SetAlpha(int alpha) { ImageAlpha = alpha; }
    }
}
