// Stand-in for the Android platform (Mono.Android): android.webkit.WebSettings.
namespace Android.Webkit
{
    public partial class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }
}
