// Stand-in for the Android platform (Mono.Android): android.util.AttributeSet, the attributes of a
// layout XML element that a view is made from.
using Android.Runtime;

namespace Android.Util
{
    public partial interface IAttributeSet : IJavaObject
    {
    }
}
