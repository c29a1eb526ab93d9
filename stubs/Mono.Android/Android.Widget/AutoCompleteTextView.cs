// Stand-in for the Android platform (Mono.Android): android.widget.AutoCompleteTextView: an
// EditText whose text, once it has Threshold characters, filters the adapter; the drop-down shows
// the matches. PerformCompletion takes the item at ListSelection.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class AutoCompleteTextView : EditText
    {
        bool m_blockCompletion;

        public AutoCompleteTextView(Context context) : base(context) { }
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AutoCompleteTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter { get; set; }
        public int Threshold { get; set; } = 2;
        public int ListSelection { get; set; } = AdapterView.InvalidPosition;
        public bool IsPopupShowing { get; private set; }

        public void ShowDropDown() { IsPopupShowing = true; }
        public void DismissDropDown() { IsPopupShowing = false; }

        protected override void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter)
        {
            base.OnTextChanged(text, start, lengthBefore, lengthAfter);
            var filterable = Adapter as IFilterable;
            if (m_blockCompletion || filterable == null) return;
            if (text.Length() >= Threshold)
            {
                filterable.Filter.InvokeFilter(text);
                IsPopupShowing = Adapter.Count > 0;
            }
            else
                DismissDropDown();
        }

        /// <summary>Puts the text of the item at ListSelection into the field and raises ItemClick.</summary>
        public void PerformCompletion()
        {
            if (Adapter == null || ListSelection < 0 || ListSelection >= Adapter.Count) return;
            int position = ListSelection;
            var item = Adapter.GetItem(position);
            m_blockCompletion = true;
            try { Text = item == null ? "" : item.ToString(); }
            finally { m_blockCompletion = false; }
            DismissDropDown();
            var h = ItemClick;
            if (h != null) h(this, new AdapterView.ItemClickEventArgs(null, null, position, Adapter.GetItemId(position)));
        }
    }
}
