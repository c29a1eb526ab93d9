// Stand-in for the Android platform (Mono.Android): services, notifications and the manifest attributes.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public partial class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Process { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataMimeType { get; set; }
        public int Priority { get; set; }
    }

    public partial class Notification : Java.Lang.Object
    {
        public int Icon { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool AutoCancel { get; set; }
        public bool Ongoing { get; set; }
        public Android.Net.Uri Sound { get; set; }
        public PendingIntent ContentIntent { get; set; }
    }

    public partial class PendingIntent : Java.Lang.Object
    {
    }

    /// <summary>Keeps the notifications shown, so the launcher can print the new ones.</summary>
    public partial class NotificationManager : Java.Lang.Object
    {
        static readonly NotificationManager s_instance = new NotificationManager();
        public static readonly List<KeyValuePair<int, Notification>> Shown = new List<KeyValuePair<int, Notification>>();
        public static readonly Dictionary<int, Notification> Active = new Dictionary<int, Notification>();

        public static NotificationManager FromContext(Context context) { return s_instance; }

        public void Notify(int id, Notification notification)
        {
            lock (Shown)
            {
                Shown.Add(new KeyValuePair<int, Notification>(id, notification));
                Active[id] = notification;
            }
        }

        public void Cancel(int id) { lock (Shown) Active.Remove(id); }
        public void CancelAll() { lock (Shown) Active.Clear(); }
    }
}
