// Stand-in for the Android platform (Mono.Android): the modes of android.view.View.MeasureSpec.
namespace Android.Views
{
    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }
}
