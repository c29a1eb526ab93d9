// Stand-in for the Android platform (Mono.Android): android.text.InputType.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4 }
}
