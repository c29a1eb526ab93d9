// Stand-in for the Android platform (Mono.Android): android.preference.PreferenceManager, the app's
// default preferences ("PACKAGE_preferences").
using Android.Content;

namespace Android.Preferences
{
    public partial class PreferenceManager : Java.Lang.Object
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        }
    }
}
