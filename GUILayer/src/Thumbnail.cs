using System;
using Android.Graphics;
using Android.Media;

namespace GUILayer
{
    /// <summary>
    /// Builds centered, cropped thumbnails of a given size.
    /// </summary>
    public class Thumbnail
    {
        /// <summary>
        /// Creates a centered bitmap of the desired size.
        /// </summary>
        /// <param name="source">original bitmap source</param>
        /// <param name="width">targeted width</param>
        /// <param name="height">targeted height</param>
        public static Bitmap extractThumbnail(Bitmap source, int width, int height)
        {
            return extractThumbnail(source, width, height, Thumbnail.OPTIONS_NONE);
        }
        /// <summary>
        /// Creates a centered bitmap of the desired size.
        /// </summary>
        /// <param name="source">original bitmap source</param>
        /// <param name="width">targeted width</param>
        /// <param name="height">targeted height</param>
        /// <param name="options">options used during thumbnail extraction</param>
        public static Bitmap extractThumbnail(Bitmap source, int width, int height, int options)
        {
            // A null source gives a null thumbnail instead of an exception.
            if (source == null)
            {
                return null;
            }

            float scale;
            // Fits the shorter side; the longer side is then cropped in transform.
            if (source.Width < source.Height)
            {
                scale = width / (float)source.Width;
            }
            else
            {
                scale = height / (float)source.Height;
            }
            Matrix matrix = new Matrix();
            matrix.SetScale(scale, scale);
            // Scale-up is always added here, so the letterbox branch in transform is skipped for
            // these calls.
            Bitmap thumbnail = transform(matrix, source, width, height, OPTIONS_SCALE_UP | options);
            return thumbnail;
        }

        /// <summary>
        /// Transform source Bitmap to targeted width and height.
        /// </summary>
        private static Bitmap transform(Matrix scaler, Bitmap source, int targetWidth, int targetHeight, int options)
        {
            var scaleUp = (options & OPTIONS_SCALE_UP) != 0;
            var recycle = (options & OPTIONS_RECYCLE_INPUT) != 0;

            // Negative deltas mean the source is smaller than the target in that dimension.
            int deltaX = source.Width - targetWidth;
            int deltaY = source.Height - targetHeight;
            if (!scaleUp && (deltaX < 0 || deltaY < 0))
            {
                /*
                 * In this case the bitmap is smaller, at least in one dimension,
                 * than the target.  Transform it by placing as much of the image
                 * as possible into the target and leaving the top/bottom or
                 * left/right (or both) black.
                 */
                Bitmap b2 = Bitmap.CreateBitmap(targetWidth, targetHeight,
                        Bitmap.Config.Argb4444);
                Canvas c = new Canvas(b2);

                // Example: source 80x200 into target 100x100 gives deltaX -20 and deltaY 100, so
                // the source rectangle starts at 0,50.
                int deltaXHalf = System.Math.Max(0, deltaX / 2);
                int deltaYHalf = System.Math.Max(0, deltaY / 2);
                Rect src = new Rect(
                        deltaXHalf,
                        deltaYHalf,
                        deltaXHalf + System.Math.Min(targetWidth, source.Width),
                        deltaYHalf + System.Math.Min(targetHeight, source.Height));
                int dstX = (targetWidth - src.Width()) / 2;
                int dstY = (targetHeight - src.Height()) / 2;
                Rect dst = new Rect(
                        dstX,
                        dstY,
                        targetWidth - dstX,
                        targetHeight - dstY);
                c.DrawBitmap(source, src, dst, null);
                if (recycle)
                {
                    source.Recycle();
                }
                return b2;
            }
            float bitmapWidthF = source.Width;
            float bitmapHeightF = source.Height;

            float bitmapAspect = bitmapWidthF / bitmapHeightF;
            float viewAspect = (float)targetWidth / targetHeight;

            // A wider source fits its height to the target and is cropped in width; otherwise
            // width fits and height is cropped.
            if (bitmapAspect > viewAspect)
            {
                float scale = targetHeight / bitmapHeightF;
                // Scales from 0.9 to 1 are skipped, so near-size images are only cropped, not
                // resampled.
                if (scale < .9F || scale > 1F)
                {
                    scaler.SetScale(scale, scale);
                }
                else
                {
                    scaler = null;
                }
            }
            else
            {
                float scale = targetWidth / bitmapWidthF;
                if (scale < .9F || scale > 1F)
                {
                    scaler.SetScale(scale, scale);
                }
                else
                {
                    scaler = null;
                }
            }

            Bitmap b1;
            if (scaler != null)
            {
                b1 = Bitmap.CreateBitmap(source, 0, 0,
                        source.Width, source.Height, scaler, true);
            }
            else
            {
                b1 = source;
            }

            // The source is recycled only when a scaled copy exists, because otherwise b1 is the
            // source.
            if (recycle && b1 != source)
            {
                source.Recycle();
            }

            // Example: a 150x100 image into 100x100 gives dx1 50 and a crop from x 25.
            int dx1 = System.Math.Max(0, b1.Width - targetWidth);
            int dy1 = System.Math.Max(0, b1.Height - targetHeight);

            Bitmap b2b = Bitmap.CreateBitmap(
                    b1,
                    dx1 / 2,
                    dy1 / 2,
                    targetWidth,
                    targetHeight);

            // An intermediate scaled copy is always recycled; the source itself only when
            // recycling was requested.
            if (b2b != b1)
            {
                if (recycle || b1 != source)
                {
                    b1.Recycle();
                }
            }

            return b2b;
        }

        private static int OPTIONS_NONE = 0;
        private static int OPTIONS_SCALE_UP = 1 << 0;
        /// <summary>
        /// Callers pass this to let the input bitmap be recycled; it must not be used afterwards.
        /// </summary>
        public static int OPTIONS_RECYCLE_INPUT = 1 << 1;

    }
}
