// Stand-in for the Android platform (Mono.Android): android.app.AlarmManager; an alarm sends its
// PendingIntent when its time comes (a System.Threading timer).
using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;

namespace Android.App
{
    public enum AlarmType { RtcWakeup = 0, ElapsedRealtime = 3 }

    public partial class AlarmManager : Java.Lang.Object
    {
        readonly Dictionary<PendingIntent, Timer> m_alarms = new Dictionary<PendingIntent, Timer>();

        AlarmManager() { }

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) { Schedule(type, triggerAtMillis, Timeout.Infinite, operation); }

        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) { Schedule(type, triggerAtMillis, intervalMillis, operation); }

        public void Cancel(PendingIntent operation)
        {
            lock (m_alarms)
            {
                Timer timer;
                if (m_alarms.TryGetValue(operation, out timer)) { timer.Dispose(); m_alarms.Remove(operation); }
            }
        }

        void Schedule(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            Cancel(operation);
            long now = type == AlarmType.RtcWakeup ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : SystemClock.ElapsedRealtime();
            lock (m_alarms)
                m_alarms[operation] = new Timer(s => operation.Send(), null, Math.Max(0, triggerAtMillis - now), intervalMillis);
        }
    }
}
