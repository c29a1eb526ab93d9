// Stand-in for the Android platform (Mono.Android): android.widget.AdapterView: a view whose
// children come from an adapter; it holds a selected position, raises ItemSelected when it changes
// (as Android does, afterwards on the UI thread, once for the position it then has) and ItemClick (and tells the click listener) when an item is clicked.
using System;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;
        Observer m_observer;
        int m_notified = InvalidPosition;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public IOnItemClickListener OnItemClickListener { get; set; }

        internal abstract IAdapter RawAdapter { get; }

        /// <summary>Starts watching a new adapter and builds the rows.</summary>
        internal void AdapterChanged(IAdapter old, IAdapter adapter)
        {
            if (old != null && m_observer != null) old.UnregisterDataSetObserver(m_observer);
            if (adapter != null) adapter.RegisterDataSetObserver(m_observer = new Observer(this));
            SelectedItemPosition = m_notified = InvalidPosition;
            OnDataChanged();
        }

        /// <summary>Builds the rows again from the adapter.</summary>
        internal abstract void OnDataChanged();

        public int Count { get { var a = RawAdapter; return a == null ? 0 : a.Count; } }
        public Java.Lang.Object GetItemAtPosition(int position) { var a = RawAdapter; return a == null || position < 0 ? null : a.GetItem(position); }

        public int SelectedItemPosition { get; internal set; } = InvalidPosition;
        public Java.Lang.Object SelectedItem { get { return SelectedItemPosition >= 0 && SelectedItemPosition < Count ? GetItemAtPosition(SelectedItemPosition) : null; } }
        public virtual View SelectedView { get { return null; } }

        public virtual void SetSelection(int position)
        {
            if (position < 0 || position >= Count || position == SelectedItemPosition) return;
            SelectedItemPosition = position;
            OnSelectionChanged();
            Post(() =>
            {
                int now = SelectedItemPosition;
                if (now == m_notified || now < 0 || now >= Count) return;
                m_notified = now;
                var h = ItemSelected;
                if (h != null) h(this, new ItemSelectedEventArgs(this, SelectedView, now, RawAdapter.GetItemId(now)));
            });
        }

        internal virtual void OnSelectionChanged() { }

        /// <summary>Clicks the item: tells the listener and raises ItemClick; true when either was there.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            bool handled = false;
            if (OnItemClickListener != null) { OnItemClickListener.OnItemClick(this, view, position, id); handled = true; }
            var h = ItemClick;
            if (h != null) { h(this, new ItemClickEventArgs(this, view, position, id)); handled = true; }
            return handled;
        }

        sealed class Observer : DataSetObserver
        {
            readonly AdapterView m_view;
            public Observer(AdapterView view) { m_view = view; }
            public override void OnChanged() { m_view.OnDataChanged(); }
            public override void OnInvalidated() { m_view.OnDataChanged(); }
        }

        public partial interface IOnItemClickListener : IJavaObject { void OnItemClick(AdapterView parent, View view, int position, long id); }

        public partial class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }

        public partial class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
            public AdapterView Parent { get; private set; }
            public View View { get; private set; }
            public int Position { get; private set; }
            public long Id { get; private set; }
        }
    }
}
