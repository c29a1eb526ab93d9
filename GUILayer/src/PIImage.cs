/*
 * Wraps an ImageView and sets its content from resources, byte arrays, URLs, bitmaps, or JPEG
 * files named by a pack GUID in a fixed folder on external storage. The bitmap setters first pass
 * the view to BitmapHelpers.RecycleBitmap and then set the new bitmap. The file loaders decode at
 * reduced size, can rotate, and afterwards dispose the decoded wrapper and force a collection.
 */
using System;
using System.IO;
using System.Diagnostics;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.Net;
using Android.Widget;
using Debug = System.Diagnostics.Debug;
using Android.Provider;
using Environment = Android.OS.Environment;

namespace GUILayer
{
    public class PIImage : PIControl
    {
        protected ImageView pImage => pView as ImageView;

        protected PIImage(PIForm parent, View v) : base(parent, v)
        {
        }

        /// <summary>
        /// A null name clears the image instead of looking up a resource.
        /// </summary>
        public void SetImageResource(string sResource)
        {
            if (sResource == null)
            {
                pImage.SetImageBitmap(null);
                return;
            }

            var drawable = PIResources.GetDrawableResource(sResource);
            pImage.SetImageResource(drawable);
        }

        public void SetImageFromByteArray(byte[] byteArray)
        {
            if (byteArray == null)
            {
                pImage.SetImageBitmap(null);
                return;
            }

            // The bytes are decoded before the old bitmap is recycled. Bytes that do not decode
            // give a null bitmap, which clears the view.
            var bitmap = BitmapFactory.DecodeByteArray(byteArray, 0, byteArray.Length);
            BitmapHelpers.RecycleBitmap(pImage);
            pImage.SetImageBitmap(bitmap);
        }

        public void SetImageBitmap(Bitmap bitmap)
        {
            BitmapHelpers.RecycleBitmap(pImage);
            pImage.SetImageBitmap(bitmap);
        }

        public void SetRotetedBitmap(Bitmap bitmap)
        {
            BitmapHelpers.RecycleBitmap(pImage);
            // Rotates by 90 degrees. rotate recycles the passed bitmap when it creates a new one,
            // so the caller must not use that bitmap afterwards.
            pImage.SetImageBitmap(rotate(bitmap, 90));
        }

        public void SetRotetedBitmap(Bitmap bitmap, int angle)
        {
            BitmapHelpers.RecycleBitmap(pImage);
            pImage.SetImageBitmap(rotate(bitmap, angle));
        }

        public void SetImageFromUrl(string url)
        {
            // Opens and decodes the URL stream synchronously on the calling thread, using default
            // decode settings.
            var imageBitmap = BitmapFactory.DecodeStream(new URL(url).OpenStream());
            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InSampleSize = 4;
            options.InJustDecodeBounds = false;

            options.InPurgeable = true;
            options.InInputShareable = true;
            options.InPreferredConfig = Bitmap.Config.Argb8888;
            BitmapHelpers.RecycleBitmap(pImage);
            pImage.SetImageBitmap(imageBitmap);
            imageBitmap?.Dispose();
            imageBitmap = null;
            GC.Collect();
        }

        public void SetBitmapImage(string packGuid)
        {
            // The path is the external storage root, then the fixed folder, then
            // Image_<packGuid>.jpg; for example, guid abc gives Image_abc.jpg.
            string sDirectory = Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator + "MobileTrackPics";
            Java.IO.File path = new Java.IO.File(sDirectory);
            Java.IO.File file = new Java.IO.File(path, "Image_" + packGuid + ".jpg");
            Android.Net.Uri uri = Android.Net.Uri.FromFile(file);

            BitmapFactory.Options options = new BitmapFactory.Options();
            // InSampleSize 4 decodes a quarter of the width and height, so a 4000x3000 photo
            // arrives as 1000x750.
            options.InSampleSize = 4;
            options.InJustDecodeBounds = false;

            options.InPurgeable = true;
            options.InInputShareable = true;

            options.InPreferredConfig = Bitmap.Config.Argb8888;     // in order tp work properly on high resolution devices

            Bitmap bm = BitmapFactory.DecodeFile(file.AbsolutePath, options);
            file.Dispose();
            BitmapHelpers.RecycleBitmap(pImage);
            // Once the view holds the bitmap, the local wrapper is disposed and a full garbage
            // collection is forced.
            pImage.SetImageBitmap(bm);
            if(bm != null)
            {
                bm.Dispose();
                bm = null;
            }
            GC.Collect();
        }

        public void SetBitmapPicture(string packGuid, int angle)
        {
            string sDirectory = Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator + "MobileTrackPics";
            Java.IO.File path = new Java.IO.File(sDirectory);
            Java.IO.File file = new Java.IO.File(path, "Image_" + packGuid + ".jpg");
            Android.Net.Uri uri = Android.Net.Uri.FromFile(file);

            BitmapFactory.Options options = new BitmapFactory.Options();
            // The first pass only reads the dimensions into OutWidth and OutHeight and returns
            // null. The second pass decodes with the sample size computed from them for a 600x800
            // target.
            options.InJustDecodeBounds = true;

            Bitmap bm = BitmapFactory.DecodeFile(file.AbsolutePath, options);
            options.InSampleSize = calculateInSampleSize(options, 600, 800);

            options.InJustDecodeBounds = false;
            bm = BitmapFactory.DecodeFile(file.AbsolutePath, options);
            file.Dispose();
            try
            {
                BitmapHelpers.RecycleBitmap(pImage);
                // A failed rotation is only written to the console, and disposal and collection
                // still follow.
                pImage.SetImageBitmap(rotate(bm, angle));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception rotate image:" + ex.StackTrace);
            }
            if (bm != null)
            {
                bm.Dispose();
                bm = null;
            }

            GC.Collect();
        }

        /// <summary>
        /// Same as the angle overload with a fixed rotation of 90 degrees.
        /// </summary>
        public void SetBitmapPicture(string packGuid)
        {
            string sDirectory = Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator + "MobileTrackPics";
            Java.IO.File path = new Java.IO.File(sDirectory);
            Java.IO.File file = new Java.IO.File(path, "Image_" + packGuid + ".jpg");
            Android.Net.Uri uri = Android.Net.Uri.FromFile(file);

            BitmapFactory.Options options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;

            Bitmap bm = BitmapFactory.DecodeFile(file.AbsolutePath, options);
            options.InSampleSize = calculateInSampleSize(options, 600, 800);

            options.InJustDecodeBounds = false;
            bm = BitmapFactory.DecodeFile(file.AbsolutePath, options);
            file.Dispose();
            try
            {
                BitmapHelpers.RecycleBitmap(pImage);
                pImage.SetImageBitmap(rotate(bm, 90));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception rotate image:" + ex.StackTrace);
            }
            if (bm != null)
            {
                bm.Dispose();
                bm = null;
            }

            GC.Collect();
        }


        /// <summary>
        /// Rotates about the centre, and the matrix-based CreateBitmap sizes the result to the
        /// rotated bounds, so 90 degrees turns 600x800 into 800x600. When a new bitmap results, the
        /// source is recycled. Zero degrees or a null bitmap is returned unchanged.
        /// </summary>
        public static Bitmap rotate(Bitmap b, int degrees)
        {
            if (degrees != 0 && b != null)
            {
                Matrix m = new Matrix();
                m.SetRotate(degrees, (float)b.Width / 2f, (float)b.Height / 2f);
                try
                {
                    Bitmap b2 = Bitmap.CreateBitmap(b, 0, 0, b.Width, b.Height, m, true);
                    if (b != b2)
                    {
                        b.Recycle();
                        b = b2;
                    }
                }
                catch (Java.Lang.OutOfMemoryError ex)
                {
                    throw ex;
                }
            }
            return b;
        }

        /// <summary>
        /// Uses the bounds already read into options. For example, width 3000 and height 4000
        /// against 600x800 give halves 1500x2000: factor 2 still leaves 750x1000 above target,
        /// factor 4 gives 375x500, so the result is 4. An image within both limits keeps 1.
        /// </summary>
        public static int calculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // Raw height and width of image
            int height = options.OutHeight;
            int width = options.OutWidth;
            int inSampleSize = 1;

            if (height > reqHeight || width > reqWidth)
            {
                int halfHeight = height / 2;
                int halfWidth = width / 2;

                // Largest power of two that keeps both dimensions larger than the requested ones
                while (halfHeight / inSampleSize > reqHeight && halfWidth / inSampleSize > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }
            return inSampleSize;
        }
    }
}
