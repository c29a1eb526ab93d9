// Stand-in for the Android platform (Mono.Android): android.widget.AbsListView: one row per adapter
// item, each made by the adapter's GetView and kept as a child view.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public abstract partial class AbsListView : AdapterView<IListAdapter>
    {
        protected AbsListView(Context context) : base(context) { }
        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        internal override void OnDataChanged()
        {
            RemoveAllViews();
            var adapter = Adapter;
            if (adapter == null) return;
            for (int i = 0; i < adapter.Count; i++)
                AddView(adapter.GetView(i, null, this));
        }

        /// <summary>Makes every row again from the adapter.</summary>
        public void InvalidateViews() { OnDataChanged(); }
        public void SmoothScrollToPosition(int position) { }
        public void SmoothScrollToPositionFromTop(int position, int offset) { }

        /// <summary>Clicks the row at the position (as a tap on it would).</summary>
        public override bool PerformItemClick(Android.Views.View view, int position, long id) { return base.PerformItemClick(view ?? GetChildAt(position), position, id); }
    }
}
