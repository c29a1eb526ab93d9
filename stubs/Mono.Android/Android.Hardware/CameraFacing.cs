// Stand-in for the Android platform (Mono.Android): the facings of
// android.hardware.Camera.CameraInfo.
namespace Android.Hardware
{
    public enum CameraFacing { Back = 0, Front = 1 }
}
