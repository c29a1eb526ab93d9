// Stand-in for the Android platform (Mono.Android): android.graphics.drawable.BitmapDrawable.
namespace Android.Graphics.Drawables
{
    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }
        public Bitmap Bitmap { get; private set; }
    }
}
