// Stand-in for the Android platform (Mono.Android): android.view.Menu.
using Android.Runtime;

namespace Android.Views
{
    public partial interface IMenu : IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem GetItem(int index);
        int Size();
    }
}
