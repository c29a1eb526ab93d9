// Stand-in for the Android platform (Mono.Android): android.widget.EditText: an editable TextView
// with a selection.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class EditText : TextView
    {
        bool m_selectAllOnFocus;

        public EditText(Context context) : base(context) { Focusable = true; FocusableInTouchMode = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Focusable = true; FocusableInTouchMode = true; }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        public void SetSelection(int index) { SetSelection(index, index); }
        public void SetSelection(int start, int stop)
        {
            if (start < 0 || stop > Text.Length || start > Text.Length) throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + stop + ") ends beyond length " + Text.Length);
            SelectionStart = start; SelectionEnd = stop;
        }

        public void SelectAll() { SetSelection(0, Text.Length); }
        public void SetSelectAllOnFocus(bool selectAllOnFocus) { m_selectAllOnFocus = selectAllOnFocus; }

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { SelectionStart = SelectionEnd = text.Length(); }
        protected override void OnFocusChanged(bool gainFocus) { if (gainFocus && m_selectAllOnFocus) SelectAll(); }
    }
}
