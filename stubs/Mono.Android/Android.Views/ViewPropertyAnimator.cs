// Stand-in for the Android platform (Mono.Android): android.view.ViewPropertyAnimator. Nothing is
// drawn: the property takes its end value at once.
namespace Android.Views
{
    public partial class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View m_view;

        internal ViewPropertyAnimator(View view) { m_view = view; }

        public ViewPropertyAnimator Alpha(float value) { m_view.Alpha = value; return this; }
        public ViewPropertyAnimator SetDuration(long duration) { return this; }
    }
}
