// Stand-in for the phone itself (no Android API): what the user feeds the phone's devices and what
// the phone shows or says. Device stand-ins register handlers here for the launcher's actions
// ("scan", "gps", "photo", "sign", "push"); toasts, notifications, speech, sounds and vibrations
// are recorded here for the launcher to print.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public static class DeviceFeeds
    {
        static readonly List<KeyValuePair<string, Func<string[], bool>>> s_handlers = new List<KeyValuePair<string, Func<string[], bool>>>();
        static readonly List<KeyValuePair<string, string>> s_records = new List<KeyValuePair<string, string>>();

        /// <summary>Registers a handler for a kind of feed; it returns true when it took the feed.</summary>
        public static void Register(string kind, Func<string[], bool> handler)
        {
            lock (s_handlers) s_handlers.Add(new KeyValuePair<string, Func<string[], bool>>(kind, handler));
        }

        public static void Unregister(string kind, Func<string[], bool> handler)
        {
            lock (s_handlers) s_handlers.RemoveAll(h => h.Key == kind && h.Value == handler);
        }

        /// <summary>Hands the feed to the newest handler of its kind that takes it; false when none did.</summary>
        public static bool Feed(string kind, params string[] args)
        {
            List<KeyValuePair<string, Func<string[], bool>>> handlers;
            lock (s_handlers) handlers = new List<KeyValuePair<string, Func<string[], bool>>>(s_handlers);
            for (int i = handlers.Count - 1; i >= 0; i--)
                if (handlers[i].Key == kind && handlers[i].Value(args))
                    return true;
            return false;
        }

        /// <summary>Records something the phone showed, said or played ("toast", "notification", "speech", "sound", "vibrate", "screen sharing").</summary>
        public static void Record(string kind, string text)
        {
            lock (s_records) s_records.Add(new KeyValuePair<string, string>(kind, text));
        }

        /// <summary>The records since the last call.</summary>
        public static List<KeyValuePair<string, string>> TakeRecords()
        {
            lock (s_records)
            {
                var list = new List<KeyValuePair<string, string>>(s_records);
                s_records.Clear();
                return list;
            }
        }
    }
}
