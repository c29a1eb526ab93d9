// Stand-in for the Android platform (Mono.Android): java.io.Serializable, the marker of objects
// that can be written to a stream.
using Android.Runtime;

namespace Java.IO
{
    public partial interface ISerializable : IJavaObject
    {
    }
}
