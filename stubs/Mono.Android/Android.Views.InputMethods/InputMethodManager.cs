// Stand-in for the Android platform (Mono.Android): android.view.inputmethod.InputMethodManager:
// the soft keyboard, kept as a shown/hidden state.
using Android.Views;

namespace Android.Views.InputMethods
{
    public partial class InputMethodManager : Java.Lang.Object
    {
        /// <summary>Whether the soft keyboard is shown.</summary>
        public bool IsAcceptingText { get; private set; }

        public bool ShowSoftInput(View view, ShowFlags flags) { IsAcceptingText = true; return true; }
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { IsAcceptingText = !IsAcceptingText; }
        /// <summary>Hides the keyboard; the stand-in has one window at a time, so any token is its window.</summary>
        public bool HideSoftInputFromWindow(Android.OS.IBinder windowToken, HideSoftInputFlags flags) { bool shown = IsAcceptingText; IsAcceptingText = false; return shown; }
    }
}
