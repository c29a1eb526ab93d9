// Stand-in for the Android platform (Mono.Android): android.preference.CheckBoxPreference, a
// boolean setting shown as a check box with its title; a tap stores the new state (PutBoolean).
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
    public partial class CheckBoxPreference : Preference
    {
        internal CheckBoxPreference(Context context, XElement e) : base(context, e) { }

        internal bool Checked { get { return SharedPreferences.GetBoolean(Key, DefaultValue == "true"); } }

        internal override View CreateView()
        {
            var box = new CheckBox(Context) { Text = Title, Checked = Checked };
            box.CheckedChange += (sender, e) => SharedPreferences.Edit().PutBoolean(Key, e.IsChecked).Commit();
            return box;
        }
    }
}
