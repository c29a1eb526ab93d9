// Stand-in for the Android platform (Mono.Android): the hide flags of
// android.view.inputmethod.InputMethodManager.
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags { None = 0, ImplicitOnly = 1, NotAlways = 2 }
}
