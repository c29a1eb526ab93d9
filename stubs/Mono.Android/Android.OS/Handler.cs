// Stand-in for the Android platform (Mono.Android): android.os.Handler; its work goes to the UI
// thread's queue (MainThread).
using System;

namespace Android.OS
{
    public partial class Handler : Java.Lang.Object
    {
        public Handler() { }

        public bool Post(Action action) { MainThread.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { MainThread.PostDelayed(action, delayMillis); return true; }
    }
}
