// Stand-in for the Android platform (Mono.Android): java.net.HttpURLConnection.
namespace Java.Net
{
    public partial class HttpURLConnection : URLConnection
    {
        internal HttpURLConnection(System.Uri uri) : base(uri) { }

        public HttpStatus ResponseCode { get { Connect(); return (HttpStatus)(int)m_response.StatusCode; } }
    }
}
