// Stand-in for the Android platform (Mono.Android): java.lang.System.
using System;

namespace Java.Lang
{
    public static partial class JavaSystem
    {
        static readonly DateTime s_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public static long CurrentTimeMillis() { return (long)(DateTime.UtcNow - s_epoch).TotalMilliseconds; }
    }
}
