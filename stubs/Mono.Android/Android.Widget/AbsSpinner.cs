// Stand-in for the Android platform (Mono.Android): android.widget.AbsSpinner: shows the selected
// item, made by the adapter's GetView, as its one child; when there is no valid selection and there
// are items, the first is selected.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context) : base(context) { }
        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override View SelectedView { get { return GetChildAt(0); } }

        public void SetSelection(int position, bool animate) { SetSelection(position); }

        internal override void OnSelectionChanged() { OnDataChanged(); }

        internal override void OnDataChanged()
        {
            RemoveAllViews();
            if (Adapter == null || SelectedItemPosition >= Adapter.Count) SelectedItemPosition = InvalidPosition;
            if (Adapter == null || Adapter.Count == 0) return;
            if (SelectedItemPosition == InvalidPosition) SetSelection(0);
            else AddView(Adapter.GetView(SelectedItemPosition, null, this));
        }
    }
}
