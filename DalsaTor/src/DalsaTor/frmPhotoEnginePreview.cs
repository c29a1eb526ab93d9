/*
 * Confirmation form that shows a captured photo and reports the user's choice through
 * SavePreviewAction. PhotoData must be set before the form is shown, because InitForm decodes it
 * right away. On HUAWEI the photo is decoded at full size. On Nexus it is downsampled, rotated 180
 * degrees, and PhotoData is replaced by a PNG. Other devices get a downsampled decode. The Back
 * button passes PhotoData on to keep it, Delete passes null to discard it, and a decoding failure
 * or missing data logs and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Android.Graphics;
using System.IO;
using Android.Content;

namespace DalsaTor
{
	public class frmPhotoEnginePreview : PIForm
	{

		public Action<byte[]> SavePreviewAction;
		public PIButton btnPreviewDelete;
		public bool isNormalClosing;
		private PIImage imgPreviewPicture;
		private Bitmap bitmap;
		private byte[] bitmapData;
		long mLastClickTime = 0;
		long mLastClickTime2 = 0;

		public byte[] PhotoData
		{
			get;
			set;
		}

		public override int FormTag
		{
			get
			{
				return (int)EFormTag.PhotoPreview;
			}
		}

		public override void InitForm()
		{
			PIButton btnPreviewBack = GetControl<PIButton>("btnPreviewBack");
			btnPreviewBack.Click += btnPreviewBack_Click;

			btnPreviewDelete = GetControl<PIButton>("btnPreviewDelete");
			btnPreviewDelete.Click += btnPreviewDelete_Click;
			imgPreviewPicture = GetControl<PIImage>("imgPreviewPicture");

			if (PhotoData != null)
			{
				try
				{
					if (Application.peManufacturer == Application.EManufacturer.HUAWEI)
					{
						bitmap = BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length);
					}
					else
					{

						if (Application.peManufacturer == Application.EManufacturer.Nexus)
						{
							BitmapFactory.Options options = new BitmapFactory.Options();
							// A bounds-only decode fills OutWidth and OutHeight without allocating
							// pixels.
							options.InJustDecodeBounds = true;
							bitmap = BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length, options);
							options.InSampleSize = calculateInSampleSize(options, 600, 800);
							options.InJustDecodeBounds = false;
							bitmap = RotateBitmap(BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length, options), 180);
							MemoryStream stream = new MemoryStream();
							// PNG is lossless, so the quality argument is ignored. Replacing
							// PhotoData means Back hands on this rotated, downsampled PNG rather
							// than the camera's bytes.
							bitmap.Compress(Bitmap.CompressFormat.Png, 0, stream);
							Byte[] byteArray = stream.ToArray();
							PhotoData = byteArray;
						}
						else
						{
							BitmapFactory.Options options = new BitmapFactory.Options();
							options.InJustDecodeBounds = true;
							bitmap = BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length, options);
							options.InSampleSize = calculateInSampleSize(options, 600, 800);
							options.InJustDecodeBounds = false;
							bitmap = BitmapFactory.DecodeByteArray(PhotoData, 0, PhotoData.Length, options);
						}
					}

					MemoryStream xstream = new MemoryStream();
					bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, xstream);
					bitmapData = xstream.ToArray();
					imgPreviewPicture.SetRotetedBitmap(bitmap);
					System.GC.Collect();
				}
				catch (Exception ex)
				{
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception show preview image:" + ex.StackTrace));
					Close(true);
				}
			}
			else
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "PhotoData is null"));
				Close(true);
			}
		}

		public static Bitmap RotateBitmap(Bitmap source, float angle)
		{
			Matrix matrix = new Matrix();
			matrix.PostRotate(angle);
			// The rotation matrix is applied while copying with filtering; a 180-degree turn keeps
			// the width and height.
			return Bitmap.CreateBitmap(source, 0, 0, source.Width, source.Height, matrix, true);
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
		/// Returns the largest power of two that keeps both halved dimensions above the request.
		/// For 3264x2448 against 600x800: half is 1632x1224, so 1224&gt;800 and 1632&gt;600 give 2;
		/// then 612&gt;800 fails, so the result is 2. An image already within both bounds gets 1.
		/// </summary>
		public static int calculateInSampleSize(
			BitmapFactory.Options options, int reqWidth, int reqHeight)
		{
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

		void btnPreviewDelete_Click(object sender, EventArgs e)
		{

			// Each button has its own 1000 ms debounce timestamp.
			if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
			{
				return;
			}

			mLastClickTime = SystemClock.ElapsedRealtime();

			System.GC.Collect();
			imgPreviewPicture = null;
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Picture preview closed Picture not saved"));
			// Null tells the owner to discard the photo; the owner then closes this form.
			SavePreviewAction(null);
		}

		void btnPreviewBack_Click(object sender, EventArgs e)
		{

			if (SystemClock.ElapsedRealtime() - mLastClickTime2 < 1000)
			{
				return;
			}

			mLastClickTime2 = SystemClock.ElapsedRealtime();

			System.GC.Collect();


			imgPreviewPicture = null;
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Picture preview closed, Picture saved"));
			// For Nexus this is the re-encoded PNG; otherwise it is the original capture bytes.
			SavePreviewAction(PhotoData);

		}
	}






}
