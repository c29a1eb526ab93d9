// Stand-in for the Android platform (Mono.Android): the rotations of android.view.Surface.
namespace Android.Views
{
    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
}
