using Android.Webkit;

namespace GUILayer
{
    /// <summary>
    /// Loads every requested URL inside the same web view instead of handing it to another app, so
    /// navigation never leaves this view.
    /// </summary>
    public class CWebViewClient : WebViewClient
    {
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            /* Forbid user to quit the app */
            view.LoadUrl(url);
            return true;
        }
    }
}
