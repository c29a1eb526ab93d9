using Android.Widget;
using Android.Views;
using Android.Text;
using System.Drawing;

namespace GUILayer
{
    /// <summary>
    /// Wraps a TextView; pHtmlText sets formatted text, but its getter returns the plain text.
    /// </summary>
    public class PIWebViewTextBox : PIControl
    {
        TextView pLabel
        {
            get { return this.pView as TextView; }
        }
        protected PIWebViewTextBox(PIForm parent, View v)
            : base(parent, v)
        {}

        public string pText
        {
            get { return this.pLabel.Text; }
            set { this.pLabel.Text = value; }
        }
        public void SetFocus()
        {
            pLabel.Focusable = true;
            pLabel.FocusableInTouchMode = true;
        }
        public float pSetFontSize
        {
            get { return this.pLabel.TextSize; }
            // TextView.TextSize reads in pixels while the setter takes scaled units, so the value
            // read back can differ from the value set.
            set { this.pLabel.TextSize = value; }
        }
        public string pHtmlText
        {
            get { return this.pLabel.Text; }
            set { this.pLabel.TextFormatted = Html.FromHtml(value); }
        }
        public string pLocalizeText
        {
            set { this.pLabel.Text = GUILayer.PIResources.GetStringResource(value); }
        }
        /// <summary>
        /// Converts between System.Drawing ARGB and Android colors.
        /// </summary>
        public Color pColor
        {
            get { return Color.FromArgb(this.pLabel.CurrentTextColor); }
            set { this.pLabel.SetTextColor(new Android.Graphics.Color(value.ToArgb())); }
        }
    }
}
