// Stand-in for the Android platform (Mono.Android): android.graphics.ImageFormat.
namespace Android.Graphics
{
    public enum ImageFormatType { Unknown = 0, Rgb565 = 4, Nv16 = 16, Nv21 = 17, Yuy2 = 20, Jpeg = 256, Yv12 = 842094169 }
}
