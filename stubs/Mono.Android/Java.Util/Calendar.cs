// Stand-in for the Android platform (Mono.Android): java.util.Calendar, a point in time in the
// local time zone.
using System;

namespace Java.Util
{
    public partial class Calendar : Java.Lang.Object
    {
        DateTime m_time;

        Calendar(DateTime time) { m_time = time; }

        /// <summary>A calendar set to now.</summary>
        public static Calendar GetInstance(Locale locale) { return new Calendar(DateTime.Now); }

        public void Add(CalendarField field, int amount)
        {
            switch (field)
            {
                case CalendarField.Year: m_time = m_time.AddYears(amount); break;
                case CalendarField.Month: m_time = m_time.AddMonths(amount); break;
                case CalendarField.DayOfMonth: m_time = m_time.AddDays(amount); break;
                case CalendarField.HourOfDay: m_time = m_time.AddHours(amount); break;
                case CalendarField.Minute: m_time = m_time.AddMinutes(amount); break;
                case CalendarField.Second: m_time = m_time.AddSeconds(amount); break;
                case CalendarField.Millisecond: m_time = m_time.AddMilliseconds(amount); break;
                default: throw new ArgumentException("field");
            }
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public long TimeInMillis { get { return new DateTimeOffset(m_time).ToUnixTimeMilliseconds(); } }

        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Year: return m_time.Year;
                case CalendarField.Month: return m_time.Month - 1;
                case CalendarField.DayOfMonth: return m_time.Day;
                case CalendarField.HourOfDay: return m_time.Hour;
                case CalendarField.Minute: return m_time.Minute;
                case CalendarField.Second: return m_time.Second;
                case CalendarField.Millisecond: return m_time.Millisecond;
                default: throw new ArgumentException("field");
            }
        }
    }
}
