// Stand-in for the Android platform (Mono.Android): android.app.NotificationManager; the
// notifications shown are kept and recorded so the launcher can print the new ones.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public partial class NotificationManager : Java.Lang.Object
    {
        static readonly NotificationManager s_instance = new NotificationManager();
        public static readonly List<KeyValuePair<int, Notification>> Shown = new List<KeyValuePair<int, Notification>>();
        public static readonly Dictionary<int, Notification> Active = new Dictionary<int, Notification>();

        NotificationManager() { }

        public static NotificationManager FromContext(Context context) { return s_instance; }

        public void Notify(int id, Notification notification)
        {
            lock (Shown)
            {
                Shown.Add(new KeyValuePair<int, Notification>(id, notification));
                Active[id] = notification;
            }
            Android.Runtime.DeviceFeeds.Record("notification", "#" + id + " " + notification.Title + ": " + notification.Text);
        }

        public void Cancel(int id) { lock (Shown) Active.Remove(id); }
        public void CancelAll() { lock (Shown) Active.Clear(); }
    }
}
