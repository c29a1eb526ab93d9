// Stand-in for the Android platform (Mono.Android): android.os.SystemClock, the machine's
// monotonic clock (time since boot).
using System.Diagnostics;

namespace Android.OS
{
    public static partial class SystemClock
    {
        public static long ElapsedRealtime() { return Stopwatch.GetTimestamp() / (Stopwatch.Frequency / 1000); }
        public static long UptimeMillis() { return ElapsedRealtime(); }
    }
}
