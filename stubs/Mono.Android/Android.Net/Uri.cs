// Stand-in for the Android platform (Mono.Android): android.net.Uri.
namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        readonly string m_text;
        protected Uri(string text) { m_text = text; }
        public static Uri Parse(string uriString) { return new Uri(uriString); }
        public static Uri FromFile(Java.IO.File file) { return new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri); }
        public string LastPathSegment { get { return System.IO.Path.GetFileName(Path.TrimEnd('/')); } }
        public string Path { get { var u = new System.Uri(m_text, System.UriKind.RelativeOrAbsolute); return u.IsAbsoluteUri ? u.AbsolutePath : m_text; } }
        public override string ToString() { return m_text; }
    }
}
