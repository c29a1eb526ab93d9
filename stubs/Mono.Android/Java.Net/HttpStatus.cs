// Stand-in for the Android platform (Mono.Android): the HTTP_* status codes of
// java.net.HttpURLConnection.
namespace Java.Net
{
    public enum HttpStatus { Ok = 200, Created = 201, NoContent = 204, MovedPerm = 301, MovedTemp = 302, BadRequest = 400, Unauthorized = 401, Forbidden = 403, NotFound = 404, InternalError = 500, Unavailable = 503 }
}
