// Stand-in for the Android platform (Mono.Android): the show flags of
// android.view.inputmethod.InputMethodManager.
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ShowFlags { Implicit = 1, Forced = 2 }
}
