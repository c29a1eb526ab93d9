using Android.Widget;
using Android.Views;

namespace GUILayer
{
    /// <summary>
    /// Wraps a RadioButton; pId is the view id, which RadioGroup reports as the checked id.
    /// </summary>
    public class PIRadioButton : PIControl
    {
        RadioButton pRadioButton
        {
            get { return this.pView as RadioButton; }
        }
        private PIRadioButton(PIForm parent, View cb)
            : base(parent, cb)
        {
        }

        public bool pChecked
        {
            get { return this.pRadioButton.Checked; }
            set { pRadioButton.Checked = value; }
        }

        public int pId
        {
            get { return pRadioButton.Id; }
        }
    }
}
