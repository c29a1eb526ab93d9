/*
 * Turns Android camera preview frames into unloading barcode scans. OnPreviewFrame decodes a
 * frame, cleans up the decoded text and checks it against the session lists reached through
 * frmUnloadingBarcode and Application, and against the package units given to the constructor. A
 * new barcode that matches a package unit becomes a CUnloadingBarcode entry: the device beeps and
 * vibrates, the counter text is updated and the registered scan listeners are told. An unknown
 * barcode, or a unit that was already scanned, stops the preview and opens a dialog, and the
 * dialog callback resumes scanning through StartCameraAgain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Media;
using Android.Hardware;

using GUILayer;

using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using System.Threading;
using System.Text.RegularExpressions;

using GARRALIABarcodeReader;

namespace DalsaTor {
  /// <summary>
  /// Receives camera preview callbacks and keeps throttling and reentry state between frames.
  /// </summary>
  public class UnloadingScanCameraListener : Java.Lang.Object, Android.Hardware.Camera.IPreviewCallback {

    /// <summary>
    /// Uptime in milliseconds of the last barcode that was added. It is set only on the add path
    /// and drives the 200 ms throttle.
    /// </summary>
    private long m_lastScan;
    /// <summary>
    /// Reentry guard that is true while a frame is being decoded. It is cleared at the end of
    /// OnPreviewFrame, in its catch block and in StartCameraAgain.
    /// </summary>
    private bool m_bInPreview = false;

    private Garralia.Brc.Android.BarcodeReader m_BarcodeReader;
    private DatabaseLib.CMTGeneralSettings pSettings;
    private int i4Width;
    private int i4Height;
    private int i4BarcodeTypes;
    private Android.Content.Context m_Context;
    /// <summary>
    /// Expected package units for the unload. A scanned barcode is looked up here by psBarcode to
    /// decide whether it is known.
    /// </summary>
    private List<CPackageUnit> m_pxlPackageUnits;
    private PIForm pForm;

    public event UnloadingPreviewFrameHandler
      PreviewFrame;

    public UnloadingScanCameraListener(PIForm form, Garralia.Brc.Android.BarcodeReader barcodeReader, Android.Content.Context context, int width, int height, int barcodeTypes, List<CPackageUnit> pxlPackageUnits, DatabaseLib.CMTGeneralSettings settings) {
      m_BarcodeReader = barcodeReader;
      pSettings = settings;
      m_Context = context;
      i4Width = width;
      i4Height = height;
      i4BarcodeTypes = barcodeTypes;
      m_pxlPackageUnits = pxlPackageUnits;
      pForm = form;
    }

    /// <summary>
    /// Creates a new PIResourceStrings on every call and returns the localized text for the given
    /// key.
    /// </summary>
    public string GetRes(string res) {
      PIResourceStrings resStrings = new PIResourceStrings();
      return resStrings.GetStringResource(res);
    }

    /// <summary>
    /// Resumes scanning after a dialog. It resets the last-barcode button to grey with alpha 120,
    /// writes the camera parameters back unchanged, clears the reentry flag and restarts the
    /// preview.
    /// </summary>
    public void StartCameraAgain(Camera camera) {
      frmUnloadingBarcode.btnLastBarcode.pText = "";
      frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
      frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(120);

      Camera.Parameters parameters = camera.GetParameters();
      camera.SetParameters(parameters);

      m_bInPreview = false;
      camera.StartPreview();
    }

    public void OnPreviewFrame(byte[] data, Android.Hardware.Camera camera) {
      try {
        if(m_bInPreview) {
          return;
        }

        // Example: 150 ms after an addition the frame is dropped, and 250 ms after it the frame is
        // decoded.
        if(SystemClock.UptimeMillis() - m_lastScan < 200L) {
          // einen alten Scan nicht so schnell wiederholen.
          return;
        }

        m_bInPreview = true;
        // A new reader is built for every frame that gets this far, replacing the reader passed to
        // the constructor.
        m_BarcodeReader = new Garralia.Brc.Android.BarcodeReader(null, "GARRALIA-LICENSE-KEY-PLACEHOLDER");

        // Uses 10 as the input-type mask when no settings exist, otherwise the configured
        // pi4BarcodeTypes.
        int barcodetype = 10;
        if(pSettings != null) {
          barcodetype = pSettings.pi4BarcodeTypes;
        }

        m_BarcodeReader.SetReadInputTypes(barcodetype);

        if(data != null) {
          m_BarcodeReader.ReadRGBBuffer(data, i4Width, i4Height, 8);

          // Every branch below ends in break, so only the first result of a frame is handled.
          for(int i = 0; i < m_BarcodeReader.ResultsCount; i++) {
            Garralia.Brc.Android.BarcodeReaderResult barcodeResul = m_BarcodeReader.GetResultAt(i);
            string barcode = barcodeResul.Value;

            if(!barcode.Contains("!")) {
              // These checks use Contains but cut from the start of the text. For example,
              // "[FNC1]0123" becomes "0123", and any text containing "=4" loses its first two
              // characters.
              if(barcode.Contains("=4"))
                barcode = barcode.Substring(2);

              if(barcode.Contains("[FNC1]"))
                barcode = barcode.Substring(6);

              if(barcode.Contains("*"))
                barcode = Regex.Replace(barcode, @"(\*)", "");  // set * as dummy

              // When both settings keys exist and the symbology name matches BarcodeRegexForType,
              // the barcode is replaced by capture group 1 of BarcodeRegex. It becomes empty if
              // the pattern does not match.
              if(pSettings != null && pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegexForType") && pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegex")) {
                if(barcodeResul.TypeName == pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegexForType")) {
                  string regex = pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegex");
                  barcode = Regex.Match(barcode, regex).Groups[1].Value;
                }
              }

              Logging.AddMessage(new LogMessage(Logging.LogLevel.kStandard, "Scanned Barcode : " + barcode));

              // First branch: the barcode is not yet in the application-wide unloading list.
              if(!Application.pUnloadingBarcodeScanned.Any(s => s.psBarcode == barcode)) {
                if(!frmUnloadingBarcode.m_lAlreadyScanned.Contains(barcode)) {
                  if(barcode.Contains("=01")) {
                    Console.WriteLine("Barcode error=" + barcode);
                  }

                  playSound(m_Context);
                  CUnloadingBarcode seg = new CUnloadingBarcode();

                  // The barcode is not among the expected units, so the preview stops and the user
                  // is asked whether to add the package. Yes opens the choose dialog and marks the
                  // barcode as scanned, and both answers restart the camera.
                  if(!m_pxlPackageUnits.Any(p => p.psBarcode == barcode)) {
                    PIDevice.Vibrate();

                    frmUnloadingBarcode.btnLastBarcode.pText = seg.psBarcode;
                    frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                    frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(190);

                    camera.StopPreview();
                    pForm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode + "\n" + GetRes("OrderScanAddPackageSecond"),
                      PIAlertBox.EAlertBoxButtons.kYesNo, PIAlertBox.EDialogIcons.questionmark, eventArgs => {
                        if(eventArgs.peButton == PIAlertBox.EAlertBoxButtons.kYes) {
                          frmUnloadingBarcode.currentCamera = camera;
                          frmUnloadingBarcode.ShowUnloadingChooseDlg(barcode);
                          StartCameraAgain(camera);
                          frmUnloadingBarcode.m_lAlreadyScanned.Add(barcode);
                        } else {
                          PIAlertBox.Close();
                          StartCameraAgain(camera);
                        }
                      });
                    break;
                  }

                  // Known unit scanned for the first time: record it with a found flag and the
                  // scan time.
                  seg.psBarcode = barcode;
                  seg.pbFound = true;
                  seg.ptScanTime = DateTime.Now;

                  PIDevice.Vibrate();

                  frmUnloadingBarcode.btnLastBarcode.pText = seg.psBarcode;
                  frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                  frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(190);

                  frmUnloadingBarcode.m_pxlBarcodes.Add(seg);

                  // The counter combines both lists. For example, 3 in Application.pBarcodeScanned
                  // plus 2 local entries shows "5", followed by the resource texts and
                  // pi4PackageCount.
                  frmUnloadingBarcode.ordersLoadingScanText.pText = (Application.pBarcodeScanned.Count + frmUnloadingBarcode.m_pxlBarcodes.Count) + " " +
                    GetRes("ScanPackageText1") + " " + frmUnloadingBarcode.pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                  // Starts the 200 ms throttle window, which applies only after a successful
                  // addition.
                  m_lastScan = SystemClock.UptimeMillis();

                  // Listeners receive a null sender and the cleaned barcode.
                  foreach(IBarcodeScanListener listener in frmUnloadingBarcode.m_barcodeReadListenerList) {
                    listener.barcodeRead(null, barcode);
                  }
                  // Marks the barcode so the next frame with the same code takes the
                  // already-scanned branch instead of adding it again.
                  frmUnloadingBarcode.m_lAlreadyScanned.Add(barcode);
                  break;
                } else {
                  // Barcode already handled in this session: the calling thread blocks for one
                  // second, then the button is reset to grey.
                  Thread.Sleep(1000);
                  frmUnloadingBarcode.btnLastBarcode.pText = "";
                  frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
                  frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(120);
                  break;
                }
              } else {
                // Barcode is already in the application-wide list. The duplicate warning appears
                // only when pbIsStartScan is false and the barcode is a known unit; otherwise the
                // frame is just left.
                if(frmUnloadingBarcode.pbIsStartScan == false && m_pxlPackageUnits.Any(p => p.psBarcode == barcode)) {
                  PIDevice.Vibrate();

                  frmUnloadingBarcode.btnLastBarcode.pText = barcode;
                  frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                  frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(190);

                  camera.StopPreview();
                  // Both answers restart the preview.
                  pForm.MessageBox("Barcode", "Barcode " + barcode + "\nwurde schon gescannt.", EMessageBoxButtons.kYesNo, "warning", eventArgs => {
                    if(eventArgs.peButton == EMessageBoxButtons.kYes) {
                      frmUnloadingBarcode.btnLastBarcode.pText = "";
                      frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
                      frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(120);
                      StartCameraAgain(camera);
                    } else {
                      StartCameraAgain(camera);
                    }
                  });
                  break;
                }
                break;
              }
            } else {
              Console.WriteLine("Barcode not ok : " + barcode);
              Logging.AddMessage(new LogMessage(Logging.LogLevel.kStandard, "Barcode read not ok : " + barcode));
              break;
            }
          }
        }
        // Clears the guard so the next frame is decoded. This also runs after a dialog was opened,
        // while the preview is stopped.
        m_bInPreview = false;
      } catch(Exception e) {
        Logging.AddMessage(new LogMessage(Logging.LogLevel.kError, "Exception Barcode reader: " + e.StackTrace));
        frmUnloadingBarcode.btnLastBarcode.pText = "";
        frmUnloadingBarcode.btnLastBarcode.SetBackgroundColor(System.Drawing.Color.LightGray);
        frmUnloadingBarcode.btnLastBarcode.SetBackgroundAlpha(120);
        m_bInPreview = false;
      }
    }

    /// <summary>
    /// Play a short audio file.
    /// </summary>
    /// <param name="context">Activity of the scanner.</param>
    public void playSound(Android.Content.Context context) {
      // A new player is created on each call and is released when playback completes.
      MediaPlayer player;
      player = MediaPlayer.Create(context,
        PIResourceRaw.GetIdForResource("beep7"));
      // m_iVolumeBeep is scaled by 0.01 to the 0 to 1 player volume. For example, 50 gives 0.5 on
      // both channels.
      player.SetVolume(frmBarcode.m_iVolumeBeep * 0.01f, frmBarcode.m_iVolumeBeep * 0.01f);
      player.Completion += (sender, args) => player.Release();
      player.Start();
    }
  }

  /// <summary>
  /// Carries a preview frame's raw bytes and its camera as read-only properties.
  /// </summary>
  public class UnloadingScanPreviewFrameEventArgs : EventArgs {
    private readonly byte[] _data;
    private readonly Android.Hardware.Camera _camera;

    public byte[] Data {
      get { return _data; }
    }

    public Android.Hardware.Camera Camera {
      get { return _camera; }
    }

    public UnloadingScanPreviewFrameEventArgs(byte[] data, Android.Hardware.Camera camera) {
      _data = data;
      _camera = camera;
    }
  }

  /// <summary>
  /// One scanned unloading barcode with its found flag and scan time. Entries are added to
  /// frmUnloadingBarcode.m_pxlBarcodes.
  /// </summary>
  public class CUnloadingBarcode {
    public string psBarcode;
    public bool pbFound;
    public DateTime ptScanTime;

    public CUnloadingBarcode() { }

  }
}
