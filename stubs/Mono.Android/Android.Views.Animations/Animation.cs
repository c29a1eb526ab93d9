// Stand-in for the Android platform (Mono.Android): android.view.animation.Animation. Nothing is
// drawn: a started animation tells its listener, on the UI thread, that it started and, after its
// duration, that it ended.
using Android.Runtime;
using Android.Views;

namespace Android.Views.Animations
{
    public abstract partial class Animation : Java.Lang.Object
    {
        IAnimationListener m_listener;

        public long Duration { get; set; }
        public void SetAnimationListener(IAnimationListener listener) { m_listener = listener; }

        internal void Start()
        {
            View.UiThread(() => { if (m_listener != null) m_listener.OnAnimationStart(this); }, 0);
            View.UiThread(() => { if (m_listener != null) m_listener.OnAnimationEnd(this); }, Duration);
        }

        public partial interface IAnimationListener : IJavaObject
        {
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
            void OnAnimationStart(Animation animation);
        }
    }
}
