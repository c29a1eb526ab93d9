/*
 * Wraps a TextView and exposes its plain text, HTML-formatted text, resource-localized text and
 * text colour as properties.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using Color=System.Drawing.Color;
using static Android.Text.Html;

namespace GUILayer
{
    public class PILabel : PIControl
    {
        private TextView pLabel => pView as TextView;
        protected PILabel(PIForm parent, View v) : base(parent, v)
        {
        }

        public string pText
        {
            get => pLabel.Text;
            set => pLabel.Text = value;
        }
        public void SetFocus()
        {
            pLabel.Focusable = true;
            pLabel.FocusableInTouchMode = true;

        }


        public string pHtmlText
        {
            get => pLabel.Text;
            // The parsed HTML is assigned as formatted text, so tags become styling. Reading
            // returns the displayed text without the markup.
            set => pLabel.TextFormatted = (Java.Lang.ICharSequence)FromHtml(value);
        }
        public string pLocalizeText
        {
            // Write-only: the value is a resource name, and the looked-up string is shown.
            set => pLabel.Text = PIResources.GetStringResource(value);
        }

        public Color pColor
        {
            get => Color.FromArgb(pLabel.CurrentTextColor);
            // Converts through the packed ARGB integer in both directions, so alpha is kept.
            set => pLabel.SetTextColor(new Android.Graphics.Color(value.ToArgb()));
        }
    }
}
