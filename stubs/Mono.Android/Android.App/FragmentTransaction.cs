// Stand-in for the Android platform (Mono.Android): android.app.FragmentTransaction. Commit runs on
// the UI thread after the caller's code returns, as on Android: the fragment is created and its
// view added to the container view (e.g. Android.Resource.Id.Content, the activity's content frame).
using Android.OS;
using Android.Views;

namespace Android.App
{
    public partial class FragmentTransaction : Java.Lang.Object
    {
        readonly Activity m_activity;
        int m_containerViewId;
        Fragment m_fragment;

        internal FragmentTransaction(Activity activity) { m_activity = activity; }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            m_containerViewId = containerViewId;
            m_fragment = fragment;
            return this;
        }

        public int Commit()
        {
            MainThread.Post(() =>
            {
                var container = (ViewGroup)m_activity.FindViewById(m_containerViewId);
                m_fragment.Activity = m_activity;
                m_fragment.OnCreate(null);
                var view = m_fragment.OnCreateView(m_activity.LayoutInflater, container, null);
                if (view != null) container.AddView(view);
            });
            return 0;
        }
    }
}
