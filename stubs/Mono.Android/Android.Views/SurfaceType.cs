// Stand-in for the Android platform (Mono.Android): the surface types of
// android.view.SurfaceHolder.
namespace Android.Views
{
    public enum SurfaceType { Normal = 0, Hardware = 1, Gpu = 2, PushBuffers = 3 }
}
