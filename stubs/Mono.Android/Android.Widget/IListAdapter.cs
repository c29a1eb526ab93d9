// Stand-in for the Android platform (Mono.Android): android.widget.ListAdapter.
namespace Android.Widget
{
    public partial interface IListAdapter : IAdapter
    {
        bool AreAllItemsEnabled();
        bool IsEnabled(int position);
    }
}
