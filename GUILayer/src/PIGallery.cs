/*
 * Shows images from the MobileTrackPics folder on external storage in a Gallery strip, plus a
 * larger preview. initLayout must run before FillGallery, which inflates the gallery layout, binds
 * an ImageAdapter over the given file names and hooks item clicks. A click frees the previous
 * preview bitmap and then decodes the chosen file at reduced size. It rotates the image by 90
 * degrees and shows it in the "image1" image control. ImageAdapter decodes its thumbnails the same
 * way.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.IO;
using System;
using System.Collections.Generic;

namespace GUILayer
{
    public class PIGallery : PIControl
    {
        #region Attribute

        /// <summary>
        /// File names relative to the MobileTrackPics folder, indexed by gallery position on click.
        /// </summary>
        public List<string> pxlImagesPaths { get; set; }


        #endregion

        #region Propertie

        private LinearLayout pLinearLayout { get { return pView as LinearLayout; } }
        private Gallery pGallery;

        private PIImage imageView;
        private int itemBackground;
        /// <summary>
        /// The current preview; FreeImageMemory recycles it before the next one is decoded.
        /// </summary>
        private Bitmap preview_bitmap;
        #endregion

        int count = 1;

        private Context pContext;

        private int m_pi4ResourceId;

        #region Constructor

        private PIGallery(PIForm parent, Android.Views.View btn)
            : base(parent, btn)
        {
            // The context comes from the parent form and is used to build the adapter.
            pContext = parent.GetMForm();
        }

        #endregion

        #region Methode 

        public void initLayout(string resource)
        {
            // Must run before FillGallery, which inflates this layout id.
            m_pi4ResourceId = PIResources.GetLayoutResource(resource);
        }

        public void FillGallery(List<String> m_xlImagesPaths)
        {
            imageView = GetControl<PIImage>("image1");
            // The container supplies layout parameters only; false keeps the inflated view
            // unattached.
            Android.Views.View btn_screen = (Android.Views.View)PIActivity.pLastCreatedForm.LayoutInflater.Inflate(m_pi4ResourceId, pLinearLayout, false);
            PIGallery.FromView<PIGallery>(pForm, btn_screen);
            // The inflated layout's root must be a Gallery, or the cast throws.
            pGallery = (Gallery)btn_screen;
            this.pxlImagesPaths = m_xlImagesPaths;
            pGallery.Adapter = new ImageAdapter(pContext, m_xlImagesPaths);
            pGallery.ItemClick += gallery_ItemClick;

        }

        private void gallery_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            String root = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            root += "/MobileTrackPics/";

            // The old preview is released before decoding, so two previews are never held at once.
            FreeImageMemory();
            
            BitmapFactory.Options opt = new BitmapFactory.Options();
            opt.InPreferredConfig = Bitmap.Config.Argb8888; /* 32bit image, required for 3D accelerated graphics support, otherwise get transparent image*/
            // A sample size of 4 decodes at a quarter of each side: a 4000x3000 photo becomes
            // 1000x750, and the 90 degree turn below makes it 750x1000.
            opt.InSampleSize = 4;

            Matrix matrix = new Matrix();
            matrix.PostRotate(90);

            // DecodeFile returns null when the file is missing or unreadable, and the preview
            // then stays empty.
            preview_bitmap = BitmapFactory.DecodeFile(root + pxlImagesPaths[e.Position], opt);
            if (preview_bitmap == null)
                return;
            // The rotated copy becomes the preview that FreeImageMemory later recycles.
            preview_bitmap = Bitmap.CreateBitmap(preview_bitmap, 0, 0, preview_bitmap.Width, preview_bitmap.Height, matrix, true);
            imageView.SetImageBitmap(preview_bitmap);
        }

        private void FreeImageMemory()
        {

            //Set ImageBitmap to null first and then recycle()!

            imageView.SetImageBitmap(null);
            
            // Recycle frees the native pixels and Dispose frees the managed wrapper; setting the
            // field to null keeps a second call from recycling it again.
            if (preview_bitmap != null)
            {
                preview_bitmap.Recycle();
                preview_bitmap.Dispose();
                preview_bitmap = null;
                
            }

            
        }

        #endregion

        


    }

    /// <summary>
    /// Supplies one thumbnail view per file name, decoded from the same folder and rotated the same
    /// way as the preview.
    /// </summary>
    public class ImageAdapter : BaseAdapter
    {
        public List<string> pImagePaths { get; set; }

        Context context;
        int itemBackground;

        public ImageAdapter(Context c, List<string> paths)
        {
            pImagePaths = paths;

            context = c;

            // Reads the gallery item background from the MyGallery styleable, with 0 if it is
            // unset; the TypedArray is recycled right after, as Android requires.
            TypedArray styledAttributes = context.ObtainStyledAttributes(new []{PIResources.GetStyleableResource("MyGallery")});
            itemBackground = styledAttributes.GetResourceId(PIResources.GetStyleableResource("MyGallery_android_galleryItemBackground"), 0);
            styledAttributes.Recycle();
        }

        #region implemented abstract members of BaseAdapter

        public override int Count
        {
            get
            {
                return pImagePaths.Count;
            }
        }

        /// <summary>
        /// Returns the position itself, not the path or a bitmap.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {

                String path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                path += "/MobileTrackPics/";

                BitmapFactory.Options opt = new BitmapFactory.Options();
                opt.InPreferredConfig = Bitmap.Config.Argb8888; /* 32bit image, required for 3D accelerated graphics support, otherwise get transparent image*/
                opt.InSampleSize = 4;
                Bitmap bmp = BitmapFactory.DecodeFile(path + pImagePaths[position], opt);

                Matrix matrix = new Matrix();
                matrix.PostRotate(90);

                // A missing or unreadable file leaves bmp null, and the thumbnail is then shown
                // without an image.
                if (bmp != null)
                    bmp = Bitmap.CreateBitmap(bmp, 0, 0, bmp.Width, bmp.Height, matrix, true);

                ImageView image = new ImageView(context);

                image.SetImageBitmap(bmp);
                // Each thumbnail is laid out at 350 by 350 pixels, whatever the bitmap's size.
                image.LayoutParameters = new Gallery.LayoutParams(350, 350);

                image.SetBackgroundResource(itemBackground);


                return image;
            }

            return convertView;
        }

        #endregion
    }


}
