/*
 * Runs an Android barcode-scanning form that opens the back camera, streams its preview to a
 * CameraListener, and collects scanned barcodes in static lists shared across instances. InitForm
 * reads flags and orders, restores or stores them in Application.pxlDataEntries, builds the
 * package list and wires the buttons. The camera opens only through the surface callbacks:
 * formShown or startCamera registers this form on the surface holder, SurfaceCreated keeps the
 * holder and calls InitCamera, SurfaceChanged fixes orientation and starts the preview, and
 * SurfaceDestroyed releases the camera unless dmgCamStarted is set. Stop and close end the session
 * by passing m_pxlBarcodes to one of two finish delegates, chosen by the static pbIsStartScan
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using System.Threading;

using GUILayer;
using BaseLib;
using ComLib;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.IO;
using Android.Hardware;
using Android.Graphics;
using Android.Runtime;
using GARRALIABarcodeReader;
using Garralia.Brc.Android;
using ThreadInterface;

using Camera = Android.Hardware.Camera;

// ****************************************************************************************

namespace DalsaTor
{
	// ------------------------------------------------------------------------------------
	public class frmBarcode : PIForm, ISurfaceHolderCallback, IBarcodeScanListener
	{
		// ---------------------------------------------------------------------------------------
		// Class variables 	
		// ---------------------------------------------------------------------------------------
		private const string 	TAG = "CameraDemo";
		private Camera 			camera;
		private PIButton 		buttonClick;
		private PIButton		buttonStart;
		private PIButton		buttonStop;
		private PIButton 		btnClose;
		private PIToogleButton	btnTogTorch;
		public static PIButton 	btnLastBarcode;
		/// <summary>
		/// Gets each barcode from barcodeRead with a leading colon, so reads of "A" then "B" give
		/// ":A:B".
		/// </summary>
		private string 			m_sScannedBarcodes;
		/// <summary>
		/// Set to 7 in InitForm; nothing shown here reads it.
		/// </summary>
		public static int 		m_iVolumeBeep;
		/// <summary>
		/// Loaded from the configuration in InitForm and passed on to the CameraListener when the
		/// camera opens.
		/// </summary>
		public static int 		m_iAllowedBarcodes;

// ---------------------------------------------------------------------------------------
		
		private PILabel 		lblBarcode;

		private PILinearLayout												layShipmentInfo;
		public static PILabel 												ordersScanText;		
		public static PIImage 												imgBarcodeFound;
		public static int pi4PackageCount;

		public List<DatabaseLib.COrder>										m_pxlOrders;

		private const string 												FOCUS_MODE_CONTINUOUS_PICTURE = "continuous-picture";
		private		ISurfaceHolder											mHolder;
		public 		ISurfaceHolder                  						pHolder { get; set; }
		public static Context												m_Context;
		public override int 												FormTag {get{ return 136;}}

		private		int 													m_width;
		private		int 													m_height;
		/// <summary>
		/// One int per preview pixel; sized in InitCamera from the chosen preview size, so 1280x720
		/// gives 921600 entries.
		/// </summary>
		private		int[] 													m_rgbData;

		/// <summary>
		/// Replaced with a new empty list in InitForm, formShown and startCamera, so listeners
		/// added earlier do not survive those calls.
		/// </summary>
		public static List<IBarcodeScanListener>							m_barcodeReadListenerList;
		
		/// <summary>
		/// Static, so the lists survive a new instance of the form; InitForm clears both only in
		/// start-scan mode.
		/// </summary>
		public static List<string>											m_lAlreadyScanned	= new List<string>();
		public static BarcodeReader											barcodeReader	= null;
		public static List<CBarcode>										m_pxlBarcodes	= new List<CBarcode>();

		public static PIFrameLayout												frameLayout;

// ---------------------------------------------------------------------------------------

		public   	bool 													isStartScan
		{
			// Writes the static pbIsStartScan, so the mode applies to every instance; it must be
			// set before InitForm runs, because InitForm picks its layout from it.
			set
            	{
					pbIsStartScan = value;
				}
		}

		public 	 List<DatabaseLib.COrder> 									pxlOrders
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

		public   	bool   													pbCheckOrders;
		public   	bool   													pbRollcardScan;
		public   	bool   													pbAddBarcodes;
		/// <summary>
		/// True selects start-scan mode: no shipment info, counter or status spinner, lists cleared
		/// on open, and FinishBarcodeRead called when done.
		/// </summary>
		public static bool													pbIsStartScan 			= false;
		public static bool													pbAddingBarcode			= false;
		public static PISpinnerAdvanced<string>								cmbPackageStatus;

		public List<DatabaseLib.CPackageUnit> 								pxlPackageUnits;

		public List<string> scannedLoadingBarcodes
		{
			get;
			set;
		}

// ---------------------------------------------------------------------------------------
		public override List<System.Threading.Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}

// ---------------------------------------------------------------------------------------
		public void InitCamera()
		{
			// Needs pHolder to be set first, as SurfaceCreated does; the preview itself is started
			// later, in SurfaceChanged.
			camera = Camera.Open();
			Camera.Parameters parameters = camera.GetParameters();
			camera.SetPreviewDisplay(pHolder);
			camera.SetDisplayOrientation(90);
			parameters.PreviewFormat = Android.Graphics.ImageFormatType.Nv21;
			Rect frame = pHolder.SurfaceFrame;
			var v = parameters.SupportedPreviewSizes;
			// Walks the "WxH" list in the order the camera gives it and sets each size until the
			// first one narrower than 800. With "1920x1080,1280x720,640x480" it sets 1920x1080,
			// then 1280x720, then stops at 640, which leaves 1280x720.
			String previewSizeValueString = parameters.Get("preview-size-values");
			if (previewSizeValueString != null && previewSizeValueString.Length > 0)
			{
				foreach (String previewSize in previewSizeValueString.Split(','))
				{
					String[] dim = previewSize.Split('x');
					if (dim.Length > 1)
					{
						Camera.Size size = new Camera.Size(camera, int.Parse(dim[0]), int.Parse(dim[1]));
						if (size.Width < 800)
						{
							break;
						}
						parameters.SetPreviewSize(size.Width, size.Height);
					}
				}
			}
			// Read back after the loop, so these hold the last size accepted, or the camera
			// default if no entry qualified.
			m_width = parameters.PreviewSize.Width;
			m_height = parameters.PreviewSize.Height;
			if (parameters.SupportedFocusModes.Contains(FOCUS_MODE_CONTINUOUS_PICTURE))
            {
				parameters.FocusMode = FOCUS_MODE_CONTINUOUS_PICTURE;
			}
			// Starts with the flash off, to match the torch toggle, which InitForm unchecks.
			parameters.FlashMode = "off";
			m_rgbData = new int[m_width * m_height];
			camera.SetParameters(parameters);

			DatabaseLib.CDriver 						pxlDriver 										= DatabaseLib.CDriver.GetCurrentDriver();
			DatabaseLib.CMTGeneralSettings              pxlGeneralSettings 								= null;

            if (pxlDriver != null)
				pxlGeneralSettings = pxlDriver.pGeneralSettings;
			
            // Passes the reader, the preview size, the allowed barcode count, the package units,
            // the driver settings (null when there is no current driver), the order-check flag and
            // the camera to the listener; preview frames reach it from here on.
            camera.SetPreviewCallback(new CameraListener(this, barcodeReader, m_Context, m_width, m_height, m_iAllowedBarcodes, pxlPackageUnits, pxlGeneralSettings, pbCheckOrders, camera));
		}
		
// ---------------------------------------------------------------------------------------
		public static bool dmgCamStarted = false;
		public override void InitForm()
        {
			layShipmentInfo	= GetControl<PILinearLayout>("layShipmentInfo");

			PILabel shipmentInfo = GetControl<PILabel>("lblShipmentInfo");

			// Shipment info shows only in the order-scan mode, when the "ShowBarcodeShipmentInfo"
			// setting is "1" and there is at least one order; it shows the first order's short
			// info. If the setting is on but no order exists, the visibility is left as the layout
			// had it.
			if(!pbIsStartScan)
            {
				DatabaseLib.CMTGeneralSettings shipmentInfoShow = DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings;
				if (shipmentInfoShow.pdxlMultiSetting.ContainsKey("ShowBarcodeShipmentInfo") && shipmentInfoShow.pdxlMultiSetting.TryGetValue("ShowBarcodeShipmentInfo") == "1")
				{
					if (pxlOrders != null && pxlOrders.Count > 0) 
					{
						layShipmentInfo.pbVisible = true;
						shipmentInfo.pHtmlText = pxlOrders.FirstOrDefault().GetShortInfoString(true);
					}
				}
				else
				{
					layShipmentInfo.pbVisible = false;
				}
			}
			else
            {
				layShipmentInfo.pbVisible = false;
			}

			// A stored entry wins over the field value; if there is none, the current value is
			// stored so a later open of the form can restore it.
			DataEntry pxlTempDataEntry = Application.pxlDataEntries.TryGetValue("frmBarcode_pbcheckorders");
			if (pxlTempDataEntry != null)
				pbCheckOrders = (bool)pxlTempDataEntry.pDataEntry;
			else
			{
                // Removes any key left with a null value, so the Add below does not meet an
                // existing key.
                if (Application.pxlDataEntries.ContainsKey("frmBarcode_pbcheckorders"))
                {
                    Application.pxlDataEntries.Remove("frmBarcode_pbcheckorders");
                }
				Application.pxlDataEntries.Add("frmBarcode_pbcheckorders", new DataEntry() { pDataEntry = pbCheckOrders });
			}

			pbAddingBarcode = pbAddBarcodes;

			if(!pbAddBarcodes)
			{
                // Opening from the order detail form always turns order checking on, whatever
                // value was restored above.
                if (pParentForm is frmOrderDetail) pbCheckOrders = true;

                if (pbCheckOrders)
				{
					// Orders come in either way: if none were passed, the ones saved by an earlier
					// open are reloaded; if some were passed, they replace the saved ones.
					if (pxlOrders == null)
					{	// get pxlOrders 
						DataEntry pxlTempEntry = Application.pxlDataEntries.TryGetValue("frmBarcode_pxlorders");
						if (pxlTempEntry != null)
							pxlOrders = (List<DatabaseLib.COrder>)pxlTempEntry.pDataEntry;
					}
					else
					{   // store pxlOrders
                        if (Application.pxlDataEntries.ContainsKey("frmBarcode_pxlorders"))
                        {
                            Application.pxlDataEntries.Remove("frmBarcode_pxlorders");
                        }

						Application.pxlDataEntries.Add("frmBarcode_pxlorders", new DataEntry() { pDataEntry = pxlOrders });
					}

					if (!pbIsStartScan)
					{
						DatabaseLib.CMTGeneralSettings pxlSettings = DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings;
						if (pxlSettings.pbAllowManuallTour)
						{
							List<DatabaseLib.CPackageUnit> pPUnitList = new List<DatabaseLib.CPackageUnit>();
							List<DatabaseLib.CPackageUnit> pxlMyStatus = new List<DatabaseLib.CPackageUnit>();

							if (pxlSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && pxlSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
							{
								pPUnitList = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList<DatabaseLib.CPackageUnit>();
							}
							else
							{
								pPUnitList = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList<DatabaseLib.CPackageUnit>();
							}

							// Both branches add the unit, so pxlPackageUnits ends up holding every
							// package unit of every order.
							foreach (DatabaseLib.CPackageUnit pu in pPUnitList)
							{
								if(pu.pbLoadingStatusExists)
                                {
									pxlMyStatus.Add(pu);
								}
								else
                                {
									pxlMyStatus.Add(pu);
								}
							}

							pxlPackageUnits = pxlMyStatus;
						}
						else
						{
							pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList<DatabaseLib.CPackageUnit>();
						}
					}
				}
            }

            if (m_lAlreadyScanned == null)
				m_lAlreadyScanned = new List<string>();

			if (m_pxlBarcodes == null)
			    m_pxlBarcodes = new List<CBarcode>();

			if(pbIsStartScan)
            {
				m_pxlBarcodes.Clear();
				m_lAlreadyScanned.Clear();
			}
			FormShown += formShown;

			lblBarcode 				= GetControl<PILabel>("lblLastBarcode");
			btnLastBarcode 			= GetControl<PIButton>("btnLastBarcode");
			imgBarcodeFound			= GetControl<PIImage>("imgBarcodeFound");
			ordersScanText			= GetControl<PILabel>("ordersScanText");
			cmbPackageStatus 		= GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

			if(pbIsStartScan)
            {
				ordersScanText.pbVisible = false;
				cmbPackageStatus.pbVisible = false;
            }
			else
            {
				// The counter reads as scanned count against the total, e.g. "0 ... 12 ..." for
				// twelve package units and no scans yet; with no package units the total is 0.
				pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
				ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

				// Lists every position status code except the key "-1", each shown by its
				// abbreviation, and preselects the OK status.
				cmbPackageStatus.Fill((DatabaseLib.CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key))).ToList());
				cmbPackageStatus.pSelectedValue = DatabaseLib.CStatusCode.pi4PackageUnitStatusOk;
			}
			
			m_sScannedBarcodes		= "";
			m_iVolumeBeep 			= 7;
			m_iAllowedBarcodes		= DatabaseLib.CConfig.pCurrent.pi4AllowedBarcodes;
			// Stored statically so the CameraListener can be given a context when the camera
			// opens.
			m_Context 				= PIActivity.pLastCreatedForm.ApplicationContext;

			m_barcodeReadListenerList = new List<IBarcodeScanListener>();

			btnTogTorch							= GetControl<PIToogleButton>("toggleButton");
			btnTogTorch.pChecked = false;
			btnTogTorch.Click += (object sender, EventArgs e) => 
			{
				// Takes the button text before the torch changes, and shows it as a toast after
				// the switch.
				var toastMessage = btnTogTorch.pText.ToString();

				// setTorch needs an open camera, so the toggle only works while the preview is
				// running.
				if (btnTogTorch.pChecked)
					setTorch(true);
				else
					setTorch(false);

				Toast.MakeText(PIActivity.pLastCreatedForm.ApplicationContext, toastMessage, ToastLength.Short).Show();
			};

			buttonStop 							= GetControl<PIButton>("buttonStop");
			buttonStop.Click 					+= (object sender, EventArgs e) => 
			{
				// Disabled first so a second tap cannot stop the camera twice or call the finish
				// delegate twice.
				buttonStop.pbEnabled = false;

				// Releases the camera before the finish delegate runs, so whatever that delegate
				// opens does not meet a busy camera.
				stopCamera();

				if(pbIsStartScan)
					FinishBarcodeRead(m_pxlBarcodes);
				else
					BarcodeReadingFinish(m_pxlBarcodes);
			};

			btnClose 							= GetControl<PIButton>("btnClose");
			btnClose.Click 						+= (object sender, EventArgs e) =>
			{
				btnClose.pbEnabled = false;

				// In order-scan mode, closing asks for confirmation; "yes" throws away the scanned
				// barcodes and finishes with an empty list. In start-scan mode the form just
				// closes.
				if(!pbIsStartScan)
                {
					StandardAlertBox(GetRes("LoadingScanChangeTitle"), GetRes("LoadingScanChangeText"), PIAlertBox.EAlertBoxButtons.yesNo, PIAlertBox.EDialogIcons.Question, delegate (AlertBoxEventArgs args)
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.yes)
						{
							// change off all
							if (m_pxlBarcodes != null && m_pxlBarcodes.Count > 0)
							{
								m_pxlBarcodes.Clear();
							}

							if (pbIsStartScan)
								FinishBarcodeRead(m_pxlBarcodes);
							else
								BarcodeReadingFinish(m_pxlBarcodes);

							PIAlertBox.Close();
						}
						else
						{
							//no
							RunOnUiThread(delegate
							{
								// Answering no reopens the camera on the UI thread if it is not
								// open, and enables the button again.
								if (camera == null)
									InitCamera();
							});

							PIAlertBox.Close();
							// Enabled again only on "no"; on "yes" the form finishes, so the
							// button stays disabled.
							btnClose.pbEnabled = true;
						}
					}, -1);
                }
                else
                {
					Close(true);
                }
			};
		}
				
		public string GetRes(string res)
        {
			// Builds a new resource lookup on each call.
			PIResourceStrings StringResource = new PIResourceStrings();
			return StringResource.GetStringResource(res);
		}
		
		// ---------------------------------------------------------------------------------------
		private void formShown(object sender, EventArgs e)
        {
			ISurfaceHolder holder = GetControl<PISurfaceView>("surfaceView1").pHolder;
			holder.AddCallback(this);
			// The camera does not open here; it opens when the surface reports itself created,
			// through SurfaceCreated.
			holder.SetType(SurfaceType.PushBuffers);
			m_barcodeReadListenerList = new List<IBarcodeScanListener>();
		}
		
		// ---------------------------------------------------------------------------------------
		public static void setCameraDisplayOrientation(Activity activity, int cameraId, Camera camera)
		{
			Camera.CameraInfo info = new Camera.CameraInfo();
			Camera.GetCameraInfo(cameraId, info);
			// A rotation outside the four cases leaves degrees at 0.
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
			// Nexus devices and the back camera use the back-camera formula. Example: sensor 270, display 90 gives
			// (270 - 90 + 360) % 360 = 180. Adding 360 keeps the result from going negative.
			if (Application.peManufacturer == Application.EManufacturer.Nexus || info.Facing == CameraFacing.Back)
			{
				result = (info.Orientation - degrees + 360) % 360;
			}
			else
			{
				// Other cameras use the mirrored front-camera formula. Example: sensor 270,
				// display 90 gives (270 + 90) % 360 = 0, then (360 - 0) % 360 = 0.
				result = (info.Orientation + degrees) % 360;
				result = (360 - result) % 360;  // compensate the mirror
			}
			camera.SetDisplayOrientation(result);
		}
		// ---------------------------------------------------------------------------------------
		public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
		{
			// Assumes InitCamera already opened the camera in SurfaceCreated, which the platform
			// reports before any surface change.
			Camera.Parameters parameters = camera.GetParameters();
			// Uses the id of the opened back camera and overrides the fixed 90 degrees set in InitCamera.
			setCameraDisplayOrientation(GetMForm(), GetBackCameraId(), camera);
			camera.SetParameters(parameters);
			// The preview and its callback frames start only here, after the orientation has been
			// applied.
			camera.StartPreview();
		}

		// ---------------------------------------------------------------------------------------
		private static int GetBackCameraId()
		{
			// Returns the index of the first back-facing camera, or 0 when none is found or there
			// are no cameras.
			Camera.CameraInfo info = new Camera.CameraInfo();
			for (int i = 0; i < Camera.NumberOfCameras; i++)
			{
				Camera.GetCameraInfo(i, info);
				if (info.Facing == CameraFacing.Back)
					return i;
			}
			return 0;
		}

		// ---------------------------------------------------------------------------------------
		public void SurfaceCreated(ISurfaceHolder holder)
		{
			pHolder = holder;
			InitCamera();
		}

		// ---------------------------------------------------------------------------------------
		public void SurfaceDestroyed(ISurfaceHolder holder)
		{
			// When dmgCamStarted is true the camera and reader are kept open across surface
			// destruction; otherwise the callback is cleared before stop and release, so no frame
			// reaches the listener after the camera is released.
			if (camera != null && !dmgCamStarted)
			{
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;
			}
			if (!dmgCamStarted && barcodeReader != null)
			{
				barcodeReader = null;
			}
		}

		// ---------------------------------------------------------------------------------------
		public void setTorch(bool state)
		{
			// Reads, edits and writes back the whole parameter set, so other settings such as
			// focus mode and preview size stay as they are.
			Camera.Parameters parameters = camera.GetParameters();

			if(state)
				parameters.FlashMode = "torch";
			else
				parameters.FlashMode = "off";

			camera.SetParameters(parameters);
		}

		// ---------------------------------------------------------------------------------------
		public void startCamera()
        {
			// Does the same registration as formShown; the camera opens once SurfaceCreated fires,
			// not when this method returns.
			ISurfaceHolder holder = GetControl<PISurfaceView>("surfaceView1").pHolder;
			holder.AddCallback(this);
			holder.SetType(SurfaceType.PushBuffers);
			m_barcodeReadListenerList = new List<IBarcodeScanListener>();
		}

		// ---------------------------------------------------------------------------------------
		// Stop the camera 
		public void stopCamera()
		{
			// Only acts when a camera is open, so calling it twice does nothing the second time;
			// the reader is dropped together with the camera.
			if (camera != null)
			{
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;
				barcodeReader = null;
			}
		}

		// ---------------------------------------------------------------------------------------
		// GARRALIABarcode API 
		public void barcodeRead(BarcodeReadEvent e, string barcode)
		{
            // Shows only the latest barcode, while the accumulated string keeps all of them.
            lblBarcode.pText = barcode;
            m_sScannedBarcodes += ":" + barcode;
        }

		// -------------------------------------------------------------------------------------
		public static Action<List<CBarcode>> 	FinishBarcodeRead;
		/// <summary>
		/// Per instance: called with the barcode list in order-scan mode, or with an empty list
		/// when the user confirms closing.
		/// </summary>
		public 			 Action<List<CBarcode>>	BarcodeReadingFinish;
	}
}
