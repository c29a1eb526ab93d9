// Stand-in for the Android platform (Mono.Android): no activity on the phone takes an intent.
namespace Android.Content
{
    public partial class ActivityNotFoundException : Java.Lang.RuntimeException
    {
        public ActivityNotFoundException(string message) : base(message) { }
    }
}
