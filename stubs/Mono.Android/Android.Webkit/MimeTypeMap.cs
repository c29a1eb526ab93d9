// Stand-in for the Android platform (Mono.Android): android.webkit.MimeTypeMap.
using System.Text.RegularExpressions;

namespace Android.Webkit
{
    public partial class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>The extension of the address's file name (without query or fragment), or ""
        /// when there is none or the name has characters an address file name may not have.</summary>
        public static string GetFileExtensionFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return "";
            int i = url.LastIndexOf('#'); if (i > 0) url = url.Substring(0, i);
            i = url.LastIndexOf('?'); if (i > 0) url = url.Substring(0, i);
            string name = url.Substring(url.LastIndexOf('/') + 1);
            if (name.Length == 0 || !Regex.IsMatch(name, @"^[a-zA-Z_0-9\.\-\(\)\%]+$")) return "";
            i = name.LastIndexOf('.');
            return i >= 0 ? name.Substring(i + 1) : "";
        }
    }
}
