#region Using

using Android.Views;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Util;
using Android.Webkit;

#endregion  Using

namespace GUILayer
{
    public class PIWebView : PIControl
    {
        #region Properties

        private WebView pWebView
        {
            get
            {
                // The result is null when the underlying view is not a WebView.
                return this.pView as WebView;
            }
        }


        #endregion Properties
    


        #region Construct

        /// <summary>
        /// Constructor for <see cref="PIWebView"/>. You should not call this constructur yourself. 
        /// The GUI initialization is responsible for object creation.
        /// </summary>
        /// <param name="parent"></param>
        protected PIWebView(PIForm parent, View v)
            : base(parent, v)
        {
            // A plain WebViewClient keeps link navigation inside this view instead of handing URLs
            // to an external browser. JavaScript is enabled for every page it loads.
            pWebView.SetWebViewClient(new WebViewClient());
            pWebView.Settings.JavaScriptEnabled = true;
        }

        #endregion Construct

        #region Methods

        public void LoadURL(string url)
        {
           pWebView.LoadUrl(url);
        }

        public void  ReloadSite()
        {
            pWebView.Reload();
        }
      }
}
#endregion Methods
