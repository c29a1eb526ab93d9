using Android.Graphics.Drawables;
using Android.Widget;

namespace GUILayer
{
    /// <summary>
    /// Frees the bitmap an image view shows before the view gets a new one.
    /// </summary>
    public static class BitmapHelpers
    {
        /// <summary>
        /// Recycles the bitmap shown by imageView, if it shows one; the view must get a new image
        /// (or none) right after.
        /// </summary>
        public static void RecycleBitmap(ImageView imageView)
        {
            BitmapDrawable drawable = imageView.Drawable as BitmapDrawable;
            if (drawable != null && drawable.Bitmap != null)
            {
                drawable.Bitmap.Recycle();
            }
        }
    }
}
