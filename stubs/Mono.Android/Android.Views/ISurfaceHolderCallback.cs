// Stand-in for the Android platform (Mono.Android): android.view.SurfaceHolder.Callback.
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    public partial interface ISurfaceHolderCallback : IJavaObject
    {
        void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height);
        void SurfaceCreated(ISurfaceHolder holder);
        void SurfaceDestroyed(ISurfaceHolder holder);
    }
}
