// Stand-in for the Android platform (Mono.Android): android.widget.Toast; a toast shown is
// recorded for the launcher.
using Android.Content;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public partial class Toast : Java.Lang.Object
    {
        Toast(string text) { Text = text; }

        public string Text { get; private set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }

        public void Show() { Android.Runtime.DeviceFeeds.Record("toast", Text); }
    }
}
