// Stand-in for the Android platform (Mono.Android): the manifest's screen orientations.
namespace Android.Content.PM
{
    public enum ScreenOrientation { Unspecified = -1, Portrait = 1 }
}
