// Stand-in for the Android platform (Mono.Android): java.util.TimerTask, a task a Timer runs.
using System;
using Android.Runtime;
using Java.Lang;

namespace Java.Util
{
    public abstract partial class TimerTask : Java.Lang.Object, IRunnable
    {
        protected TimerTask() { }
        protected TimerTask(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void Run();
    }
}
