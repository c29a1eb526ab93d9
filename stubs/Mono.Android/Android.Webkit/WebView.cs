// Stand-in for the Android platform (Mono.Android): android.webkit.WebView. Nothing is rendered: it
// keeps the address loaded, its settings and its client.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
    public partial class WebView : AbsoluteLayout
    {
        WebViewClient m_client;

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        /// <summary>The height of the page in pixels; nothing is rendered, so 0.</summary>
        public int ContentHeight { get { return 0; } }
        /// <summary>The page's scale from CSS pixels to screen pixels; the stand-in screen is not scaled.</summary>
        public float Scale { get { return 1f; } }

        public void SetWebViewClient(WebViewClient client) { m_client = client; }
        public void LoadUrl(string url) { Url = url; }
        public void Reload() { }
    }
}
