/*
 * Wraps an Android view as a button control and reaches it through two casts: pButton for a plain
 * Button and pImageButton for an ImageButton, each null when the view is the other kind. Image
 * setters load drawables either from app resources, decoded at reduced size to come near 300 by
 * 300, or from JPEG files in external storage, shrunk to a 40 by 40 thumbnail. Text, weight and
 * background setters write straight to the matching view. A tab orientation value is kept for
 * menu-bar use.
 */
using System;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Button = Android.Widget.Button;
using View = Android.Views.View;
using Android.Graphics.Drawables;
using Java.IO;
using Android.OS;

namespace GUILayer
{
    /// <summary>
    /// A GUI Button Component
    /// </summary>
    public class PIButton : PIControl
    {
        /// <summary>
        /// Indicates which orientation (Left or Right or Normal) the Button parameter has. Used for Menu Bar.
        /// </summary>
        public enum ETabButtonOrientation
        {
            Normal = 1, //Button = Normal
            Left = 2, //Button has arrow at left side
            Right = 3, //Button has arrow at the right side
        }

        /// <summary>
        /// Null when the wrapped view is not a Button, so the members that use it expect a
        /// Button-backed control.
        /// </summary>
        private Button pButton
        {
           get
           {
               return pView as Button;
           }
        }

        private ImageButton pImageButton
        {
            get
            {
                return pView as ImageButton;
            }
        }

        /// <summary>
        /// Constructor of GUI Button component.
        /// </summary>
        /// <param name="btn">a panel like button</param>
        private PIButton(PIForm parent, View btn)
            : base(parent, btn)
        {
        }

        /// <summary>
        /// Does nothing unless the wrapped view is an ImageButton; imageSource is a drawable
        /// resource name looked up through PIResources.
        /// </summary>
        public void SetImageResource(string imageSource)
        {
            if (pImageButton != null)
            {
                // Goes through decodeSampledBitmapFromResource so a large drawable is not loaded
                // at full size before it becomes the background.
                BitmapDrawable ad = new BitmapDrawable(decodeSampledBitmapFromResource(PIResources.GetDrawableResource(imageSource),300,300));
                pImageButton.SetBackgroundDrawable(ad);
            }
        }

        public void SetImageThumbnailResource(string imageSource)
        {
            if (pImageButton != null)
            {
                // The path is the MobileTrackPics folder in external storage plus
                // Image_<imageSource>.jpg, so imageSource "7" reads Image_7.jpg.
                File file = new File(new File(Android.OS.Environment.ExternalStorageDirectory, "MobileTrackPics"), string.Format("Image_{0}.jpg", imageSource));
                BitmapFactory.Options options = new BitmapFactory.Options();
                // Decodes at a quarter of each dimension, because the later 40 by 40 thumbnail
                // needs far less than the full photo.
                options.InSampleSize = 4;
                options.InJustDecodeBounds = false;
                options.InPurgeable = true;
                options.InInputShareable = true;
                options.InPreferredConfig = Bitmap.Config.Argb8888;
                Bitmap b = BitmapFactory.DecodeFile(file.AbsolutePath, options);
                file.Dispose();
                // The decoded bitmap is passed to PIImage.rotate with 90, and
                // Thumbnail.extractThumbnail then cuts the result to 40 by 40.
                BitmapDrawable ad = new BitmapDrawable(Thumbnail.extractThumbnail(PIImage.rotate(b, 90), 40, 40));
                pImageButton.SetBackgroundDrawable(ad);
                // Recycled only after the drawable has been built from the rotated thumbnail.
                b.Recycle();
            }
        }

        public void SetWeight(int weights)
        {
            // Width 0 plus a weight lets the LinearLayout share space by weight; the height is 55
            // dp converted to pixels by PIDevice.
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(0, PIDevice.GetValueForDP(55));
            layoutParams.Weight = weights;
            pImageButton.LayoutParameters = layoutParams;
        }

        public void SetBackgroundAlpha(int alpha)
        {
            pButton.Background.SetAlpha(alpha);
        }

        public void SetBackgroundResource(int resource)
        {
            pImageButton.SetBackgroundResource(resource);
        }

        public void SetBackgroundImage(string resource)
        {
            pImageButton.SetBackgroundResource(PIResources.GetDrawableResource(resource));
        }

        public void SetNormalButtonBackgroundResource(int resource)
        {
            pButton.SetBackgroundResource(resource);
        }

        public string pLocalizeText
        {
            set
            {
                // The value is a string resource name resolved through PIResources, not the text
                // to display.
                pButton.Text = PIResources.GetStringResource(value);
            }
        }

        public string pText
        {
            set
            {
                pButton.Text = value;
            }
        }

        /// <summary>
        /// Reads the bounds filled in by a bounds-only decode and returns the smaller of the
        /// rounded height and width ratios, so neither side falls well below the request. Example:
        /// 1200 wide by 900 high against 300 by 300 gives widthRatio 4 and heightRatio 3, so it
        /// returns 3; an image no larger than the request returns 1.
        /// </summary>
        public int calculateInSampleSize(BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            int height = options.OutHeight;
            int width = options.OutWidth;

            int inSampleSize = 1;
            if (height > reqHeight || width > reqWidth)
            {
                int heightRatio = (int)System.Math.Round((float)height / (float)reqHeight);
                int widthRatio = (int)System.Math.Round((float)width / (float)reqWidth);
                inSampleSize = heightRatio < widthRatio ? heightRatio : widthRatio;
            }

            return inSampleSize;
        }

        public Bitmap decodeSampledBitmapFromResource(int resId, int reqWidth, int reqHeight)
        {
            BitmapFactory.Options options = new BitmapFactory.Options();
            // The first pass fills only OutWidth and OutHeight, so calculateInSampleSize can size
            // the second, real decode.
            options.InJustDecodeBounds = true;
            BitmapFactory.DecodeResource(PIActivity._pRes, resId, options);
            options.InSampleSize = calculateInSampleSize(options, reqWidth, reqHeight);
            options.InJustDecodeBounds = false;
            return BitmapFactory.DecodeResource(PIActivity._pRes, resId, options);
        }
        
        /// <summary>
        /// Get the string specified at the Tag parameter.
        /// </summary>
        public string pTabButtonTag
        {
            get
            {
                // Needs a Tag set on a Button-backed view.
                return pButton.Tag.ToString();
            }
        }

        /// <summary>
        /// Only stored and returned; nothing in this class reads it to change the button.
        /// </summary>
        private ETabButtonOrientation peButtonOrientation;

        /// <summary>
        /// Checks whether the button has an arrow
        /// </summary>
        public ETabButtonOrientation pButtonOrientation
        {
            get
            {
                return peButtonOrientation;
            }
            set
            {
                peButtonOrientation = value;
            }
        }
    }
}
