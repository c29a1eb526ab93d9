// Stand-in for the Android platform (Mono.Android): android.view.SurfaceView. Its surface exists
// from the start (the stand-in screen's size): a callback added to the holder is told, on the UI
// thread, that the surface was created and sized.
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public partial class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context) { Holder = new SurfaceHolder(this); }
        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs) { Holder = new SurfaceHolder(this); }

        public ISurfaceHolder Holder { get; private set; }

        sealed class SurfaceHolder : Java.Lang.Object, ISurfaceHolder
        {
            readonly SurfaceView m_view;

            public SurfaceHolder(SurfaceView view) { m_view = view; }

            public Rect SurfaceFrame { get { var d = new Display(); return new Rect(0, 0, d.Width, d.Height); } }
            public SurfaceType Type { get; private set; }

            public void AddCallback(ISurfaceHolderCallback callback)
            {
                var frame = SurfaceFrame;
                m_view.Post(() =>
                {
                    callback.SurfaceCreated(this);
                    callback.SurfaceChanged(this, Format.Rgb565, frame.Width(), frame.Height());
                });
            }

            public void SetType(SurfaceType type) { Type = type; }
        }
    }
}
