// Stand-in for the Android platform (Mono.Android): android.app.PendingIntent, an intent sent
// later (by an alarm or a tapped notification) as a broadcast or an activity start.
using Android.Content;

namespace Android.App
{
    public partial class PendingIntent : Java.Lang.Object
    {
        readonly Context m_context;
        readonly Intent m_intent;
        readonly bool m_broadcast;

        PendingIntent(Context context, Intent intent, bool broadcast) { m_context = context; m_intent = intent; m_broadcast = broadcast; }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(context, intent, true); }
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(context, intent, false); }

        public void Send()
        {
            if (m_broadcast) m_context.SendBroadcast(m_intent); else m_context.StartActivity(m_intent);
        }
    }

    public enum PendingIntentFlags { UpdateCurrent = 134217728 }
}
