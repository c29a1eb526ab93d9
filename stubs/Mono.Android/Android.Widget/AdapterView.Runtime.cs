// Stand-in for the Android platform (Mono.Android): android.widget.AdapterView, the part the
// launcher calls (its `item ID N` action clicks a row with the row's id).
namespace Android.Widget
{
    public abstract partial class AdapterView
    {
        public long GetItemIdAtPosition(int position) { var a = RawAdapter; return a == null || position < 0 ? long.MinValue : a.GetItemId(position); }
    }
}
