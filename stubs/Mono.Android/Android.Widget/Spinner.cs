// Stand-in for the Android platform (Mono.Android): android.widget.Spinner, a selection from a
// drop-down list.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class Spinner : AbsSpinner
    {
        public Spinner(Context context) : base(context) { }
        public Spinner(Context context, SpinnerMode mode) : base(context) { }
        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Spinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs) { }
        public Spinner(Context context, IAttributeSet attrs, int defStyle, SpinnerMode mode) : base(context, attrs) { }
        protected Spinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Prompt { get; set; }
        public void SetPrompt(string prompt) { Prompt = prompt; }
    }
}
