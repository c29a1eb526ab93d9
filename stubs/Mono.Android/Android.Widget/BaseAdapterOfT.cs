// Stand-in for the Android platform (Mono.Android): Xamarin's Android.Widget.BaseAdapter<T>, a
// BaseAdapter with typed items.
using System;
using Android.Runtime;

namespace Android.Widget
{
    public abstract partial class BaseAdapter<T> : BaseAdapter
    {
        protected BaseAdapter() { }
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) { return JavaHolder.Wrap(this[position]); }
    }
}
