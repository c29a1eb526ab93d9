using Android.Widget;
using Java.Lang;
using static Android.Widget.CompoundButton;

namespace GUILayer
{
    /// <summary>
    /// Wraps a ToggleButton; text can be set directly or through a resource key.
    /// </summary>
    public class PIToogleButton : PIControl
    {
        ToggleButton pButton
        {
            get { return this.pView as ToggleButton; }
        }

        private PIToogleButton(PIForm parent, Android.Views.View btn)
            : base(parent, btn)
        {
        }

        #region Interface

        public string pText
        {
            get { return pButton.Text; }
            set { pButton.Text = value; }
        }

        public string pLocalizeText
        {
            set { pButton.Text = PIResources.GetStringResource(value); }
        }

        public string pTabButtonTag
        {
            // Throws if the button has no tag.
            get { return pButton.Tag.ToString(); }
        }

        public bool pChecked
        {
            get { return pButton.Checked; }
            set { pButton.Checked = value; }
        }
        #endregion
    }
}
