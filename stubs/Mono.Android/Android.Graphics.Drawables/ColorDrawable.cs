// Stand-in for the Android platform (Mono.Android): android.graphics.drawable.ColorDrawable.
namespace Android.Graphics.Drawables
{
    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}
