// Stand-in for the Android support library (Xamarin.Android.Support.v4): NotificationCompat.Builder
// fills a platform Notification.
using Android.App;
using Android.Content;

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            readonly Notification m_notification = new Notification();

            public Builder(Context context) { }

            public Builder SetSmallIcon(int icon) { m_notification.Icon = icon; return this; }
            public Builder SetContentTitle(string title) { m_notification.Title = title; return this; }
            public Builder SetContentText(string text) { m_notification.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { m_notification.AutoCancel = autoCancel; return this; }
            public Builder SetOngoing(bool ongoing) { m_notification.Ongoing = ongoing; return this; }
            public Builder SetSound(Android.Net.Uri sound) { m_notification.Sound = sound; return this; }
            public Builder SetContentIntent(PendingIntent intent) { m_notification.ContentIntent = intent; return this; }
            public Notification Build() { return m_notification; }
        }
    }
}
