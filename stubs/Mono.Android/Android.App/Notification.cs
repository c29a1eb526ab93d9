// Stand-in for the Android platform (Mono.Android): android.app.Notification, what the status bar
// shows.
using System;
using Android.Content;

namespace Android.App
{
    [Flags]
    public enum NotificationFlags { ShowLights = 1, OngoingEvent = 2, NoClear = 32 }

    public partial class Notification : Java.Lang.Object
    {
        public Notification() { }
        public Notification(int icon, string tickerText) { Icon = icon; }
        public Notification(int icon, string tickerText, long when) : this(icon, tickerText) { }

        public int Icon { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool AutoCancel { get; set; }
        public bool Ongoing { get; set; }
        public NotificationFlags Flags { get; set; }
        public int LedOnMS { get; set; }
        public int LedOffMS { get; set; }
        public Android.Net.Uri Sound { get; set; }
        public PendingIntent ContentIntent { get; set; }

        public void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            Title = contentTitle;
            Text = contentText;
            ContentIntent = contentIntent;
        }
    }
}
