// Stand-in for the Android platform (Mono.Android): android.widget.RadioButton: a click checks it
// (never unchecks); its RadioGroup unchecks the others.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
        public RadioButton(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected RadioButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override void Toggle() { if (!Checked) base.Toggle(); }

        internal override void OnCheckedChanged()
        {
            var group = Parent as RadioGroup;
            if (group != null) group.ChildCheckedChanged(this);
        }
    }
}
