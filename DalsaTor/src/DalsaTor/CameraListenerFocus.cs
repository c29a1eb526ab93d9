/*
 * Decodes barcodes from camera preview frames and records them against the package units shown on
 * the barcode-focus screen. OnPreviewFrame throttles and guards each frame, then cleans up the
 * first usable decoded value and skips repeats. If the barcode is accepted, it plays a sound,
 * vibrates, turns the last-barcode button green and notifies the scan listeners. When order
 * checking is on and no package unit has the barcode, it stops the preview and shows an alert
 * whose Ok button restarts the preview through StartCameraAgain. If an accepted barcode's selected
 * status counts as damaged, the camera is released and a photo form opens; EngineFinish later
 * stores the returned image ids on the matching package unit, and most screen state lives in
 * static members of frmBarcodeFocus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Hardware;
using Android.OS;
using DalsaTor;
using GUILayer;
using Java.IO;
using Java.Lang;
using Garralia.Brc.Android;
using Android.Content;
using Android.Graphics;
using Android.Media;
using DatabaseLib;

namespace DalsaTor
{
	using Camera = Android.Hardware.Camera;
	using Size = Android.Hardware.Camera.Size;

	/// <summary>
	/// Camera listener.
	/// Example presents Java interface implementation
	/// which is fired by Droid platform so as to provide
	/// respective to Preview class information
	/// based on live video flow from device camera.
	/// </summary>
	public class CameraListenerFocus : Java.Lang.Object, Camera.IPreviewCallback
	{
		/**
		 * Event to be fired as soon as new frame
		 * is available for the receiver
		 */
		public event PreviewFrameHandlerFocus PreviewFrame;

		/// <summary>
		/// Uptime in milliseconds of the last accepted scan; frames that arrive less than 200 ms
		/// after it are dropped.
		/// </summary>
		private long m_lastScan = 0;

		/// <summary>
		/// Set while a frame is being decoded so that overlapping callbacks return at once; it is
		/// cleared at the end of OnPreviewFrame, in its catch block, and by StartCameraAgain.
		/// </summary>
		private bool m_bInPreview = false;

		private BarcodeReader m_BarcodeReader;

		private int i4Width;

		private int i4Height;

		private int i4BarcodeTypes;

		private Context m_Context;

		private List<CPackageUnit> m_pxlPackageUnits;

		private PIForm pForm;

		private CMTGeneralSettings pSettings;

		private bool pbOrderCheck;

		private System.Timers.Timer myTimer;

		private Camera cam;

		private frmDamageCamera camEngine;

		/// <summary>
		/// Barcode last passed to CheckForDamageStatus; EngineFinish uses it to find the package
		/// unit that gets the photo ids.
		/// </summary>
		private CBarcode dmgBarcode;

		/// <summary>
		/// Uptime and value of the last barcode that passed the five-second repeat check.
		/// </summary>
		private long mLastBarcodeGetTime = 0;

		private string m_sLastBarcode;

		public CameraListenerFocus(PIForm form, BarcodeReader barcodeReader, Context context, int width, int height, int barcodeTypes, List<CPackageUnit> pxlPackageUnits, CMTGeneralSettings settings, bool checkOrders = true, Camera sCam = null)
        {
			m_BarcodeReader = barcodeReader;
			m_Context = context;
			i4Width = width;
			i4Height = height;
			i4BarcodeTypes = barcodeTypes;
			m_pxlPackageUnits = pxlPackageUnits;
			pForm = form;
			pbOrderCheck = checkOrders;
			pSettings = settings;
			cam = sCam;
        }

		/// <summary>
		/// Looks up a localized text by key, creating a new resource-string object on each call.
		/// </summary>
		public string GetRes(string res)
		{
			PIResourceStrings pres = new PIResourceStrings();
			return pres.GetStringResource(res);
		}

		/// <summary>
		/// Restarts the preview after it was stopped for the unknown-barcode alert, opening the
		/// default camera if none is passed. Clearing m_bInPreview lets the next frame be decoded,
		/// and any exception is swallowed.
		/// </summary>
		public void StartCameraAgain(Camera camera)
		{
			try
			{
				if (camera == null)
				{
					camera = Camera.Open();
				}

				Camera.Parameters paramsc = camera.GetParameters();
				camera.SetParameters(paramsc);
				m_bInPreview = false;
				camera.StartPreview();
			}
			catch (System.Exception)
			{
				
			}
		}

		public bool CheckForDamageStatus(CBarcode barcode, Camera camera)
        {
			bool bStatus = false;
			// Collects the status codes whose special meaning contains "damaged"; only a barcode
			// whose psStatusCode is one of their keys starts the photo flow.
			var dicDmgStatus = (from s in CStatusCode.pdicPositionStatusCodes where s.Value.pxlSpecialMeaning.Contains("damaged") select s).ToDictionary(p => p.Key, p => p.Value);
			if (dicDmgStatus != null && dicDmgStatus.ContainsKey(barcode.psStatusCode))
			{
                // Removes the preview callback and stops the preview first so that no further
                // frames arrive, then releases the camera before the photo form is shown.
                if (camera != null)
                {
					camera.SetPreviewCallback(null);
					camera.StopPreview();
					camera.Release();
					camera = null;
                }
				frmBarcodeFocus.dmgCamStarted = true;
				ShowPhotoDialog();
			}
			dmgBarcode = barcode;
			// Always returns false, since bStatus is never changed.
			return bStatus;
		}

		private void ShowPhotoDialog()
		{
			Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.info, "Enter photo view"));
			// Creates the photo form and passes it EngineFinish as its completion callback,
			// together with the configured number of damage pictures.
			camEngine = (frmDamageCamera)pForm.CreateForm(typeof(frmDamageCamera));
			camEngine.PhotoEngineFinish = EngineFinish;
			camEngine.pPictureCount = pSettings.pi4PuDamagePic;
			camEngine.Show(false);
		}

		private void EngineFinish(List<string> sImageString)
		{
			if (sImageString != null && sImageString.Count > 0)
			{
				// Finds the package unit by the barcode stored in dmgBarcode and appends each
				// image id followed by a comma, so ids a and b add "a,b," to any earlier list. The
				// unit is then saved under the database lock.
				CPackageUnit package = (CPackageUnit)m_pxlPackageUnits.Where(p => p.psBarcode == dmgBarcode.psBarcode).FirstOrDefault();
				if (package != null)
				{
					foreach(string image in sImageString)
                    {
						package.psPictureGuidList += image + ",";
                    }
					using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
					{
						Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Update(package);
					}
				}

				// The photo form is closed whether or not images came back.
				if (camEngine != null)
				{
					camEngine.Close(true);
				}
			}
			else
			{
				if (camEngine != null)
				{
					camEngine.Close(true);
				}
			}
		}

		// Called when new preview frame is obtained
		public void OnPreviewFrame(byte[] data, Camera camera)
		{	
			try
			{
				// Drops the frame while an earlier one is still being handled.
				if (m_bInPreview)
				{
					return;
				}

				// After an accepted scan at uptime 10000 ms, a frame at 10150 is dropped and one
				// at 10210 is decoded. m_lastScan moves only on accepted scans, so rejected or
				// repeated barcodes don't delay the next frame.
				if (SystemClock.UptimeMillis() - m_lastScan < 200)
				{
					return;
				}

				m_bInPreview = true;

				// A new reader is built for every decoded frame, replacing the one passed to the
				// constructor.
				m_BarcodeReader = new BarcodeReader(null, "GARRALIA-LICENSE-KEY-PLACEHOLDER");

				// Without settings, all sixteen low bit flags (65535) are enabled; otherwise the
				// settings' type mask is used.
				int barcodeTypes = 1 | 2 | 4 | 8 | 16 | 32 | 64 | 128 | 256 | 512 | 1024 | 2048 | 4096 | 8192 | 16384 | 32768;
				if (pSettings != null)
				{
					barcodeTypes = pSettings.pi4BarcodeTypes;
				}

				m_BarcodeReader.SetReadInputTypes(barcodeTypes);
				m_BarcodeReader.ReadRGBBuffer(data, i4Width, i4Height, 8);

				// At most one result is handled per frame: every path ends in break, except
				// continue, which moves on to the next result.
				for (int i = 0; i < m_BarcodeReader.ResultsCount; i++)
				{
					bool boxOpen = false;
					BarcodeReaderResult result = m_BarcodeReader.GetResultAt(i);                    

					#region BarcodeRegex
					string barcode = result.Value;
                    // A value containing "!" ends processing of this frame without recording
                    // anything.
                    if (barcode.Contains("!"))
					{
						System.Console.WriteLine("Barcode found : " + barcode);
						break;
					}

					// Add For () Barcode
					if (barcode.Contains("=4"))
					{
						// A value containing "=4" loses its first two characters; a leading
						// "[FNC1]" marker is six characters long, so Substring(6) removes exactly
						// that marker.
						barcode = barcode.Substring(2);
					}
					else if (barcode.StartsWith("[FNC1]"))
                    {
						barcode = barcode.Substring(6);
					}

					// Removes every asterisk, so *12345* becomes 12345.
					if (barcode.Contains("*"))
					{
						string pattern = @"(\*)";
						string input = barcode;
						string replacement = "";
						System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(pattern);
						barcode = rgx.Replace(input, replacement);
					}

					// The repeat check works on the cleaned-up value: the same barcode seen again
					// within 5000 ms of the last one that passed is skipped. A different value, or
					// the same value after 5 s, passes and resets the stored time and value below.
					if (SystemClock.UptimeMillis() - mLastBarcodeGetTime < 5000 && !string.IsNullOrEmpty(m_sLastBarcode))
					{
						if (m_sLastBarcode == barcode)
						{
							continue;
						}
					}
					mLastBarcodeGetTime = SystemClock.UptimeMillis();
					m_sLastBarcode = barcode;

					if (pSettings != null)
					{
						// When both settings exist and the result's type name equals
						// BarcodeRegexForType, the barcode is replaced by the first capture group
						// of BarcodeRegex.
						if (pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegexForType") && pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegex"))
						{
							if (result.TypeName == pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegexForType"))
							{
								barcode = System.Text.RegularExpressions.Regex.Match(barcode, @pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegex")).Groups[1].Value;
							}
						}

						// Outside start-scan mode, a positive BarcodeDigits setting rejects values
						// of any other length; with 10, a 12-character value is skipped.
						if (!frmBarcodeFocus.pbIsStartScan && pSettings.pi4BarcodeDigits > 0 && barcode.Length != pSettings.pi4BarcodeDigits)
						{
							continue;
						}
					}
					#endregion

					// Barcodes already in the shared already-scanned list only turn the
					// last-barcode button red.
					if (!(frmBarcodeFocus.m_lAlreadyScanned.Contains(barcode)))
					{
						if (barcode.Contains("=01"))
						{
							System.Console.WriteLine("Barcode error=" + barcode);
						}

						// The beep plays for every new barcode, before it is known whether the
						// barcode belongs to an order.
						playSound(m_Context);
						CBarcode barcType = new CBarcode();
						if (pbOrderCheck)
						{
							// With order checking on, the barcode is accepted only if some package
							// unit has it.
							if ((m_pxlPackageUnits.Any(p => p.psBarcode == barcode)))
							{
								barcType.psBarcode = barcode;
								barcType.pbFound = true;
								// Outside start-scan mode, the status chosen in the spinner goes
								// with the barcode and may start the damage photo flow; the
								// spinner is then reset to OK for the next package.
								if (!frmBarcodeFocus.pbIsStartScan)
								{
									barcType.psStatusCode = frmBarcodeFocus.cmbPackageStatus.pSelectedValue;
									CheckForDamageStatus(barcType, camera);
								}
								frmBarcodeFocus.cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
								
								PIDevice.Vibrate();

								frmBarcodeFocus.btnLastBarcode.pText = barcType.psBarcode;
								frmBarcodeFocus.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
								frmBarcodeFocus.btnLastBarcode.SetBackgroundAlpha(190);
								frmBarcodeFocus.m_pxlBarcodes.Add(barcType);
								frmBarcodeFocus.ordersScanText.pText = frmBarcodeFocus.m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + frmBarcodeFocus.pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

								// Only accepted scans restart the 200 ms throttle.
								m_lastScan = SystemClock.UptimeMillis();

								foreach (GARRALIABarcodeReader.IBarcodeScanListener listener in frmBarcodeFocus.m_barcodeReadListenerList)
								{
									listener.barcodeRead(null, barcode);
								}
							}
							else
							{
								// Unknown barcode: the preview stays stopped until the alert's Ok
								// button calls StartCameraAgain.
								camera.StopPreview();
								
								if (!boxOpen)
								{
									pForm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.Ok, PIAlertBox.EDialogIcons.Information, delegate (AlertBoxEventArgs a)
										{
											boxOpen = true;
											if (a.peButton == PIAlertBox.EAlertBoxButtons.Ok)
											{
												PIAlertBox.Close();
												StartCameraAgain(camera);
												boxOpen = false;
											}
											else
											{
												PIAlertBox.Close();
												boxOpen = false;
											}
										});
								}
							}

							// Added in both outcomes, so an unknown barcode raises its alert only
							// once.
							frmBarcodeFocus.m_lAlreadyScanned.Add(barcode);
						}
						else
						{
							barcType.psBarcode = barcode;
							barcType.pbFound = true;
							if (!frmBarcodeFocus.pbIsStartScan)
							{
								// Here the status is assigned before the damage check, so it
								// sees the status selected in the spinner.
								barcType.psStatusCode = frmBarcodeFocus.cmbPackageStatus.pSelectedValue;
								CheckForDamageStatus(barcType, camera);
								frmBarcodeFocus.cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
							}

							PIDevice.Vibrate();

							frmBarcodeFocus.btnLastBarcode.pText = barcType.psBarcode;
							frmBarcodeFocus.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
							frmBarcodeFocus.btnLastBarcode.SetBackgroundAlpha(190);
							frmBarcodeFocus.m_pxlBarcodes.Add(barcType);
							frmBarcodeFocus.ordersScanText.pText = frmBarcodeFocus.m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + frmBarcodeFocus.pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

							m_lastScan = SystemClock.UptimeMillis();

							foreach (GARRALIABarcodeReader.IBarcodeScanListener listener in frmBarcodeFocus.m_barcodeReadListenerList)
							{
								listener.barcodeRead(null, barcode);
							}

							frmBarcodeFocus.m_lAlreadyScanned.Add(barcode);

							// In start-scan mode, the first accepted barcode ends scanning and
							// hands the collected list to the focus form.
							if (frmBarcodeFocus.pbIsStartScan)
							{
								camera.StopPreview();
								frmBarcodeFocus.FinishBarcodeRead(frmBarcodeFocus.m_pxlBarcodes);
							}
						}
					}
					else
					{
						// Blocks the preview callback for half a second before marking the repeat
						// red.
						System.Threading.Thread.Sleep(500);

						frmBarcodeFocus.btnLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
						frmBarcodeFocus.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Red);
						frmBarcodeFocus.btnLastBarcode.SetBackgroundAlpha(190);
					}
					System.Console.WriteLine("Barcode found : " + barcode);
					break;
				}
				// Clears the busy flag so that later frames are decoded; the catch block clears it
				// too and blanks the last-barcode button.
				m_bInPreview = false;
				
			}
			catch (System.Exception)
			{
				frmBarcodeFocus.btnLastBarcode.pText = "";
				frmBarcodeFocus.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
				frmBarcodeFocus.btnLastBarcode.SetBackgroundAlpha(120);

				m_bInPreview = false;
			}
		}

		public void playSound(Context context)
		{
			// Plays the beep at the configured volume scaled by 0.1, so a setting of 7 gives 0.7
			// on both channels; the player releases itself when playback completes.
			MediaPlayer mp = MediaPlayer.Create(context, PIResourceRaw.GetIdForResource("beep7"));
			mp.SetVolume(frmBarcodeFocus.m_iVolumeBeep * 0.1f, frmBarcodeFocus.m_iVolumeBeep * 0.1f);
			mp.Completion += (s, e) => mp.Release();
			mp.Start();
		}
	}
}
