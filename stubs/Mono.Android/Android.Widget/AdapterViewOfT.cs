// Stand-in for the Android platform (Mono.Android): Xamarin's Android.Widget.AdapterView<T>, an
// AdapterView with a typed adapter.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public abstract partial class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        T m_adapter;

        protected AdapterView(Context context) : base(context) { }
        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual T Adapter
        {
            get { return m_adapter; }
            set { var old = m_adapter; m_adapter = value; AdapterChanged(old, value); }
        }

        internal override IAdapter RawAdapter { get { return m_adapter; } }
    }
}
