// Stand-in for the Android platform (Mono.Android): android.widget.ViewAnimator: shows one of its
// children at a time.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class ViewAnimator : FrameLayout
    {
        int m_displayed;

        public ViewAnimator(Context context) : base(context) { }
        public ViewAnimator(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected ViewAnimator(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The index of the child shown; the others are Gone. Past either end it wraps round.</summary>
        public int DisplayedChild
        {
            get { return m_displayed; }
            set
            {
                m_displayed = ChildCount == 0 ? 0 : (value % ChildCount + ChildCount) % ChildCount;
                for (int i = 0; i < ChildCount; i++) GetChildAt(i).Visibility = i == m_displayed ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        public override void AddView(View child, int index)
        {
            base.AddView(child, index);
            child.Visibility = ChildCount == 1 ? ViewStates.Visible : ViewStates.Gone;
        }

        public override void RemoveAllViews() { base.RemoveAllViews(); m_displayed = 0; }

        public View CurrentView { get { return GetChildAt(m_displayed); } }
        public virtual void ShowNext() { DisplayedChild = m_displayed + 1; }
        public virtual void ShowPrevious() { DisplayedChild = m_displayed - 1; }
    }
}
