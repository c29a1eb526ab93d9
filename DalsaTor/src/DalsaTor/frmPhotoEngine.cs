/*
 * Camera form that shows a live preview on a surface view, takes a photo and hands the result back
 * through PhotoEngineFinish. InitForm wires the buttons and FormShown. When the form is shown it
 * registers itself as the surface callback. SurfaceCreated opens and configures the camera, and
 * SurfaceChanged sets the orientation and starts the preview. The photo button leads to
 * OnPictureTaken, which opens frmPhotoEnginePreview. That form's answer comes back in
 * PreviewAction, which either saves a JPEG named by a new GUID and finishes, or restarts the
 * preview. All paths share the single camera field, which stopCamera and SurfaceDestroyed release
 * and set to null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using GUILayer;
using DatabaseLib;
using Console = System.Console;
using Environment = Android.OS.Environment;

namespace DalsaTor
{
	public class frmPhotoEngine : PIForm, ISurfaceHolderCallback, Android.Hardware.Camera.IPictureCallback
	{
		public override void InitForm()
		{
			if (pxlOrders != null)
			{
				// Flattens the package units of every order into one list. When pxlOrders is null,
				// pxlPackageUnits stays null.
				pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
			}

			FormShown += formShown;
			// m_Context is static, so every instance shares it; it is passed on to the preview
			// listener.
			m_Context = ((Context)PIActivity.pLastCreatedForm).ApplicationContext;

			btnClose = GetControl<PIButton>("btnClose");
			btnClose.Click += delegate
			{
				btnClose.pbEnabled = false;
				stopCamera();
				// PhotoEngineFinish must be assigned before the form is used. An empty string
				// means no photo was kept.
				PhotoEngineFinish("");
			};

			btnPhoto = GetControl<PIButton>("btnPhoto");
			btnPhoto.Click += btnPhoto_Click;
		}

		public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}

		long mLastClickTime = 0;


		void btnPhoto_Click(object sender, EventArgs e)
		{

			// Ignores taps within 1000 ms of the last accepted one. For example, a second tap 600
			// ms later does nothing.
			if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
			{
				return;
			}

			mLastClickTime = SystemClock.ElapsedRealtime();

			// The button stays disabled until PreviewAction re-enables it on discard. Only the
			// third callback, for JPEG data, is supplied, so OnPictureTaken receives JPEG bytes.
			btnPhoto.pbEnabled = false;
			camera.TakePicture(null, null, this);

		}

		public override int FormTag
		{
			get
			{
				return (int)EFormTag.Camera;
			}
		}

		void formShown(object sender, EventArgs e)
		{
			var holder = GetControl<PISurfaceView>("surfaceView1").pHolder;
			holder.AddCallback(this);
			holder.SetType(SurfaceType.PushBuffers);
		}
		/// <summary>
		/// Combines the display rotation in degrees with the sensor orientation of camera id 1,
		/// using a formula chosen per manufacturer. Nexus with sensor 90 and rotation 90 gives
		/// (90-90+360)%360 = 0. The default case with sensor 270 and rotation 0 gives 270, then
		/// (360-270)%360 = 90. Adding 360 keeps the Nexus result non-negative.
		/// </summary>
		public static void setCameraDisplayOrientation(Android.App.Activity activity,
			int cameraId, Android.Hardware.Camera camera)
		{
			Android.Hardware.Camera.CameraInfo info = new Android.Hardware.Camera.CameraInfo();
			Android.Hardware.Camera.GetCameraInfo(cameraId, info);
			SurfaceOrientation rotation = activity.WindowManager.DefaultDisplay.Rotation;
			int degrees = 0;
			switch (rotation)
			{
				case SurfaceOrientation.Rotation0: degrees = 0; break;
				case SurfaceOrientation.Rotation90: degrees = 90; break;
				case SurfaceOrientation.Rotation180: degrees = 180; break;
				case SurfaceOrientation.Rotation270: degrees = 270; break;
			}

			int result;
			if (Application.peManufacturer == Application.EManufacturer.Nexus)
			{
				result = (info.Orientation - degrees + 360) % 360;
			}
			else if (Application.peManufacturer == Application.EManufacturer.CipherLab)
			{
				result = (info.Orientation + degrees) % 360;
			}
			else
			{
				result = (info.Orientation + degrees) % 360;
				result = (360 - result) % 360;  // compensate the mirror
			}
			camera.SetDisplayOrientation(result);
		}

		public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
		{
			//setting device orientation

			Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
			// Writes the current parameters back unchanged, then applies orientation before
			// starting the preview.
			camera.SetParameters(parameters);
			setCameraDisplayOrientation(GetMForm(), 1, camera);
			camera.StartPreview();
		}
		public static Context m_Context;
		private int m_width;
		private int m_height;
		private int[] m_rgbData;

		public void SurfaceCreated(ISurfaceHolder holder)
		{



			// get camera object
			camera = Android.Hardware.Camera.Open();      // attempt to get a Camera instance 

			Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
			camera.SetPreviewDisplay(holder);
			// This fixed 90 is overridden immediately by setCameraDisplayOrientation.
			camera.SetDisplayOrientation(90);

			setCameraDisplayOrientation(GetMForm(), 1, camera);

			foreach (Android.Hardware.Camera.Size size in parameters.SupportedPictureSizes)
			{
				Console.WriteLine("Available resolution: " + size.Width + " " + size.Height);
			}



			// Parses the raw "WxH,WxH" list. Each entry at or above the width threshold overwrites
			// the preview size, and the loop stops at the first entry below it. With
			// "1920x1080,1280x720,640x480" the result is 1280x720, or 1920x1080 on HUAWEI with its
			// 1920 threshold. If the first entry is already below the threshold, the default
			// preview size stays. A non-numeric part makes int.Parse throw.
			String previewSizeValueString = parameters.Get("preview-size-values");
			if (previewSizeValueString != null && previewSizeValueString.Length > 0)
			{
				String[] sizes = previewSizeValueString.Split(',');
				foreach (String size in sizes)
				{
					String[] widthXheight = size.Split('x');
					if (widthXheight.Length > 1)
					{
						Android.Hardware.Camera.Size device_supported_size = new Android.Hardware.Camera.Size(camera, int.Parse(widthXheight[0]), int.Parse(widthXheight[1]));
						if (Application.peManufacturer == Application.EManufacturer.HUAWEI)
						{
							if (device_supported_size.Width < 1920)
								break;
						}
						else
						{
							if (device_supported_size.Width < 800) break;
						}
						parameters.SetPreviewSize(device_supported_size.Width, device_supported_size.Height);
					}
				}
			}

			// These are read after the selection and size both m_rgbData and the listener.
			m_width = parameters.PreviewSize.Width;
			m_height = parameters.PreviewSize.Height;
			// Continuous focus is set only when supported; auto flash is set unconditionally.
			if (parameters.SupportedFocusModes.Contains("continuous-picture"))
			{
				parameters.FocusMode = "continuous-picture";
			}
			parameters.FlashMode = "auto";
			m_rgbData = new int[m_width * m_height];

			// compensate for HUAWEI:
			if (Application.peManufacturer == Application.EManufacturer.HUAWEI)
				parameters.SetPictureSize(m_width, m_height);

			// All changes, including the HUAWEI picture size equal to the preview size, take
			// effect in this single call.
			camera.SetParameters(parameters);
			camera.SetPreviewCallback(new CameraEngineListener(this, m_Context, m_width, m_height, camera));
		}

		public void SurfaceDestroyed(ISurfaceHolder holder)
		{         // Surface will be destroyed when we return, so stop the preview.
			// The null check lets this and stopCamera both run, for example Close followed by
			// surface teardown, without touching a released camera. The preview callback is
			// cleared first so the listener gets no frames after release.
			if (camera != null)
			{
				// Call stopPreview() to stop updating the preview surface.
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;
			}
		}

		public void stopCamera()
		{
			if (camera != null)
			{
				// Call stopPreview() to stop updating the preview surface.
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;
			}
		}

		private String testGuid;

		private Android.Hardware.Camera camera;
		const string TAG = "CameraEngine";

		private PIButton buttonClick;
		private PIButton buttonStart;
		private PIButton buttonStop;
		private PIButton btnClose;
		private PIButton btnPhoto;
		private ISurfaceHolder mHolder;

		public static PIFrameLayout frameLayout = null;


		public List<COrder> pxlOrders
		{
			get
			{
				return m_pxlOrders;
			}
			set
			{
				m_pxlOrders = value;
			}
		}

		public List<COrder> m_pxlOrders = null;


		public List<CPackageUnit> pxlPackageUnits = null;


		public Action<string> PhotoEngineFinish;

		private frmPhotoEnginePreview preview;

		public void OnPictureTaken(byte[] data, Android.Hardware.Camera camera)
		{
			// The camera parameter shadows the field. Stopping the preview freezes the view while
			// the confirmation form is open.
			preview = (frmPhotoEnginePreview)CreateForm(typeof(frmPhotoEnginePreview));
			camera.StopPreview();
			preview.PhotoData = data;
			PhotoData = data;
			preview.SavePreviewAction = PreviewAction;
			preview.Show(false);

		}

		public byte[] PhotoData
		{
			get;
			set;
		}

		private void PreviewAction(byte[] bitmapData)
		{
			// Non-null bytes mean keep the photo; null means discard it and return to live
			// preview.
			if (bitmapData != null)
			{
				// Saves into a MobileTrackPics folder on external storage, creating it if missing.
				Java.IO.File path1 = new Java.IO.File(Environment.ExternalStorageDirectory, "MobileTrackPics");

				if (!path1.Exists())
				{
					path1.Mkdirs();
				}
				testGuid = System.Guid.NewGuid().ToString();

				// Each save uses a new GUID, so the file name Image_{guid}.jpg is new each time;
				// that GUID is what the caller receives.
				FileStream os = new FileStream(path1 + Java.IO.File.Separator + String.Format("Image_{0}.jpg", testGuid), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
				os.Write(bitmapData, 0, bitmapData.Length);
				os.Flush();
				os.Close();
				System.GC.Collect();
				// The preview form is closed first; StopPreviewAndExit then releases the camera
				// and reports the GUID.
				preview.Close(true);
				StopPreviewAndExit(true, testGuid);
			}
			else
			{
				// The camera may already be released, so the preview restarts only when it still
				// exists.
				preview.Close(true);
				btnPhoto.pbEnabled = true;
				if (camera != null)
				{
					camera.StartPreview();
				}
			}
		}


		public void StopPreviewAndExit(bool ok, string guid)
		{
			stopCamera();
			PhotoEngineFinish(guid);
		}

	}


}
