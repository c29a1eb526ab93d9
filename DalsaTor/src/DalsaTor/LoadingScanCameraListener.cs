/*
 * Decodes barcodes from camera preview frames during a loading scan and records new ones in the
 * static state of frmLoadingBarcode. A frame is skipped while an earlier one is still being
 * processed, or within 200 ms of the last accepted scan. Otherwise a reader decodes the buffer,
 * and at most one result is acted on per frame. That value has prefixes and asterisks removed and
 * may be narrowed by a settings regex; it is ignored if it repeats the last value within 5
 * seconds. Values absent from the package units stop the preview and show an alert whose OK
 * restarts it through StartCameraAgain. Matching values are added to the barcode list, update the
 * counter text and are passed to the registered listeners.
 */
using System;
using Android.Hardware;
using Garralia.Brc.Android;
using Android.Media;
using Fennenix.Mobil.BaseLib;
using System.IO;
using DatabaseLib;
using System.Linq;
using System.Text.RegularExpressions;
using GUILayer;
using Android.OS;

namespace DalsaTor
{
	public class LoadingScanCameraListener : Java.Lang.Object, Android.Hardware.Camera.IPreviewCallback
	{
		/// <summary>
		/// Uptime in milliseconds of the last barcode accepted into the list; frames within 200 ms
		/// of it are dropped.
		/// </summary>
		long m_lastScan;

		/// <summary>
		/// Set while a frame is being decoded, so overlapping callbacks return at once; cleared at
		/// the end of a frame, on an exception, and by StartCameraAgain.
		/// </summary>
		private bool m_bInPreview;

		private Garralia.Brc.Android.BarcodeReader m_BarcodeReader;

		public event LoadingPreviewFrameHandler PreviewFrame;

		private DatabaseLib.CMTGeneralSettings pSettings;

		int i4Width;
		int i4Height;

		int i4BarcodeTypes;

		Android.Content.Context m_Context;
		/// <summary>
		/// A scanned value counts as known only if it equals the psBarcode of one of these units.
		/// </summary>
		private System.Collections.Generic.List<CPackageUnit> m_pxlPackageUnits;

		PIForm pForm;

		public LoadingScanCameraListener(PIForm form, Garralia.Brc.Android.BarcodeReader barcodeReader, Android.Content.Context context, int width, int height, int barcodeTypes, System.Collections.Generic.List<CPackageUnit> pxlPackageUnits, DatabaseLib.CMTGeneralSettings settings)
		{
			
			this.m_BarcodeReader = barcodeReader;

			this.pSettings = settings;


			m_Context = context;
			i4Width = width;
			i4Height = height;
			i4BarcodeTypes = barcodeTypes;
			m_pxlPackageUnits = pxlPackageUnits;

			pForm = form;
		}

		public string GetRes(string res)
		{
			return new PIResourceStrings().GetStringResource(res);
		}

		/// <summary>
		/// Puts the last-barcode button back to its grey idle look and restarts the preview after
		/// the unknown-barcode alert stopped it.
		/// </summary>
		public void StartCameraAgain(Android.Hardware.Camera camera)
		{
			frmLoadingBarcode.btnLastBarcode.pText = "";
			frmLoadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
			frmLoadingBarcode.btnLastBarcode.SetBackgroundAlpha(120);
			Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
			camera.SetParameters(parameters);
			m_bInPreview = false;
			camera.StartPreview();
		}

		/// <summary>
		/// Last decoded value and when it was seen; used to suppress the same value for 5 seconds,
		/// whether or not it was accepted.
		/// </summary>
		long mLastBarcodeGetTime;
		string m_sLastBarcode;

		public void OnPreviewFrame(byte[] data, Android.Hardware.Camera camera)
		{
			try
			{
				if (m_bInPreview)
				{
					return;
				}

				if (SystemClock.UptimeMillis() - m_lastScan < 200)
				{
					return;
				}
				m_bInPreview = true;

				m_BarcodeReader = new Garralia.Brc.Android.BarcodeReader(null, "YOUR-GARRALIA-LICENSE-KEY");

                // Type mask handed to the reader; 10 is used when no settings were given.
                int iTypes = 10;
                if (pSettings != null)
                {
                    iTypes = pSettings.pi4BarcodeTypes;
                }

				m_BarcodeReader.SetReadInputTypes(iTypes);

				if (data != null)
				{
					m_BarcodeReader.ReadRGBBuffer(data, i4Width, i4Height, 8);
					for (int i = 0; i < m_BarcodeReader.ResultsCount; i++)
					{
						BarcodeReaderResult result = m_BarcodeReader.GetResultAt(i);
						string sBarcode = result.Value;

                        if (sBarcode.Contains("!")) //fehlerhaft
						{
							System.Console.WriteLine("Barcode not ok : " + sBarcode);
							Logging.AddMessage(new LogMessage(Logging.LogLevel.INFO, "Barcode read not ok : " + sBarcode));

							// A value containing "!" ends this frame without looking at later
							// results.
							break;
						}

                        // Drops the first two characters wherever "=4" occurs, e.g. "=4123"
                        // becomes "123".
                        if (sBarcode.Contains("=4"))
                        {
                            sBarcode = sBarcode.Substring(2);
                        }

						// "[FNC1]" is six characters long, so "[FNC1]0104" becomes "0104".
						if (sBarcode.Contains("[FNC1]"))
						{
							sBarcode = sBarcode.Substring(6);
						}

                        // Removes every asterisk, e.g. "*12*34*" becomes "1234".
                        if (sBarcode.Contains("*"))
                        {
                            string pattern = @"(\*)";
                            string input = sBarcode;
                            string replacement = "";

                            Regex rgx = new Regex(pattern);
                            sBarcode = rgx.Replace(input, replacement);
                        }

						// Needs both keys and a matching result type name; the value then becomes
						// the first capture group, or an empty string when nothing matches.
						if (pSettings != null && pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegexForType") && pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegex"))
						{
							if (result.TypeName == pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegexForType"))
							{
								string pattern = pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegex");
								string input = sBarcode;

								Regex rgx = new Regex(pattern);
								sBarcode = rgx.Match(input).Groups[1].Value;
							}
						}

						// The same value within 5000 ms moves on to the next result in this frame;
						// an empty last value never blocks.
						if ((SystemClock.UptimeMillis() - mLastBarcodeGetTime < 5000) && !String.IsNullOrEmpty(m_sLastBarcode) && m_sLastBarcode == sBarcode)
						{
							continue;
						}

						// Recorded before the already-scanned check, so rejected or repeated
						// values also restart the 5-second window.
						mLastBarcodeGetTime = SystemClock.UptimeMillis();
						m_sLastBarcode = sBarcode;

						playSound(m_Context);
						Logging.AddMessage(new LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Scanned Barcode : " + sBarcode));

						// Both the unknown path and the accepted path add to this list, so an
						// unknown barcode read again later shows the red already-scanned state
						// instead of reopening the alert.
						if (!frmLoadingBarcode.m_lAlreadyScanned.Contains(sBarcode))
						{

							if (sBarcode.Contains("=01"))
							{
								System.Console.WriteLine("Barcode error=" + sBarcode);
							}

							CLoadingBarcode barcode = new CLoadingBarcode();

							if (!m_pxlPackageUnits.Any(p => p.psBarcode == sBarcode))
							{
								PIDevice.Vibrate();

								frmLoadingBarcode.btnLastBarcode.pText = barcode.psBarcode;
								frmLoadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
								frmLoadingBarcode.btnLastBarcode.SetBackgroundAlpha(190);
								// No frames arrive while the alert is open; only pressing OK
								// restarts the preview.
								camera.StopPreview();

								pForm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + sBarcode + "\n" + GetRes("OrderScanAddPackageSecond"),
									PIAlertBox.EAlertBoxButtons.OKButton, PIAlertBox.EDialogIcons.Warning, delegate (AlertBoxEventArgs a)
									{
										if (a.peButton == PIAlertBox.EAlertBoxButtons.OKButton)
										{
											PIAlertBox.Close();
											StartCameraAgain(camera);
										}
										else
										{
											PIAlertBox.Close();
										}
									});
								// Added as soon as the alert is shown, not when it is dismissed.
								frmLoadingBarcode.m_lAlreadyScanned.Add(sBarcode);
								break;
							}

							barcode.psBarcode = sBarcode;
							barcode.pbFound = true;
							barcode.ptScanTime = DateTime.Now;

							PIDevice.Vibrate();

							frmLoadingBarcode.btnLastBarcode.pText = barcode.psBarcode;
							frmLoadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
							frmLoadingBarcode.btnLastBarcode.SetBackgroundAlpha(190);

							frmLoadingBarcode.m_pxlBarcodes.Add(barcode);

							frmLoadingBarcode.ordersLoadingScanText.pText = (frmLoadingBarcode.m_pxlBarcodes.Count.ToString() + " " + GetRes("ScanPackageText1") + " " + frmLoadingBarcode.pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3"));

							// Only accepted barcodes set this value, so the 200 ms throttle counts
							// from accepted scans.
							m_lastScan = SystemClock.UptimeMillis();

							// Each listener receives null as its first argument and the cleaned
							// value as its second.
							foreach (GARRALIABarcodeReader.IBarcodeScanListener listener in frmLoadingBarcode.m_barcodeReadListenerList)
								listener.barcodeRead(null, sBarcode);

							frmLoadingBarcode.m_lAlreadyScanned.Add(sBarcode);
						}
						else
						{
							// Blocks the preview callback for one second before the button turns
							// red.
							System.Threading.Thread.Sleep(1000);

							frmLoadingBarcode.btnLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
							frmLoadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Red);
							frmLoadingBarcode.btnLastBarcode.SetBackgroundAlpha(190);
						}
						break;
					}
				}
				// Reached after any break or after the loop ends, which lets the next frame
				// through.
				m_bInPreview = false;
			}
			catch (Exception ex)
			{
				// Only the stack trace is logged; the button is reset to idle.
				Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Exception Barcode reader: " + ex.StackTrace));

				frmLoadingBarcode.btnLastBarcode.pText = "";
				frmLoadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
				frmLoadingBarcode.btnLastBarcode.SetBackgroundAlpha(120);
				m_bInPreview = false;
			}
		}

		/// <summary>
		/// A new player is created for each beep and released when playback completes; the volume
		/// is m_iVolumeBeep times 0.1, so 7 gives 0.7 on both channels.
		/// </summary>
		public void playSound(Android.Content.Context context)
		{
			MediaPlayer player = MediaPlayer.Create(context, PIResourceRaw.GetIdForResource("beep7"));
			player.SetVolume(frmLoadingBarcode.m_iVolumeBeep * 0.1f, frmLoadingBarcode.m_iVolumeBeep * 0.1f);
			player.Completion += (s, e) => player.Release();
			player.Start();
		}
	}

	/// <summary>
	/// Read-only pair of one preview frame's bytes and the camera that produced them.
	/// </summary>
	public class LoadingScanPreviewFrameEventArgs : EventArgs
	{
		private readonly byte[] _data;
		public byte[] Data { get { return _data; } }

		private readonly Android.Hardware.Camera _camera;
		public Android.Hardware.Camera Camera { get { return _camera; } }

		public LoadingScanPreviewFrameEventArgs(byte[] data, Android.Hardware.Camera camera)
		{
			_data = data;
			_camera = camera;
		}
	}
}
