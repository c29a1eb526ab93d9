// Stand-in for the Android platform (Mono.Android): the fields of java.util.Calendar.
namespace Java.Util
{
    public enum CalendarField { Year = 1, Month = 2, DayOfMonth = 5, HourOfDay = 11, Minute = 12, Second = 13, Millisecond = 14 }
}
