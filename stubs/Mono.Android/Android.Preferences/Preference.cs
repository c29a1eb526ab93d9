// Stand-in for the Android platform (Mono.Android): android.preference.Preference, one setting of a
// preference screen (android:key, title, summary, defaultValue), kept in the app's default
// preferences (PreferenceManager.GetDefaultSharedPreferences).
using System.Xml.Linq;
using Android.Content;
using Android.Views;

namespace Android.Preferences
{
    public abstract partial class Preference : Java.Lang.Object
    {
        static readonly XNamespace s_android = "http://schemas.android.com/apk/res/android";

        internal Preference(Context context, XElement e)
        {
            Context = context;
            Key = (string)e.Attribute(s_android + "key");
            Title = context.Resources.Text((string)e.Attribute(s_android + "title"));
            Summary = context.Resources.Text((string)e.Attribute(s_android + "summary"));
            DefaultValue = (string)e.Attribute(s_android + "defaultValue");
        }

        internal Context Context { get; private set; }
        internal string Key { get; private set; }
        internal string Title { get; private set; }
        internal string Summary { get; private set; }
        internal string DefaultValue { get; private set; }

        internal ISharedPreferences SharedPreferences { get { return PreferenceManager.GetDefaultSharedPreferences(Context); } }

        /// <summary>The preference's row on the screen.</summary>
        internal abstract View CreateView();
    }
}
