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
    }
}
