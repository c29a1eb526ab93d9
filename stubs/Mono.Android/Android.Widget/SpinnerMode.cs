// Stand-in for the Android platform (Mono.Android): the modes of android.widget.Spinner.
namespace Android.Widget
{
    public enum SpinnerMode { Dialog = 0, Dropdown = 1 }
}
