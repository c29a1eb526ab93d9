// Stand-in for the Android platform (Mono.Android): android.os.Environment; the external storage
// is the folder "sdcard" in the app's data folder, or the setting ANDROID_EXTERNAL_STORAGE.
namespace Android.OS
{
    public partial class Environment : Java.Lang.Object
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string path = Build.Setting("ANDROID_EXTERNAL_STORAGE", System.IO.Path.Combine(Android.Content.Context.DataFolder, "sdcard"));
                System.IO.Directory.CreateDirectory(path);
                return new Java.IO.File(path);
            }
        }
    }
}
