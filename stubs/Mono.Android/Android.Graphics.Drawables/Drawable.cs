// Stand-in for the Android platform (Mono.Android): android.graphics.drawable.Drawable.
namespace Android.Graphics.Drawables
{
    public abstract partial class Drawable : Java.Lang.Object
    {
        public int Alpha { get; private set; } = 255;
        public virtual void SetAlpha(int alpha) { Alpha = alpha; }
    }
}
