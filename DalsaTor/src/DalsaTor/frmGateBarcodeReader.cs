/*
 * Shows a camera preview that scans gate barcodes and hands the chosen gate number back to the
 * caller. InitForm wires the buttons, the shown event registers the form as the surface callback,
 * and SurfaceCreated opens and configures the camera and installs a GateCameraListener as its
 * preview callback. The listener decodes frames, trims the decoded text, and writes the first new
 * barcode into static fields and controls of the form; the stop button then reads that value.
 * Because the shared state lives in public static fields, a second instance of the form overwrites
 * the first one's controls and lists.
 */
namespace DalsaTor
{
	using System;
	using System.Collections.Generic;
	using System.IO;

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
	/// Form hosting the gate scan; its own barcodeRead only updates a label and a colon-separated
	/// history string.
	/// </summary>
	public class frmGateBarcodeReader : PIForm, ISurfaceHolderCallback, GARRALIABarcodeReader.IBarcodeScanListener
	{
		private const string TAG = "CameraDemo";

		private Camera camera;

		private PIButton buttonClick;
		private PIButton buttonStart;
		private PIButton buttonStop;
		private PIButton btnClose;
		private PIToogleButton btnTogTorch;
		public static PIButton btnLastBarcode;
		/// <summary>
		/// Grows by ":" plus the barcode on every barcodeRead call, so after reading A and B it
		/// holds ":A:B".
		/// </summary>
		private string m_sScannedBarcodes;
		static public int m_iVolumeBeep;
		static public int m_iAllowedBarcodes;
		private PILabel lblBarcode;
		static public PITextBox txtGateNumber;
		private const string FOCUS_MODE_CONTINUOUS_PICTURE = "continuous-picture";
		/// <summary>
		/// Shared by the stop and close buttons, so a click on either one blocks both for the
		/// debounce window.
		/// </summary>
		private long mLastClickTime;
		private ISurfaceHolder mHolder;
		public static Context m_Context;
		private int m_width;
		private int m_height;
		private int[] m_rgbData;
		public static List<GARRALIABarcodeReader.IBarcodeScanListener> m_barcodeReadListenerList;
		public static List<string> m_lAlreadyScanned;
		public static Garralia.Brc.Android.BarcodeReader barcodeReader;
		/// <summary>
		/// Last accepted barcode, written by GateCameraListener and read by the stop button.
		/// </summary>
		public static string m_pxsBarcode;

		public override int FormTag { get { return 132; } }

		/// <summary>
		/// Looks up the controls and resets the static scan state, so duplicate suppression starts
		/// empty for each form; the camera itself is opened later through the surface callbacks.
		/// </summary>
		public override void InitForm()
		{
			FormShown += formShown;

			lblBarcode = GetControl<PILabel>("lblLastBarcode");
			txtGateNumber = GetControl<PITextBox>("txtGateNumber");

			btnLastBarcode = GetControl<PIButton>("btnLastBarcode");


		
			m_sScannedBarcodes = "";
			m_iVolumeBeep = 1;
			// Passed to the camera listener as its barcode-type setting.
			m_iAllowedBarcodes = DatabaseLib.CConfig.pCurrent.pi4AllowedBarcodes;
            m_Context = PIActivity.pLastCreatedForm.ApplicationContext;
			m_barcodeReadListenerList = new List<GARRALIABarcodeReader.IBarcodeScanListener>();
            // Replaced on every InitForm, so a barcode scanned in an earlier gate session can be
            // accepted again.
            m_lAlreadyScanned = new List<string>();




			btnTogTorch = GetControl<PIToogleButton>("toggleButton");
			btnTogTorch.pChecked = false;
			btnTogTorch.Click += (object sender, EventArgs e) =>
				{
					// The toast shows the toggle's text as read before the torch changes.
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
                // Ignores a second click within 1000 ms, which would otherwise stop the camera and
                // fire the finish callback twice.
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000) return;
                mLastClickTime = SystemClock.ElapsedRealtime();
                stopCamera();
               
                // A gate number in the text box takes priority over the scanned value; because the
                // listener also writes each accepted barcode into this box, it normally holds that
                // barcode unless the user edited it.
                if (!string.IsNullOrEmpty(txtGateNumber.pText))
                {
                    m_pxsBarcode = txtGateNumber.pText;

                }
                // Invoked without a null check, so the caller must assign GateBarcodeReadingFinish
                // before the user can press stop.
                GateBarcodeReadingFinish(m_pxsBarcode);
            };

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += (object sender, EventArgs e) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000) return;
                mLastClickTime = SystemClock.ElapsedRealtime();
                stopCamera();
                // Closes without invoking GateBarcodeReadingFinish, so the caller gets no gate
                // number.
                Close(true);
            };
		}

		#region Camera
		/// <summary>
		/// Combines the camera sensor's mounting angle with the current screen rotation to get the
		/// preview rotation in degrees.
		/// </summary>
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
			// Example with a sensor orientation of 270 and the screen rotated 90: on Nexus (270 -
			// 90 + 360) % 360 = 180; otherwise (270 + 90) % 360 = 0, then (360 - 0) % 360 = 0.
			if (Application.peManufacturer == Application.EManufacturer.Nexus)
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

	public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}

		/// <summary>
		/// Runs once the form is visible, so the surface view exists when the form adds itself as
		/// its callback.
		/// </summary>
		private void formShown(object sender, EventArgs e)
		{
			var svAuftragslauf = GetControl<PISurfaceView>("surfaceView1");
			ISurfaceHolder holder = svAuftragslauf.pHolder;
			holder.AddCallback(this);

			#pragma warning disable CS0618 
			holder.SetType(SurfaceType.PushBuffers);
			#pragma warning restore CS0618 // Veraltet
			// Any listener added before this point is dropped, since the list is replaced with an
			// empty one.
			m_barcodeReadListenerList = new List<GARRALIABarcodeReader.IBarcodeScanListener>();
		}

		#region ISurfaceHolderCallback

		/// <summary>
		/// Called when the Surface has been destroyed and needs to be released.
		/// </summary>
		public void SurfaceDestroyed(ISurfaceHolder holder)
		{
			if (camera != null)
			{

				// The preview callback is cleared before stopping and releasing, so the listener
				// gets no frame from a released camera.
				camera.SetPreviewCallback(null);
				camera.StopPreview();
				camera.Release();
				camera = null;

			}

			if (barcodeReader != null)
			{
				// Clearing the static reader also affects any other holder of this shared field.
				barcodeReader = null;
			}


		}


		/// <summary>
		/// Called whenever the size of the surface changes.
		/// </summary>
		public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height)
		{
			// Uses the camera opened in SurfaceCreated, so it depends on SurfaceCreated having run
			// first; it reapplies the parameters, recomputes the orientation for camera id 1 and
			// starts the preview.
			Camera.Parameters parameters = camera.GetParameters();
			camera.SetParameters(parameters);
			setCameraDisplayOrientation(GetMForm(), 1, camera);
			camera.StartPreview();
		}

		/// <summary>
		/// Called when the Surface has been created and is ready to be used.
		/// </summary>
		public void SurfaceCreated(ISurfaceHolder holder)
		{
			// Camera.Open without an id opens the device's first back-facing camera, while the
			// orientation calls here use camera id 1.
			camera = Camera.Open();
			Camera.Parameters parameters = camera.GetParameters();
			camera.SetPreviewDisplay(holder);

			// Overwritten straight away by setCameraDisplayOrientation on the next line.
			camera.SetDisplayOrientation(90);
			setCameraDisplayOrientation(GetMForm(), 1, camera);



			// NV21 is the byte layout of the frames that reach OnPreviewFrame.
			parameters.PreviewFormat = Android.Graphics.ImageFormatType.Nv21;


			// size selection
			// preview-size-values
			string PreviewSizeValuesString = parameters.Get("preview-size-values");



			// Walks the comma-separated size list and keeps the last one before the first width
			// under 800, e.g. "1920x1080,1280x720,640x480" ends at 1280x720; if the first width is
			// already under 800, the default size stays.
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

			// Reads the size back from the parameters, so the default size is used when no listed
			// size qualified.
			m_width = parameters.PreviewSize.Width;
			m_height = parameters.PreviewSize.Height;

			// Continuous focus is set only where the device lists it, since setting an unsupported
			// mode would make SetParameters fail.
			if(parameters.SupportedFocusModes.Contains(FOCUS_MODE_CONTINUOUS_PICTURE)){
                parameters.FocusMode = FOCUS_MODE_CONTINUOUS_PICTURE;
			}
            

			//torch off
			parameters.FlashMode = "off";

			m_rgbData = new int[m_width * m_height];

			camera.SetParameters(parameters);

			// The listener gets the preview size, so it must be created after the size is chosen;
			// the static barcodeReader passed here may be null, because OnPreviewFrame builds its
			// own reader.
			camera.SetPreviewCallback(new GateCameraListener(this, barcodeReader, m_Context, m_width, m_height, m_iAllowedBarcodes));

		}
#endregion ISurfaceHolderCallback

		/// <summary>
		/// Does nothing while no camera is open, e.g. before SurfaceCreated or after stopCamera.
		/// </summary>
		public void setTorch(bool state)
		{
			if (camera == null)
			{
				return;
			}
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

		/// <summary>
		/// Safe to call more than once: after the first call the camera is null and the body is
		/// skipped.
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
			lblBarcode.pText = barcode;
			// Called by GateCameraListener for every entry in m_barcodeReadListenerList with the
			// trimmed barcode.
			m_sScannedBarcodes = m_sScannedBarcodes + ":" + barcode;

		}


		/// <summary>
		/// Receives the gate number chosen by the stop button: the text box value if not empty,
		/// else the last scanned barcode.
		/// </summary>
		public Action<string> GateBarcodeReadingFinish;
	}



	/// <summary>
	/// Camera preview callback that decodes frames and pushes the first new barcode of a frame into
	/// frmGateBarcodeReader's static controls and lists.
	/// </summary>
	public class GateCameraListener : Java.Lang.Object, Camera.IPreviewCallback
	{
		/// <summary>
		/// Uptime in milliseconds of the last accepted barcode, used to throttle decoding.
		/// </summary>
		long m_lastScan;
		/// <summary>
		/// Set while a frame is being decoded, so further frames are dropped until it is cleared.
		/// </summary>
		bool m_bInPreview;
		BarcodeReader m_BarcodeReader;
		int i4Width;
		int i4Height;
		int i4BarcodeTypes;

		private Android.Content.Context m_Context;

		private PIForm pForm;

		public event GatePreviewFrameHandler PreviewFrame;


		public GateCameraListener(PIForm form, Garralia.Brc.Android.BarcodeReader barcodeReader, Android.Content.Context context, int width, int height, int barcodeTypes)
		{


			m_BarcodeReader = barcodeReader;
			m_Context = context;

			i4Width = width;
			i4Height = height;
			i4BarcodeTypes = barcodeTypes;
			pForm = form;
		}

		/// <summary>
		/// Looks up a localized string by resource key.
		/// </summary>
		public string GetRes(string res)
		{
			return new PIResourceStrings().GetStringResource(res);
		}


		/// <summary>
		/// Clears the last-barcode button back to grey and restarts the preview; it also clears
		/// m_bInPreview so decoding can resume.
		/// </summary>
		[Android.Runtime.Preserve(Conditional = true)]
		public void StartCameraAgain(Camera camera)
		{
			frmGateBarcodeReader.btnLastBarcode.pText = "";
			frmGateBarcodeReader.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
			frmGateBarcodeReader.btnLastBarcode.SetBackgroundAlpha(120);

			Camera.Parameters parameters = camera.GetParameters();
			camera.SetParameters(parameters);
			m_bInPreview = false;
			camera.StartPreview();
		}



		[Android.Runtime.Preserve(Conditional = true)]
		/// <summary>
		/// Called whenever a new frame is captured by the camera
		/// </summary>
		public void OnPreviewFrame(byte[] data, Camera camera)
		{
			try
			{
				// Skip this frame if an earlier one is still being processed.
				if (m_bInPreview == true)
				{
					return;
				}
				// After an accepted barcode, frames are ignored for 200 ms; e.g. accepted at
				// uptime 5000, a frame at 5150 is skipped and one at 5200 is decoded.
				if (SystemClock.UptimeMillis() - m_lastScan < 200)
				{
					return;
				}
				m_bInPreview = true;
				// A new reader is built for every decoded frame, replacing whatever reader the
				// constructor received.
				m_BarcodeReader = new BarcodeReader(null, "GARRALIA-LICENSE-KEY-PLACEHOLDER");

				m_BarcodeReader.SetReadInputTypes(10L);


                if (data != null)
				{
					// Decodes the raw preview bytes at the preview size chosen in SurfaceCreated.
					m_BarcodeReader.ReadRGBBuffer(data, i4Width, i4Height, 8);

                    // Results are walked in order and the loop stops at the first barcode not yet
                    // seen, so one frame accepts at most one barcode.
                    for (int i = 0; i < m_BarcodeReader.ResultsCount; i++)
					{
						
						string sBarcode = m_BarcodeReader.GetResultAt(i).Value;
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.info, "Scanned Barcode : " + sBarcode));
                        // Results containing "!" are skipped without logging.
                        if (!sBarcode.Contains(@"!"))
						{
							// If "=4" occurs anywhere, the first two characters are removed,
							// wherever the match was.
							if(sBarcode.Contains("=4")){
                                sBarcode = sBarcode.Substring(2);
							}
                            // Removes six characters, the length of "[FNC1]", from the front; e.g.
                            // "[FNC1]12345" becomes "12345".
                            if (sBarcode.Contains(@"[FNC1]"))
							{
                                sBarcode = sBarcode.Substring(6);
							}
							// Duplicate check against the list shared with the form, so each
							// barcode is accepted once per form session.
							if (!frmGateBarcodeReader.m_lAlreadyScanned.Contains(sBarcode)){
								playSound(m_Context);
                                frmGateBarcodeReader.m_pxsBarcode = sBarcode;
								PIDevice.Vibrate();
								frmGateBarcodeReader.btnLastBarcode.pText = sBarcode;
								frmGateBarcodeReader.txtGateNumber.pText = sBarcode;
								frmGateBarcodeReader.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
								frmGateBarcodeReader.btnLastBarcode.SetBackgroundAlpha(190);

								// Starts the 200 ms throttle only after a barcode is accepted, so
								// frames with nothing new are decoded back to back.
								m_lastScan = SystemClock.UptimeMillis();

								// Listeners get a null event and the trimmed barcode.
								foreach (GARRALIABarcodeReader.IBarcodeScanListener barcodeListener in frmGateBarcodeReader.m_barcodeReadListenerList)
								{
									barcodeListener.barcodeRead(null, sBarcode);
								}

								frmGateBarcodeReader.m_lAlreadyScanned.Add(sBarcode);
								break;
							}
							else{
                                System.Console.WriteLine("Barcode not ok : " + sBarcode);
                                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.info, "Barcode read not ok : " + sBarcode));
							}
						}
					}
				}
				// Clears the busy flag on the normal path so the next frame can be decoded.
				m_bInPreview = false;
			}
			catch (Exception ex)
			{
				// On any failure the shown barcode and gate number are cleared and the flag is
				// reset, so scanning continues with the next frame.
				Logging.AddMessage(new LogMessage(Logging.LogLevel.severe, "Exception Barcode reader: " + ex.StackTrace));
				frmGateBarcodeReader.btnLastBarcode.pText = "";
                frmGateBarcodeReader.txtGateNumber.pText = "";
                frmGateBarcodeReader.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
				frmGateBarcodeReader.btnLastBarcode.SetBackgroundAlpha(120);

				m_bInPreview = false;
			}
		}



		/// <summary>
		/// Plays a beep through a new MediaPlayer that frees itself when playback ends, so
		/// overlapping beeps each get their own player.
		/// </summary>
		public void playSound(Context context)
		{
			MediaPlayer mPlayer = MediaPlayer.Create(context, PIResourceRaw.GetIdForResource("beep7"));
			// Volume is frmBarcode.m_iVolumeBeep scaled by 0.01, so a value of 50 gives half
			// volume on both channels.
			mPlayer.SetVolume((float)frmBarcode.m_iVolumeBeep * 0.01f, (float)frmBarcode.m_iVolumeBeep * 0.01f);
			mPlayer.Completion += (s, e) => mPlayer.Release();
			mPlayer.Start();
		}
	}

	/// <summary>
	/// Carries one preview frame's bytes together with the camera that produced it.
	/// </summary>
	public class GatePreviewFrameEventArgs : EventArgs
	{
		private readonly byte[] _data;
		private readonly Camera _camera;

		public byte[] Data { get { return _data; } }
		public Camera Camera { get { return _camera; } }

		public GatePreviewFrameEventArgs(byte[] data, Camera camera)
		{
			_data = data;
			_camera = camera;
		}
	}
}
