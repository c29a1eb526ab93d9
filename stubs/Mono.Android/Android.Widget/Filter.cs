// Stand-in for the Android platform (Mono.Android): android.widget.Filter. Filtering runs at once
// on the caller's thread: PerformFiltering, then PublishResults.
using System;
using Android.Runtime;

namespace Android.Widget
{
    public abstract partial class Filter : Java.Lang.Object
    {
        protected Filter() { }
        protected Filter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);
        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        public void InvokeFilter(Java.Lang.ICharSequence constraint) { PublishResults(constraint, PerformFiltering(constraint)); }

        public partial class FilterResults : Java.Lang.Object
        {
            public int Count { get; set; }
            public Java.Lang.Object Values { get; set; }
        }
    }
}
