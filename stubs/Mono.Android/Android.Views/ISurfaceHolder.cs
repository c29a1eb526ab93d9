// Stand-in for the Android platform (Mono.Android): android.view.SurfaceHolder.
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    public partial interface ISurfaceHolder : IJavaObject
    {
        Rect SurfaceFrame { get; }
        void AddCallback(ISurfaceHolderCallback callback);
        void SetType(SurfaceType type);
    }
}
