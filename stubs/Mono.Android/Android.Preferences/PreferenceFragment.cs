// Stand-in for the Android platform (Mono.Android): android.preference.PreferenceFragment, a
// fragment that shows the preferences of a preferences resource (Resources/xml/NAME.xml: a
// PreferenceScreen of CheckBoxPreference and EditTextPreference) as a column of their views; each
// keeps its value in the app's default preferences under its android:key.
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
    public abstract partial class PreferenceFragment : Android.App.Fragment
    {
        readonly List<Preference> m_preferences = new List<Preference>();

        public void AddPreferencesFromResource(int preferencesResId)
        {
            foreach (var e in Resources.Xml(preferencesResId, "xml").Elements())
            {
                switch (e.Name.LocalName)
                {
                    case "CheckBoxPreference": m_preferences.Add(new CheckBoxPreference(Activity, e)); break;
                    case "EditTextPreference": m_preferences.Add(new EditTextPreference(Activity, e)); break;
                    default: throw new InflateException("Binary XML file: Error inflating class " + e.Name.LocalName);
                }
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var list = new LinearLayout(Activity) { Orientation = Orientation.Vertical };
            foreach (var preference in m_preferences)
                list.AddView(preference.CreateView());
            return list;
        }
    }
}
