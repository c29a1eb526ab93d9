// Stand-in for the Android platform (Mono.Android): android.app.FragmentManager, an activity's
// fragments (Activity.FragmentManager).
namespace Android.App
{
    public partial class FragmentManager : Java.Lang.Object
    {
        readonly Activity m_activity;

        internal FragmentManager(Activity activity) { m_activity = activity; }

        public FragmentTransaction BeginTransaction() { return new FragmentTransaction(m_activity); }
    }

    public partial class Activity
    {
        FragmentManager m_fragmentManager;
        public FragmentManager FragmentManager { get { return m_fragmentManager ?? (m_fragmentManager = new FragmentManager(this)); } }
    }
}
