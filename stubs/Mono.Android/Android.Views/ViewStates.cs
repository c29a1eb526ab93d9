// Stand-in for the Android platform (Mono.Android): the visibility values of android.view.View.
namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
}
