// Stand-in for the Android platform (Mono.Android): android.view.ViewParent.
using Android.Runtime;

namespace Android.Views
{
    public partial interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }
}
