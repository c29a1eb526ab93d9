using Android.Widget;
using Android.Views;

namespace GUILayer
{
    /// <summary>
    /// Wraps a CheckBox view; the constructor is private, so instances come from outside this
    /// class.
    /// </summary>
    public class PICustomCheckBox : PIControl
    {
        CheckBox pCheckBox
        {
            get { return this.pView as CheckBox; }
        }
        private PICustomCheckBox(PIForm parent, View cb)
            : base(parent, cb)
        {
        }

        public bool pChecked
        {
            get { return this.pCheckBox.Checked; }
            set { pCheckBox.Checked = value; }
        }

        /// <summary>
        /// Takes a resource key, not display text; the localized string is looked up and shown.
        /// </summary>
        public string pLocalizedText
        {
            set { this.pCheckBox.Text = GUILayer.PIResources.GetStringResource(value); }
        }

        public string pText
        {
            set { this.pCheckBox.Text = value; }
        }
    }
}
