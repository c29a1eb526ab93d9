// Stand-in for the Android platform (Mono.Android): android.preference.EditTextPreference, a text
// setting shown as its title (and summary); a tap opens a dialog with the text in an EditText
// (android:id/edit), whose OK stores it as a string (PutString).
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Preferences
{
    public partial class EditTextPreference : Preference
    {
        internal EditTextPreference(Context context, XElement e) : base(context, e) { }

        internal string Text { get { return SharedPreferences.GetString(Key, DefaultValue); } }

        internal override View CreateView()
        {
            var row = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            var title = new TextView(Context) { Text = Title };
            title.Click += (sender, e) =>
            {
                var edit = new EditText(Context) { Id = Android.Resource.Id.Edit, Text = Text };
                new AlertDialog.Builder(Context).SetTitle(Title).SetView(edit)
                    .SetPositiveButton("OK", (s, args) => SharedPreferences.Edit().PutString(Key, edit.Text).Commit())
                    .SetNegativeButton("Cancel", null)
                    .Show();
            };
            row.AddView(title);
            if (Summary != null) row.AddView(new TextView(Context) { Text = Summary });
            return row;
        }
    }
}
