// Stand-in for the Android platform (Mono.Android): java.net.URL.
using System.IO;

namespace Java.Net
{
    public partial class URL : Java.Lang.Object
    {
        readonly System.Uri m_uri;

        public URL(string spec) { m_uri = new System.Uri(spec); }

        public URLConnection OpenConnection() { return new HttpURLConnection(m_uri); }
        public Stream OpenStream() { var c = OpenConnection(); c.Connect(); return c.InputStream; }
        public override string ToString() { return m_uri.ToString(); }
    }
}
