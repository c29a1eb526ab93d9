// Stand-in for the Android platform (Mono.Android): android.view.MenuItem.
using Android.Runtime;

namespace Android.Views
{
    public partial interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        Java.Lang.ICharSequence TitleFormatted { get; }
    }
}
