// Stand-in for the Android platform (Mono.Android): android.widget.Gallery, a row of items made by
// the adapter.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class Gallery : AbsSpinner
    {
        public Gallery(Context context) : base(context) { }
        public Gallery(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected Gallery(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void OnDataChanged()
        {
            RemoveAllViews();
            if (Adapter == null || SelectedItemPosition >= Adapter.Count) SelectedItemPosition = InvalidPosition;
            if (Adapter == null) return;
            for (int i = 0; i < Adapter.Count; i++) AddView(Adapter.GetView(i, null, this));
            if (SelectedItemPosition == InvalidPosition && Adapter.Count > 0) SetSelection(0);
        }

        internal override void OnSelectionChanged() { }
        public override View SelectedView { get { return GetChildAt(SelectedItemPosition); } }

        public new partial class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
        }
    }
}
