// Stand-in for the Android platform (Mono.Android): android.view.MotionEvent, a touch at a point.
namespace Android.Views
{
    public sealed partial class MotionEvent : Java.Lang.Object
    {
        readonly float m_x, m_y;

        MotionEvent(MotionEventActions action, float x, float y) { Action = action; m_x = x; m_y = y; }

        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
        {
            return new MotionEvent(action, x, y);
        }

        public MotionEventActions Action { get; private set; }
        public float GetX() { return m_x; }
        public float GetY() { return m_y; }
    }
}
