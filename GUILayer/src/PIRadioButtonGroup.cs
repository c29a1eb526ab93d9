using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public class PIRadioButtonGroup : PIControl
    {
        RadioGroup pRadioGroup
        {
            get { return this.pView as RadioGroup; }
        }

        private PIRadioButtonGroup(PIForm parent, View cb)
            : base(parent, cb)
        {   }

        /// <summary>
        /// Returns -1 when no button in the group is checked, as RadioGroup does.
        /// </summary>
        public int pRadioCheckedId
        {
            get { return pRadioGroup.CheckedRadioButtonId; }
        }
    }
}
