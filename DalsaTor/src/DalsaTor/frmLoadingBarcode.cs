/*
 * Scans package barcodes with the camera while loading orders and hands the collected
 * CLoadingBarcode list back to the caller. InitForm builds the package-unit list from the orders,
 * fills the status spinner and wires the buttons; the surface callbacks then open the camera and
 * install a LoadingScanCameraListener with those package units and the driver's general settings.
 * A screen wake lock keeps the display on: it is taken in InitForm and in SurfaceCreated and
 * released in SurfaceDestroyed. The scan lists are static and created only when null, so their
 * entries persist from one opening of the form to the next.
 */
namespace DalsaTor
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Android.App;
	using Android.Content;
	using Android.Graphics.Drawables;
	using Android.Hardware;
	using Android.Net;
	using Android.OS;
	using Android.Preferences;
	using Android.Telephony;
	using Android.Util;
	using Android.Views;
	using Android.Widget;
	using Android.Media;
	using Android.Graphics;

	using Garralia.Brc.Android;
	using System.Threading;
	using ThreadInterface;

	using Fennenix.Mobil.BaseLib;


	using GUILayer;

	using ZXing.Mobile;
	using DatabaseLib;

	using Camera = Android.Hardware.Camera;



	/// <summary>
	/// Form hosting the loading scan; its own barcodeRead only updates a label and a
	/// colon-separated history string.
	/// </summary>
	public class frmLoadingBarcode : PIForm, ISurfaceHolderCallback, GARRALIABarcodeReader.IBarcodeScanListener
	{
		private const string TAG = "CameraDemo";

		private Camera camera;
		private PowerManager.WakeLock m_wakeLock;

		private PIButton buttonClick;
		private PIButton buttonStart;
		private PIButton buttonStop;
		private PIButton btnClose;
		private PIToogleButton btnTogTorch;
		public static PIButton btnLastBarcode;
		private string m_sScannedBarcodes;
		static public int m_iVolumeBeep;
		static public int m_iAllowedBarcodes;
        private PILabel lblBarcode;
        public static PILabel lblScanTitle;

        public static PILabel ordersLoadingScanText; 

		private const string FOCUS_MODE_CONTINUOUS_PICTURE = "continuous-picture";
		/// <summary>
		/// Total number of package units expected, shown in the progress text.
		/// </summary>
		public static int pi4PackageCount;
		private long mLastClickTime;
		private ISurfaceHolder mHolder;
		public static Context m_Context;

		public override int FormTag { get { return 135; } }

		private int m_width;
		private int m_height;
		private int[] m_rgbData;

		public static List<GARRALIABarcodeReader.IBarcodeScanListener> m_barcodeReadListenerList;
		/// <summary>
		/// Created only when null, so it keeps its entries from one opening of the form to the
		/// next.
		/// </summary>
		public static List<string> m_lAlreadyScanned;
		public static Garralia.Brc.Android.BarcodeReader barcodeReader;

		/// <summary>
		/// Barcodes collected for this loading; also created only when null, so it is not emptied
		/// between openings.
		/// </summary>
		public static List<CLoadingBarcode> m_pxlBarcodes;


		public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}

		/// <summary>
		/// Writes the static pbIsStartScan, so setting it on one instance affects all of them; it
		/// must be set before InitForm.
		/// </summary>
		public bool isStartScan
		{
			set { pbIsStartScan = value; }
		}
		public List<COrder> m_pxlOrders;

		public List<COrder> pxlOrders
		{
			get { return m_pxlOrders; }
			set { m_pxlOrders = value; }
		}


		public bool pbAddBarcodes;

		/// <summary>
		/// When false, InitForm derives pxlPackageUnits from pxlOrders; when true, pxlPackageUnits
		/// stays as the caller set it.
		/// </summary>
		public static bool pbIsStartScan;

		public static PISpinnerAdvanced<string> cmbPackageStatus;

		public List<CPackageUnit> pxlPackageUnits;

		/// <summary>
		/// pxlOrders, or pxlPackageUnits when a start scan is set, must be assigned before this
		/// runs; the camera is opened later in SurfaceCreated.
		/// </summary>
		public override void InitForm()
		{ 
			try
			{
				// A failure here is logged and the form opens without a wake lock, because every
				// later use checks m_wakeLock for null.
				var power = (PowerManager)((Android.Content.Context)PIActivity.pLastCreatedForm).GetSystemService(Context.PowerService);
				if (power != null)
				{
					m_wakeLock = power.NewWakeLock(WakeLockFlags.ScreenBright, "MOBILE TRACK");
					// The wake lock is released when the surface is destroyed and acquired again
					// when it is created. Failures are only logged, so the form still opens.
					m_wakeLock.Acquire();
				}
			}
			catch (Exception ex)
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "frmLoadingBarcode: Wakelock: " + ex.StackTrace));
			}

			var help = CDriver.GetCurrentDriver().pGeneralSettings;

			if (!pbIsStartScan)
            {
                // Flattens every order's package units into one list; throws if pxlOrders was not
                // assigned.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
            }



			FormShown += formShown;

            lblScanTitle = GetControl<PILabel>("lblScanTitle");
            lblScanTitle.pLocalizeText = "ScanTitleText";
            lblBarcode = GetControl<PILabel>("lblLastBarcode");
            ordersLoadingScanText = GetControl<PILabel>("ordersLoadingScanText");
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");

            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            m_sScannedBarcodes = "";
			m_iVolumeBeep = 7;
			m_iAllowedBarcodes = DatabaseLib.CConfig.pCurrent.pi4AllowedBarcodes;
            m_Context = PIActivity.pLastCreatedForm.ApplicationContext;
			m_barcodeReadListenerList = new List<GARRALIABarcodeReader.IBarcodeScanListener>();

			if (m_lAlreadyScanned == null)
			{
				m_lAlreadyScanned = new List<string>();
            }

			if (m_pxlBarcodes == null)
			{
				m_pxlBarcodes = new List<CLoadingBarcode>();
			}

			// A null package-unit list counts as zero expected packages.
			pi4PackageCount = (this.pxlPackageUnits != null) ? this.pxlPackageUnits.Count : 0;

			// Builds the progress text from the global scanned count and the expected total, e.g.
			// 3 scanned of 10 gives "3 <ScanPackageText1> 10 <ScanPackageText2>
			// <ScanPackageText3>".
			ordersLoadingScanText.pText = Application.pBarcodeScanned.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

			// Lists every position status except key "-1", showing the abbreviation with the code
			// key as the value.
			cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList<PISpinnerAdvancedItem<string>>());
			cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;



            btnTogTorch = GetControl<PIToogleButton>("toggleButton");
			btnTogTorch.pChecked = false;
			btnTogTorch.Click += (object sender, EventArgs e) =>
				{
					var toastMessage = btnTogTorch.pText.ToString();
					if (btnTogTorch.pChecked)
					{
						setTorch(true);
					}
					else
					{
						setTorch(false);
					}

					Android.Widget.Toast.MakeText(PIActivity.pLastCreatedForm.ApplicationContext, toastMessage, ToastLength.Short).Show();
				};

			buttonStop = GetControl<PIButton>("buttonStop");
			buttonStop.Click += (object sender, EventArgs e) =>
			{
				// A 2000 ms debounce, longer than the close button's, because confirming copies
				// barcodes into the global list.
				if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000) return;
				mLastClickTime = SystemClock.ElapsedRealtime();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.info, "Barcode Reader ok button"));
				stopCamera();
				// Appends the whole static list each time, including entries kept from earlier
				// openings.
				foreach (var packageUnit in m_pxlBarcodes)
				{
					Application.pBarcodeScanned.Add(packageUnit);
				}

				BarcodeReadingFinish(frmLoadingBarcode.m_pxlBarcodes);
			};

			btnClose = GetControl<PIButton>("btnClose");
			btnClose.Click += (object sender, EventArgs e) =>
			{
				if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000) return;
				mLastClickTime = SystemClock.ElapsedRealtime();
				stopCamera();
				Logging.AddMessage(new LogMessage(Logging.LogLevel.info, "Barcode Reader cancel button"));
				// Cancel hands back the same list as confirm but does not add its entries to
				// Application.pBarcodeScanned.
				BarcodeReadingFinish(frmLoadingBarcode.m_pxlBarcodes);
			};





		}

	public string GetRes(string res)
	{
		return new PIResourceStrings().GetStringResource(res);
	}



	public bool pbCheckOrders = true;

	/// <summary>
	/// Runs once the form is visible, so the surface view exists when the form adds itself as its
	/// callback; the listener list is replaced with an empty one here.
	/// </summary>
	private void formShown(object sender, EventArgs e)
	{
		var svAuftragslauf = GetControl<PISurfaceView>("surfaceView1");
		ISurfaceHolder holder = svAuftragslauf.pHolder;
		holder.AddCallback(this);

		#pragma warning disable CS0618 
		holder.SetType(SurfaceType.PushBuffers);
		#pragma warning restore CS0618 // Veraltet
		m_barcodeReadListenerList = new List<GARRALIABarcodeReader.IBarcodeScanListener>();
	}

	#region Camera
	public static void setCameraDisplayOrientation(Activity activity, int cameraId, Camera camera)
	{

		Camera.CameraInfo info = new Camera.CameraInfo();
		Camera.GetCameraInfo(cameraId, info);
		var rotation = activity.WindowManager.DefaultDisplay.Rotation;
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
		// Unlike the gate form, back-facing cameras also take the direct formula: a back camera at
		// 90 with the screen at 0 gives (90 - 0 + 360) % 360 = 90.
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
	#endregion

	#region ISurfaceHolderCallback

	/// <summary>
	/// Called whenever the size of the surface changes.
	/// </summary>
	public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
	{
		// Uses the camera opened in SurfaceCreated and recomputes the orientation for camera id 0,
		// which matches the back camera that Camera.Open picks.
		Camera.Parameters parameters = camera.GetParameters();
		camera.SetParameters(parameters);
		setCameraDisplayOrientation(GetMForm(), 0, camera);
		camera.StartPreview();
	}

	/// <summary>
	/// Called when the Surface has been created and is ready to be used.
	/// </summary>
	public void SurfaceCreated(ISurfaceHolder holder)
	{
		// Takes the wake lock again when the surface returns after SurfaceDestroyed released it.
		if (m_wakeLock != null && !m_wakeLock.IsHeld)
		{
			m_wakeLock.Acquire();
		}
		camera = Camera.Open();
		Camera.Parameters parameters = camera.GetParameters();
		camera.SetPreviewDisplay(holder);

		camera.SetDisplayOrientation(90);
        setCameraDisplayOrientation(GetMForm(), 0, camera);

		parameters.PreviewFormat = Android.Graphics.ImageFormatType.Nv21;

		string PreviewSizeValuesString = parameters.Get("preview-size-values");

		// Keeps the last listed size before the first width under 800, e.g.
		// "1280x720,1024x768,640x480" ends at 1024x768.
		if (PreviewSizeValuesString != null)
		{
			if (PreviewSizeValuesString.Length > 0)
			{
				string[] previewsizes = PreviewSizeValuesString.Split(',');
				foreach (string previewsize in previewsizes)
				{
					string[] values = previewsize.Split('x');
					if (values.Length > 1)
					{
						Camera.Size sz = new Camera.Size(camera, Int32.Parse(values[0]), Int32.Parse(values[1]));

                        if (sz.Width < 800)
						{
							break;
						}
						parameters.SetPreviewSize(sz.Width, sz.Height);
					}
				}
			}
		}

		m_width = parameters.PreviewSize.Width;
		m_height = parameters.PreviewSize.Height;

		if (parameters.SupportedFocusModes.Contains(FOCUS_MODE_CONTINUOUS_PICTURE))
		{
			parameters.FocusMode = FOCUS_MODE_CONTINUOUS_PICTURE;
		}


		//torch off
		parameters.FlashMode = "off";

		m_rgbData = new int[m_width * m_height];

		camera.SetParameters(parameters);

        // Without a current driver the listener gets null general settings.
        var driver = DatabaseLib.CDriver.GetCurrentDriver();
        CMTGeneralSettings generalSettings = null;
        if (driver != null)
        {
            generalSettings = driver.pGeneralSettings;
        }

		// The listener must be created after the preview size is fixed, since it decodes frames at
		// m_width by m_height.
		camera.SetPreviewCallback(new LoadingScanCameraListener(this, barcodeReader, m_Context, m_width, m_height, m_iAllowedBarcodes, this.pxlPackageUnits, generalSettings));
	}

	/// <summary>
	/// Called when the Surface has been destroyed and needs to be released.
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

		if (barcodeReader != null)
		{
			barcodeReader = null;
		}

		// Release only when held, so a lock that was never acquired does not throw here.
		if (m_wakeLock != null && m_wakeLock.IsHeld)
		{
			m_wakeLock.Release();
		}


	}


	#endregion ISurfaceHolderCallback

	/// <summary>
	/// Has no effect while no camera is open.
	/// </summary>
	public void setTorch(bool state)
	{
		if (camera != null)
		{
			Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
			if (state == true)
			{
				parameters.FlashMode = Android.Hardware.Camera.Parameters.FlashModeTorch;
			}
			else
			{
				parameters.FlashMode = Android.Hardware.Camera.Parameters.FlashModeOff;
			}
			camera.SetParameters(parameters);
		}


	}

	/// <summary>
	/// Releases the camera and clears the static reader; the wake lock stays held until the surface
	/// is destroyed.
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

	// The barcode listener we created passes a single string rather then a list
	// of strings to barcodeRead call back.
	public void barcodeRead(GARRALIABarcodeReader.BarcodeReadEvent e, string barcode)
	{
		// Updates the last-barcode label and appends ":" plus the barcode to the history string.
		lblBarcode.pText = barcode;
		m_sScannedBarcodes = m_sScannedBarcodes + ":" + barcode;

	}



	/// <summary>
	/// Receives the static barcode list on both confirm and cancel and is invoked without a null
	/// check, so it must be assigned before either button is pressed.
	/// </summary>
	public Action<List<CLoadingBarcode>> BarcodeReadingFinish;

	}


}
