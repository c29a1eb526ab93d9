// Stand-in for the Android platform (Mono.Android): the soft input modes of
// android.view.WindowManager.LayoutParams.
using System;

namespace Android.Views
{
    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0, StateUnchanged = 1, StateHidden = 2, StateAlwaysHidden = 3, StateVisible = 4, StateAlwaysVisible = 5,
        AdjustUnspecified = 0, AdjustResize = 16, AdjustPan = 32, AdjustNothing = 48,
    }
}
