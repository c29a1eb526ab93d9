// Stand-in for the Android platform (Mono.Android): android.widget.SpinnerAdapter.
using Android.Views;

namespace Android.Widget
{
    public partial interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }
}
