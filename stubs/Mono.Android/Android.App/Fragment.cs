// Stand-in for the Android platform (Mono.Android): android.app.Fragment, a part of an activity's
// screen: created (OnCreate), then its view made (OnCreateView) when a FragmentTransaction commits.
using Android.OS;
using Android.Views;

namespace Android.App
{
    public partial class Fragment : Java.Lang.Object
    {
        internal Activity Activity { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }
    }
}
