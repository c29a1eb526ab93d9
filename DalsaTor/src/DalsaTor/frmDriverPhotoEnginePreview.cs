/*
 * Shows the photo just taken and lets the user keep or discard it. InitForm decodes PhotoData at
 * reduced resolution, re-encodes it as JPEG for saving and displays it rotated. Back passes the
 * re-encoded bytes to SavePreviewAction and Delete passes null; the caller decides what happens
 * next, including closing this form. Missing or undecodable photo data closes the form at once.
 */
using System;
using System.Linq;
using GUILayer;
using DatabaseLib;
using System.Collections.Generic;
using Android.Content;
using Android.App;
using Android.OS;
using Android.Content.PM;
using Android.Net;
using Android.Media;
using Android.Graphics;
using System.Drawing;
using Android.Views;
using System.Threading;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public class frmDriverPhotoEnginePreview : PIForm
    {
        private long mLastClickTime = 0;
        private long mLastClickTime2 = 0;
        /// <summary>
        /// Set by the caller before Show; receives the bytes to keep, or null to discard.
        /// </summary>
        public Action<byte[]> SavePreviewAction;
        public PIButton btnPreviewDelete;
        public bool isNormalClosing = false;
        PIImage imgPreviewPicture;
        public byte[] PhotoData { get; set; }

        private Android.Graphics.Bitmap bitmap;
        private byte[] bitmapData;

        public override int FormTag
        {
            get
            {
                return 200;
            }
        }

        public override void InitForm()
        {


            PIButton btnPreviewBack = GetControl<PIButton>("btnPreviewBack");
            btnPreviewBack.Click += btnPreviewBack_Click;


            btnPreviewDelete = GetControl<PIButton>("btnPreviewDelete");
            btnPreviewDelete.Click += btnPreviewDelete_Click;

            imgPreviewPicture = GetControl<PIImage>("imgPreviewPicture");

            // PhotoData is read during initialisation, so it must be set before the form is shown.
            if (PhotoData != null)
            {
                try
                {
                    BitmapFactory.Options o = new BitmapFactory.Options();
                    // This first pass only fills OutWidth and OutHeight, so the sample size can be
                    // chosen before any pixels are decoded.
                    o.InJustDecodeBounds = true;
                    bitmap = BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length, o);
                    o.InSampleSize = calculateInSampleSize(o, 600, 800);

                    o.InJustDecodeBounds = false;
                    bitmap = BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length, o);
                    using (var stream = new System.IO.MemoryStream())
                    {
                        // The kept file gets this downsampled, quality-100 re-encoding, not the
                        // original camera bytes.
                        bitmap.Compress(Android.Graphics.Bitmap.CompressFormat.Jpeg, 100, stream);
                        bitmapData = stream.ToArray();
                    }


                    // bitmapData was encoded before this call, so the rotation here does not reach
                    // the saved bytes.
                    imgPreviewPicture.SetRotetedBitmap(bitmap, -(90));

                    GC.Collect();
                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception show preview image:" + ex.StackTrace));

                    Close(true);
                }
            }
            else
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "PhotoData is null"));
                Close(true);
            }
        }

        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        /// <summary>
        /// Doubles the factor while half the height and half the width, each divided by it, stay
        /// above the requested height and width; images already within limits get 1. Example: 3264
        /// wide, 2448 high, requested 600 by 800: halves are 1632 and 1224; factor 1 passes (1224
        /// &gt; 800, 1632 &gt; 600), factor 2 fails (612 ≤ 800), so 2 is returned.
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

                // Calculate the largest inSampleSize value that is a power of 2 and keeps both
                // height and width larger than the requested height and width.
                while ((halfHeight / inSampleSize) > reqHeight
                        && (halfWidth / inSampleSize) > reqWidth)
                {
                    inSampleSize *= 2;
                }
            }

            return inSampleSize;
        }


        private void btnPreviewDelete_Click(object sender, EventArgs e)
        {
            // Delete and Back keep separate timestamps, so each is debounced by one second on its
            // own.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
            {
                return;
            }
            mLastClickTime = SystemClock.ElapsedRealtime();

            GC.Collect();
            imgPreviewPicture = null;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Picture preview closed Picture not saved"));
            // null tells the photo engine to discard the picture and restart the camera preview.
            SavePreviewAction(null);


        }

        private void btnPreviewBack_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickTime2 < 1000)
            {
                return;
            }
            mLastClickTime2 = SystemClock.ElapsedRealtime();

            GC.Collect();
            imgPreviewPicture = null;
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Picture preview closed, Picture saved"));

            // Hands over the JPEG bytes re-encoded in InitForm, which the photo engine writes to a
            // file.
            SavePreviewAction(bitmapData);
        }
    }
}
