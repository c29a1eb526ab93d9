// Stand-in for the Android platform (Mono.Android): the features of android.view.Window.
namespace Android.Views
{
    public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7 }
}
