// Stand-in for the Android platform (Mono.Android): android.widget.BaseAdapter: keeps the data set
// observers and tells them of changes.
using System;
using System.Collections.Generic;
using Android.Database;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    public abstract partial class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> m_observers = new List<DataSetObserver>();

        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool HasStableIds { get { return false; } }
        public virtual bool IsEmpty { get { return Count == 0; } }
        public virtual int ViewTypeCount { get { return 1; } }
        public virtual int GetItemViewType(int position) { return 0; }
        public virtual bool AreAllItemsEnabled() { return true; }
        public virtual bool IsEnabled(int position) { return true; }
        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) { return GetView(position, convertView, parent); }

        public virtual void RegisterDataSetObserver(DataSetObserver observer) { m_observers.Add(observer); }
        public virtual void UnregisterDataSetObserver(DataSetObserver observer) { m_observers.Remove(observer); }
        public virtual void NotifyDataSetChanged() { foreach (var o in m_observers.ToArray()) o.OnChanged(); }
        public virtual void NotifyDataSetInvalidated() { foreach (var o in m_observers.ToArray()) o.OnInvalidated(); }
    }
}
