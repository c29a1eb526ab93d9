// Stand-in for the Android platform (Mono.Android): android.widget.Filterable.
using Android.Runtime;

namespace Android.Widget
{
    public partial interface IFilterable : IJavaObject
    {
        Filter Filter { get; }
    }
}
