// Stand-in for the Android platform (Mono.Android): android.os.PowerManager; a wake lock keeps
// nothing awake on this machine.
using System;

namespace Android.OS
{
    [Flags]
    public enum WakeLockFlags { Partial = 1, ScreenBright = 10 }

    public partial class PowerManager : Java.Lang.Object
    {
        PowerManager() { }

        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) { return new WakeLock(); }

        public partial class WakeLock : Java.Lang.Object
        {
            internal WakeLock() { }
            public bool IsHeld { get; private set; }
            public void Acquire() { IsHeld = true; }
            public void Release() { IsHeld = false; }
        }
    }
}
