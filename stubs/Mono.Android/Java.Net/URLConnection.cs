// Stand-in for the Android platform (Mono.Android): java.net.URLConnection, a request made with
// System.Net.
using System.IO;
using System.Net;

namespace Java.Net
{
    public abstract partial class URLConnection : Java.Lang.Object
    {
        protected readonly HttpWebRequest m_request;
        protected HttpWebResponse m_response;
        MemoryStream m_body;

        protected URLConnection(System.Uri uri) { m_request = (HttpWebRequest)WebRequest.Create(uri); }

        public int ConnectTimeout { get { return m_request.Timeout; } set { m_request.Timeout = value == 0 ? System.Threading.Timeout.Infinite : value; } }
        public void SetRequestProperty(string field, string newValue)
        {
            if (string.Equals(field, "Connection", System.StringComparison.OrdinalIgnoreCase)) m_request.KeepAlive = !string.Equals(newValue, "close", System.StringComparison.OrdinalIgnoreCase);
            else m_request.Headers[field] = newValue;
        }

        /// <summary>Sends the request; an HTTP error status is a response too.</summary>
        public virtual void Connect()
        {
            if (m_response != null) return;
            try { m_response = (HttpWebResponse)m_request.GetResponse(); }
            catch (WebException e)
            {
                m_response = e.Response as HttpWebResponse;
                if (m_response == null) throw new Java.IO.IOException(e.Message);
            }
            // The body is read at once and its stream closed, so no .NET connection to the host stays taken
            // (System.Net allows two at a time; Java has no such limit).
            using (var stream = m_response.GetResponseStream())
            {
                m_body = new MemoryStream();
                stream.CopyTo(m_body);
                m_body.Position = 0;
            }
        }

        public int ContentLength { get { Connect(); return (int)m_response.ContentLength; } }
        public Stream InputStream { get { Connect(); return m_body; } }
    }
}
