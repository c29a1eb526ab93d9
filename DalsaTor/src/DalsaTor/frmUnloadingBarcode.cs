/*
 * Runs a camera preview for scanning packages during unloading and collects the results for the
 * caller. InitForm wires the controls, and formShown later registers this form as the surface
 * callback. SurfaceCreated then opens the camera, picks preview size, focus and flash, and hands
 * frames to an UnloadingScanCameraListener along with the allowed barcode count and the expected
 * package units. SurfaceChanged starts the preview. Stop and close both release the camera and
 * pass m_pxlBarcodes to BarcodeReadingFinish; only stop also copies them into the application
 * lists.
 */
using Android.App;
using DatabaseLib;
using Android.Hardware;
using Android.Views;
using GUILayer;
using System;
using Android.Content;
using Fennenix.Mobil.BaseLib;
using ThreadInterface;
using System.Threading;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using System.Drawing;
using Android.Graphics.Drawables;
 
using GARRALIABarcodeReader;
using System.Linq;
using DalsaTor.NonGUI;
using ZXing;
using ZXing.Mobile;

namespace DalsaTor
{
	public class frmUnloadingBarcode : PIForm, ISurfaceHolderCallback, IBarcodeScanListener
	{
		const string TAG = "CameraDemo";
		Camera camera; // manage camera
		public static Camera currentCamera;
		PIButton buttonClick, buttonStart, buttonStop;
		PIButton btnClose;
		PIToogleButton btnTogTorch;
		public static PIButton btnLastBarcode;
		/// <summary>
		/// Colon-separated record of codes reported through barcodeRead; starts empty.
		/// </summary>
		string m_sScannedBarcodes=""; 

        public static int m_iVolumeBeep = 0;
		PILabel lblBarcode;
		public static PILabel lblScanTitle;
		 
		public static PILabel ordersLoadingScanText;
		/// <summary>
		/// Android focus mode value, applied only when the device lists it as supported.
		/// </summary>
		const String FOCUS_MODE_CONTINUOUS_PICTURE = "continuous-picture";
		public static int pi4PackageCount = 0;
		/// <summary>
		/// Shared by the stop and close handlers, so a tap on either one blocks the other within
		/// its time window.
		/// </summary>
		private long mLastClickTime;

		ISurfaceHolder mHolder;
		public static Context m_Context;
		public static int m_iAllowedBarcodes = 0;

		/// <summary>
		/// Preview size chosen in SurfaceCreated; it also sizes m_rgbData and is passed to the
		/// frame listener.
		/// </summary>
		int m_width;
		int m_height;
		int[] m_rgbData;
        public static List<IBarcodeScanListener> m_barcodeReadListenerList;
        public static List<string> m_lAlreadyScanned;
        public static Garralia.Brc.Android.BarcodeReader barcodeReader;

        /// <summary>
        /// Codes collected in this session; recreated in InitForm so each opening starts empty.
        /// </summary>
        public static List<CUnloadingBarcode> m_pxlBarcodes;
		public List<COrder> m_pxlOrders;
		public List<COrder> pxlOrders
		{
			get { return m_pxlOrders; }
			set { m_pxlOrders = value; }
		}
		public override int FormTag
		{
			get { return 134; }
		}
		public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}
		/// <summary>
		/// Static backing for isStartScan; when true, InitForm does not need pxlOrders. The
		/// write-only setter stores the value on the class, so it carries over to later instances
		/// until set again.
		/// </summary>
		public static bool pbIsStartScan;
		public bool isStartScan
		{
			set { pbIsStartScan = value; }
		}
		public static bool pbIsUnloadingScan;
		public bool isUnloadingScan
		{
			set { pbIsUnloadingScan = value; }
		}
        public bool pbAddBarcodes;

        public bool pbCheckOrders = true;
        public static PISpinnerAdvanced<string> cmbPackageStatus;
        public List<CPackageUnit> pxlPackageUnits;
        public System.Action<List<CUnloadingBarcode>> BarcodeReadingFinish;

		public override void InitForm()
		{
            CMTGeneralSettings generalSettings = CDriver.GetCurrentDriver().pGeneralSettings;

            // Outside a start scan, pxlOrders must be set before InitForm; the package units of
            // all orders become one list for the frame listener and the counter.
            if (!pbIsStartScan)
            {
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
            }
            // The camera surface is set up only after the form is shown.
            FormShown += formShown;

			lblScanTitle = GetControl<PILabel>("lblScanTitle");
			lblScanTitle.pLocalizeText = "UnloadingScanTitleText";
			lblBarcode = GetControl<PILabel>("lblLastBarcode");
			ordersLoadingScanText = GetControl<PILabel>("ordersLoadingScanText");
			btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
			cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");
		
			m_sScannedBarcodes = "";
			m_iVolumeBeep = 1;
			// The allowed barcode count comes from the configuration and is handed to the frame
			// listener.
			m_iAllowedBarcodes = CConfig.pCurrent.pi4AllowedBarcodes;

			m_Context = GUILayer.PIActivity.pLastCreatedForm.ApplicationContext;
            m_barcodeReadListenerList = new List<IBarcodeScanListener>();
            m_lAlreadyScanned = new List<string>();
			m_pxlBarcodes = new List<CUnloadingBarcode>();
			pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
			// The counter starts from the application-wide pBarcodeScanned count, not from this
			// form's empty list.
			ordersLoadingScanText.pText = Application.pBarcodeScanned.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
			// Unloading scans hide the status picker; other scans offer every position status
			// except key "-1" and preselect pi4PackageUnitStatusOk.
			if (pbIsUnloadingScan)
			{
				cmbPackageStatus.pbVisible = false;
			}
			else
			{
				cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());
				cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
			}

			btnTogTorch = GetControl<PIToogleButton>("toggleButton");
			btnTogTorch.pChecked = false;
            // The toast shows the button text read before the flash is switched; setTorch needs an
            // open camera.
            btnTogTorch.Click += (object sender, EventArgs e) =>
			{
                string fText = btnTogTorch.pText.ToString();
				if (btnTogTorch.pChecked)
				{
					setTorch(true);
				}
				else
				{
					setTorch(false);
				}
				Toast.MakeText(GUILayer.PIActivity.pLastCreatedForm.ApplicationContext, fText, ToastLength.Short).Show();
			};


			buttonStop = GetControl<PIButton>("buttonStop");
			buttonStop.Click += (sender, e) =>
			{
				// Ignores taps within 2000 ms of the last stop or close tap; the camera is
				// released before the result is handed over.
				if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000)
				{
					return;
				}
				mLastClickTime = SystemClock.ElapsedRealtime();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Barcode Reader ok button"));
				stopCamera();
				// Stop is the only path that copies collected codes into the application lists.
				foreach (CUnloadingBarcode barcode in m_pxlBarcodes)
				{
					Application.pScannedBarcodes.Add(barcode.psBarcode);
					Application.pUnloadingBarcodeScanned.Add(barcode);
				}
				BarcodeReadingFinish(m_pxlBarcodes);
			};


			btnClose = GetControl<PIButton>("btnClose"); ;
			btnClose.Click += (sender, e) =>
			{
				// Close uses a 1000 ms window and hands over the same list without copying it, so
				// the caller still receives whatever was collected.
				if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
				{
					return;
				}
				mLastClickTime = SystemClock.ElapsedRealtime();
				stopCamera();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Barcode Reader cancel button"));
				BarcodeReadingFinish(m_pxlBarcodes);
			};
		}
		public string GetRes(string res)
		{
			return new PIResourceStrings().GetStringResource(res);
		}

		private void formShown(object sender, EventArgs e)
		{
            // Registering here, after the form is shown, is what lets the surface callbacks open
            // the camera; the listener list is also recreated.
            PISurfaceView sfv = GetControl<PISurfaceView>("surfaceView1");
			ISurfaceHolder holder = sfv.pHolder;
			holder.AddCallback(this);
			holder.SetType(SurfaceType.PushBuffers);

            m_barcodeReadListenerList = new List<IBarcodeScanListener>();
        }
        public static System.Action<string> ShowUnloadingChooseDlg;

        /// <summary>
        /// Converts the display rotation to degrees and combines it with the sensor mount angle.
        /// For a front camera on other devices the sum is mirrored: sensor 270 with display 0 gives
        /// 270, then (360 - 270) % 360 = 90.
        /// </summary>
        public static void setCameraDisplayOrientation(Activity activity, int cameraId, Camera camera)
		{
			Camera.CameraInfo info = new Camera.CameraInfo();
			Camera.GetCameraInfo(cameraId, info);
			SurfaceOrientation rotation = activity.WindowManager.DefaultDisplay.Rotation;
			int degrees = 0;
			switch (rotation)
			{
				case SurfaceOrientation.Rotation0:
					degrees = 0;
					break;

				case SurfaceOrientation.Rotation90:
					degrees = 90;
					break;
				case SurfaceOrientation.Rotation180:
					degrees = 180;
					break;
				case SurfaceOrientation.Rotation270:
					degrees = 270;
					break;
			}
			int result;
			// On Nexus devices and for the back camera the sensor rotation is offset by the display rotation; for example
			// a sensor at 90 with display at 270 gives (90 - 270 + 360) % 360 = 180.
			if (Application.peManufacturer == Application.EManufacturer.Nexus || info.Facing == CameraFacing.Back)
			{
				result = (info.Orientation - degrees + 360) % 360;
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
			// Reapplies the current parameters, recomputes the orientation for camera 0 and starts
			// the preview; preview begins only here, after SurfaceCreated has bound the holder.
			Camera.Parameters parameters = camera.GetParameters();

			camera.SetParameters(parameters);
            // Camera id 0 is passed for orientation lookup, matching the default camera that
            // SurfaceCreated opens with Camera.Open().
            setCameraDisplayOrientation(base.GetMForm(), 0, camera);

            camera.StartPreview();
		}

		public void SurfaceCreated(ISurfaceHolder holder)
		{
			camera = Camera.Open();

			Camera.Parameters parameters = camera.GetParameters();

			camera.SetPreviewDisplay(holder);

            // The fixed 90 is replaced straight away by the computed orientation.
            camera.SetDisplayOrientation(90);
 

            setCameraDisplayOrientation(base.GetMForm(), 0, camera);
             

            parameters.PreviewFormat = Android.Graphics.ImageFormatType.Nv21;

			// Walks a list such as "1920x1080,1280x720,640x480" in order, setting each size at
			// least 800 wide and stopping at the first narrower one, so the last wide entry wins:
			// 1280x720 here. If the first entry is narrower, the camera's default size stays.
			// Entries without an "x" are skipped, and int.Parse throws on non-numeric parts.
			String previewSizeValueString = parameters.Get("preview-size-values");
			if (previewSizeValueString != null && previewSizeValueString.Length > 0)
			{
				foreach (string size in previewSizeValueString.Split(new char[] { ',' }, StringSplitOptions.None))
				{
					string[] strResolution = size.Split(new char[] { 'x' }, StringSplitOptions.None);
					if (strResolution.Length > 1)
					{
						Camera.Size resolution = new Camera.Size(camera, int.Parse(strResolution[0]), int.Parse(strResolution[1]));
						if (resolution.Width < 800)
							break;
						parameters.SetPreviewSize(resolution.Width, resolution.Height);
					}
				}
			}

			// Reads back the chosen size; the buffer holds one int per pixel, for example 1280 *
			// 720 = 921600.
			m_width = parameters.PreviewSize.Width;
			m_height = parameters.PreviewSize.Height;

            if (parameters.SupportedFocusModes.Contains(FOCUS_MODE_CONTINUOUS_PICTURE))
			{
				parameters.FocusMode = FOCUS_MODE_CONTINUOUS_PICTURE;
			}

			// Flash starts off, matching the unchecked torch toggle.
			parameters.FlashMode = "off";

			m_rgbData = new int[m_width * m_height];

			camera.SetParameters(parameters);
            CDriver cDriver = CDriver.GetCurrentDriver();
            CMTGeneralSettings configurationServerSettings = null;
            // Without a current driver the listener receives null settings.
            if (cDriver != null)
            {
                 configurationServerSettings = cDriver.pGeneralSettings;
            }
   
            // Frames go to the listener with the static barcodeReader, the context captured in
            // InitForm and this form's package units.
            camera.SetPreviewCallback(new UnloadingScanCameraListener(this, barcodeReader, m_Context, m_width, m_height, m_iAllowedBarcodes, pxlPackageUnits, configurationServerSettings));
		}
 
		/// <summary>
		/// Clears the callback before stopping the preview and releasing the camera, then nulls it
		/// so stopCamera and any later destroy do nothing.
		/// </summary>
		public void SurfaceDestroyed(ISurfaceHolder holder)
		{
			if (camera != null)
			{
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;
			}
			if (null != barcodeReader)
			{ barcodeReader = null; }

		}

		//switch light
		public void setTorch(bool state)
		{
			// Works on the camera opened in SurfaceCreated; "torch" keeps the flash lit and "off"
			// switches it off.
			Camera.Parameters p = camera.GetParameters();
			if (state)
				p.FlashMode = "torch";
			else
				p.FlashMode = "off";

			camera.SetParameters(p);
		}

		/// <summary>
		/// Resets the last-barcode button to light gray and restarts the preview on the static
		/// currentCamera when one is set, not on this form's camera field.
		/// </summary>
		public void StartCameraAgain()
		{
			btnLastBarcode.pText = "";
			btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
			btnLastBarcode.SetBackgroundAlpha(120);
			if (currentCamera != null)
			{ currentCamera.StartPreview(); }
		}
		/// <summary>
		/// Same release steps as SurfaceDestroyed; barcodeReader is cleared only when a camera was
		/// open.
		/// </summary>
		public void stopCamera()
		{
			if (camera != null)
			{
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;
				barcodeReader = null;
			}
		}
 
        /// <summary>
        /// Scan listener callback: shows the code and appends it, so reading "A" then "B" leaves
        /// ":A:B".
        /// </summary>
        public void barcodeRead(BarcodeReadEvent e, String barcode)
        {
            lblBarcode.pText = barcode;
            m_sScannedBarcodes = m_sScannedBarcodes + ":" + barcode;
        }


    }
}
