// Stand-in for the Android platform (Mono.Android): android.widget.RadioGroup: holds at most one
// checked RadioButton and raises CheckedChange with its id.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RadioGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>The id of the checked button, -1 when none is.</summary>
        public int CheckedRadioButtonId { get; private set; } = -1;

        public void Check(int id)
        {
            var button = FindViewById(id) as RadioButton;
            if (button != null) button.Checked = true;
        }

        public void ClearCheck()
        {
            var button = CheckedRadioButtonId == -1 ? null : FindViewById(CheckedRadioButtonId) as RadioButton;
            if (button != null) button.Checked = false;
        }

        bool m_unchecking;

        internal void ChildCheckedChanged(RadioButton button)
        {
            if (m_unchecking) return;
            if (button.Checked)
            {
                m_unchecking = true;
                for (int i = 0; i < ChildCount; i++)
                {
                    var other = GetChildAt(i) as RadioButton;
                    if (other != null && other != button) other.Checked = false;
                }
                m_unchecking = false;
                SetCheckedId(button.Id);
            }
            else if (button.Id == CheckedRadioButtonId)
                SetCheckedId(-1);
        }

        void SetCheckedId(int id)
        {
            if (id == CheckedRadioButtonId) return;
            CheckedRadioButtonId = id;
            var h = CheckedChange;
            if (h != null) h(this, new CheckedChangeEventArgs(this, id));
        }

        public partial class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(RadioGroup group, int checkedId) { Group = group; CheckedId = checkedId; }
            public RadioGroup Group { get; private set; }
            public int CheckedId { get; private set; }
        }
    }
}
