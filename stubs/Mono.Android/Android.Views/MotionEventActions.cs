// Stand-in for the Android platform (Mono.Android): the actions of android.view.MotionEvent.
namespace Android.Views
{
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }
}
