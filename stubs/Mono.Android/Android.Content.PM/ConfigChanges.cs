// Stand-in for the Android platform (Mono.Android): the manifest's configuration changes an
// activity handles itself.
using System;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Keyboard = 16, KeyboardHidden = 32, Orientation = 128 }
}
