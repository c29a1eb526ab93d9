// Stand-in for the Android platform (Mono.Android): android.util.Log, written to standard error
// when the setting ANDROID_LOG is set (the launcher's screen stays on standard output).
using System;

namespace Android.Util
{
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    public static class Log
    {
        static readonly bool s_enabled = !string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("ANDROID_LOG"));

        public static int WriteLine(LogPriority priority, string tag, string msg)
        {
            if (s_enabled)
                Console.Error.WriteLine("{0}/{1}: {2}", priority.ToString()[0], tag, msg);
            return 0;
        }

        static string Format(string format, object[] args) { return args == null || args.Length == 0 ? format : string.Format(format, args); }

        public static int Debug(string tag, string msg) { return WriteLine(LogPriority.Debug, tag, msg); }
        public static int Debug(string tag, string format, params object[] args) { return WriteLine(LogPriority.Debug, tag, Format(format, args)); }
        public static int Info(string tag, string msg) { return WriteLine(LogPriority.Info, tag, msg); }
        public static int Info(string tag, string format, params object[] args) { return WriteLine(LogPriority.Info, tag, Format(format, args)); }
        public static int Warn(string tag, string msg) { return WriteLine(LogPriority.Warn, tag, msg); }
        public static int Warn(string tag, string format, params object[] args) { return WriteLine(LogPriority.Warn, tag, Format(format, args)); }
        public static int Error(string tag, string msg) { return WriteLine(LogPriority.Error, tag, msg); }
        public static int Error(string tag, string format, params object[] args) { return WriteLine(LogPriority.Error, tag, Format(format, args)); }
        public static int Verbose(string tag, string msg) { return WriteLine(LogPriority.Verbose, tag, msg); }
        public static int Verbose(string tag, string format, params object[] args) { return WriteLine(LogPriority.Verbose, tag, Format(format, args)); }
    }
}
