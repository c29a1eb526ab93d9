// Stand-in for the Android platform (Mono.Android): android.content.ContentResolver, the handle
// the settings are read through.
namespace Android.Content
{
    public partial class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
    }
}
