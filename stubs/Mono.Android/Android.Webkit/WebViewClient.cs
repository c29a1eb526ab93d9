// Stand-in for the Android platform (Mono.Android): android.webkit.WebViewClient.
namespace Android.Webkit
{
    public partial class WebViewClient : Java.Lang.Object
    {
        /// <summary>False: the WebView loads the address itself.</summary>
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) { return false; }
    }
}
