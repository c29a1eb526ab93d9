// Stand-in for the Android platform (Mono.Android): android.view.WindowManager.
using Android.Runtime;

namespace Android.Views
{
    public partial interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }
}
