// Stand-in for the Android platform (Mono.Android): android.provider.MediaStore; the camera
// intent and the pictures it stores.
using Android.Content;

namespace Android.Provider
{
    public sealed partial class MediaStore : Java.Lang.Object
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public sealed partial class Images : Java.Lang.Object
        {
            public sealed partial class Media : Java.Lang.Object
            {
                public static Android.Graphics.Bitmap GetBitmap(ContentResolver cr, Android.Net.Uri url) { return Android.Graphics.BitmapFactory.DecodeFile(url.Path); }
            }
        }
    }
}
