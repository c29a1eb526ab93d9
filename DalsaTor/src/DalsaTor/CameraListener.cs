/*
 * Receives camera preview frames, decodes barcodes from them and records each new package barcode
 * on the frmBarcode screen. For each frame it normalizes a decoded value and filters out repeats
 * and wrong lengths. It then either asks about barcodes that are not in the package list, or adds
 * the barcode, updates the shared UI and notifies the scan listeners. A package whose chosen
 * status counts as damaged stops the camera and opens a photo form; the form's result is appended
 * to that package's picture list and saved. State is shared through static members of frmBarcode
 * and Application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

using Android.Content;
using Android.Hardware;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;

using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;

using Garralia.Brc.Android;

using Exception = System.Exception;
using Object = Java.Lang.Object;
using GARRALIABarcodeReader;

namespace DalsaTor
{
    public class CameraListener : Object, Camera.IPreviewCallback
    {
        /// <summary>
        /// Uptime in ms of the last accepted scan; frames arriving within 500 ms of it are dropped.
        /// </summary>
        private long m_lastScan;

        /// <summary>
        /// Set while a frame is being processed so overlapping callbacks return immediately;
        /// cleared at the end of processing, on exceptions and when the camera is restarted.
        /// </summary>
        private bool m_bInPreview;
        private BarcodeReader m_BarcodeReader;

        private int i4Width;
        private int i4Height;

        private int i4BarcodeTypes;

        private Context m_Context;

        private List<CPackageUnit> m_pxlPackageUnits;

        private PIForm pForm;

        private CMTGeneralSettings pSettings;

        /// <summary>
        /// When true, scanned barcodes are checked against m_pxlPackageUnits.
        /// </summary>
        private bool pbOrderCheck;
        private System.Timers.Timer myTimer;
        private Camera cam;

        private frmDamageCamera camEngine;

        /// <summary>
        /// Barcode last passed to CheckForDamageStatus; EngineFinish uses it to find the package to
        /// attach pictures to.
        /// </summary>
        private CBarcode dmgBarcode;

        /// <summary>
        /// Last handled value and its uptime, used to skip the same value when it is read again
        /// within 5 s.
        /// </summary>
        private long mLastBarcodeGetTime;
        private string m_sLastBarcode;

        public event PreviewFrameHandler PreviewFrame;

        public CameraListener(PIForm form, BarcodeReader barcodeReader, Context context, int width, int height, int barcodeTypes, List<CPackageUnit> pxlPackageUnits, CMTGeneralSettings settings, bool checkOrders = true, Camera sCam = null)
        {
            this.m_BarcodeReader = barcodeReader;
            this.m_Context = context;
            this.i4Width = width;
            this.i4Height = height;
            this.i4BarcodeTypes = barcodeTypes;

            this.m_pxlPackageUnits = pxlPackageUnits;
            this.pForm = form;

            this.pbOrderCheck = checkOrders;

            pSettings = settings;
            cam = sCam;
        }

        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// Restarts the preview after the unknown-barcode dialog, opening the default camera when
        /// none is given and reapplying its current parameters; any exception is caught and
        /// ignored.
        /// </summary>
        public void StartCameraAgain(Camera camera)
        {
            try
            {
                if (camera == null)
                {
                    camera = Camera.Open();
                }
                Camera.Parameters parameters = camera.GetParameters();
                camera.SetParameters(parameters);
                // Clears the busy flag so the first frame after the restart is processed.
                m_bInPreview = false;
                camera.StartPreview();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the damage photo flow when the barcode's status code is one whose
        /// pxlSpecialMeaning contains "damaged". The camera is stopped and released first, before
        /// the photo form is shown.
        /// </summary>
        public bool CheckForDamageStatus(CBarcode barcode, Camera camera)
        {
            bool bReturn = false;
            Dictionary<string, CStatusCode> damageStatus = CStatusCode.pdicPositionStatusCodes.Where(s => s.Value.pxlSpecialMeaning.Contains("damaged")).ToDictionary(p => p.Key, p => p.Value);
            if(damageStatus != null && damageStatus.ContainsKey(barcode.psStatusCode))
            {
                if(camera != null)
                {
                    camera.SetPreviewCallback(null);
                    camera.StopPreview();
                    camera.Release();
                    camera = null;
                }
                frmBarcode.dmgCamStarted = true;
                ShowPhotoDialog();
            }
            // Stored for every barcode, damaged or not, so EngineFinish can match the package.
            dmgBarcode = barcode;
            return bReturn;
        }

        /// <summary>
        /// Opens frmDamageCamera with EngineFinish as its completion callback and the picture count
        /// taken from pi4PuDamagePic.
        /// </summary>
        private void ShowPhotoDialog()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Enter photo view"));
            camEngine = (frmDamageCamera) pForm.CreateForm(typeof (frmDamageCamera));
            camEngine.PhotoEngineFinish = EngineFinish;
            camEngine.pPictureCount = pSettings.pi4PuDamagePic;
            camEngine.Show(false);
        }

        /// <summary>
        /// Called by the photo form with the image strings it produced; a null or empty list only
        /// closes the form.
        /// </summary>
        private void EngineFinish(List<string> sImageString)
        {
            if(sImageString != null && sImageString.Count > 0)
            {
                //update CPackageUnit
                CPackageUnit puToUpdate = m_pxlPackageUnits.Where(p => p.psBarcode == dmgBarcode.psBarcode).FirstOrDefault();
                if(puToUpdate != null)
                {
                    foreach(string  stringToListAdd in sImageString)
                    {
                        // Each entry is appended with a trailing comma, so an empty list plus
                        // images a and b becomes "a,b,".
                        puToUpdate.psPictureGuidList = puToUpdate.psPictureGuidList + stringToListAdd + ",";
                    }
                    // The package row is written back while holding the lock from CSQL.LockDb.
                    using(CSQL.LockDb())
                    {
                       CSQL.pDBLocked.Update(puToUpdate);
                    }
                }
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

        /// <summary>
        /// Handles one preview frame on the camera callback. At most one decoded result is acted on
        /// per frame: continue moves on to the next result, and every other path ends the loop with
        /// break.
        /// </summary>
        public void OnPreviewFrame(byte[] data, Camera camera)
        {
            try
            {
                if (m_bInPreview)
                {
                    return;
                }
                // Throttle: after an accepted scan, frames arriving within 500 ms are ignored.
                if (SystemClock.UptimeMillis() - m_lastScan < 500)
                {
                    return;
                }
                m_bInPreview = true;

                // A new reader is built for every frame, replacing the one passed to the
                // constructor.
                m_BarcodeReader = new BarcodeReader((Context)null, "YOUR-GARRALIA-LICENSE-KEY");

                // Default input types when no settings exist; pi4BarcodeTypes replaces them
                // otherwise.
                int iBarcodeType = 65535 + BarcodeReader.SdtbarcodeQrcode;

                if(pSettings != null)
                {
                    iBarcodeType = pSettings.pi4BarcodeTypes;
                }

                m_BarcodeReader.SetReadInputTypes(iBarcodeType);
                // Decodes the raw frame using the width and height given at construction.
                m_BarcodeReader.ReadRGBBuffer(data, i4Width, i4Height, 8);
                for (int i = 0; i < m_BarcodeReader.ResultsCount; i++)
                {
                    bool boxOpen = false;
                    BarcodeReaderResult res = m_BarcodeReader.GetResultAt(i);
                    string str = res.Value;
                    // A value containing "!" ends processing of this frame without any further
                    // action.
                    if (str.Contains("!"))
                    {
                        System.Console.WriteLine("Barcode found : " + str);
                        break;
                    }
                    // Strips prefixes: a value containing "=4" loses its first two characters, and
                    // "[FNC1]0123" becomes "0123".
                    if (str.Contains("=4"))
                    {
                        str = str.Substring(2);
                    } else if(str.StartsWith("[FNC1]"))
                    {
                        str = str.Substring(6);
                    }
                    // Removes every asterisk, so "*AB*12*" becomes "AB12".
                    if(str.Contains("*"))
                    {
                        string m_exp = @"(\*)";
                        string _strInput = str;
                        string _strReplacement = "";
                        System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(m_exp);
                        str = rgx.Replace(_strInput, _strReplacement);
                    }
                    // The same value read within 5000 ms of the previous one is skipped. Time and
                    // value are updated before the filters below, so a value that is later
                    // rejected still restarts the window.
                    if (SystemClock.UptimeMillis() - mLastBarcodeGetTime < 5000 && !string.IsNullOrEmpty(m_sLastBarcode) && m_sLastBarcode == str) continue;
                    mLastBarcodeGetTime = SystemClock.UptimeMillis();
                    m_sLastBarcode = str;
                    if (pSettings != null)
                    {
                        if (pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegexForType") && pSettings.pdxlMultiSetting.ContainsKey("BarcodeRegex"))
                        {
                            // For the configured type name only, the value is replaced by capture
                            // group 1 of BarcodeRegex; when there is no match, the group value is
                            // an empty string.
                            if (res.TypeName == pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegexForType"))
                            {
                                string m_exp = pSettings.pdxlMultiSetting.TryGetValue("BarcodeRegex");
                                string _strInput = str;
                                System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(m_exp);
                                str = rgx.Match(_strInput).Groups[1].Value;
                            }
                        }
                        // Outside the start scan, a positive pi4BarcodeDigits rejects other
                        // lengths; with 10 digits configured, "12345" is skipped.
                        if (!frmBarcode.pbIsStartScan && pSettings.pi4BarcodeDigits > 0 && str.Length != pSettings.pi4BarcodeDigits) continue;
                    }

                    // Values already in m_lAlreadyScanned only produce the red already-scanned
                    // hint.
                    if (!frmBarcode.m_lAlreadyScanned.Contains(str))
                    {
                        if (str.Contains("=01")) System.Console.WriteLine("Barcode error=" + str);

                        playSound(this.m_Context);

                        CBarcode barcode = new CBarcode();
                        if (pbOrderCheck)
                        {
                            // A barcode not in the package list stops the preview and asks the
                            // user; the dialog callback restarts the camera.
                            if (!this.m_pxlPackageUnits.Any(p => p.psBarcode == str))
                            {
                                camera.StopPreview();
                                if (!boxOpen)
                                {
                                    pForm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + str + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Warning, (a => {
                                        boxOpen = true;
                                        if (a.peButton == PIAlertBox.EAlertBoxButtons.YesNo)
                                        {
                                            PIAlertBox.Close();
                                            StartCameraAgain(camera);
                                            boxOpen = false;
                                            return;
                                        }
                                        PIAlertBox.Close();
                                        boxOpen = false;
                                    }), -1);
                                }
                            }
                            else
                            {
                                // Known package: record it, run the damage check unless in the
                                // start scan, reset the status selection to OK, and update the
                                // last-barcode button and the counter.
                                barcode.psBarcode = str;
                                barcode.pbFound = true;
                                if (!frmBarcode.pbIsStartScan)
                                {
                                    barcode.psStatusCode = frmBarcode.cmbPackageStatus.pSelectedValue;
                                    CheckForDamageStatus(barcode, camera);
                                }
                                frmBarcode.cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
                                GUILayer.PIDevice.Vibrate();
                                frmBarcode.btnLastBarcode.pText = barcode.psBarcode;
                                frmBarcode.btnLastBarcode.SetBackgroundColor(Color.Green);
                                frmBarcode.btnLastBarcode.SetBackgroundAlpha(190);
                                frmBarcode.m_pxlBarcodes.Add(barcode);
                                // Counter text shows the number of collected barcodes against
                                // pi4PackageCount, joined with three resource strings.
                                frmBarcode.ordersScanText.pText = frmBarcode.m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + frmBarcode.pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                                // Starts the 500 ms throttle window.
                                m_lastScan = SystemClock.UptimeMillis();
                                foreach (IBarcodeScanListener barcodeScanListener in frmBarcode.m_barcodeReadListenerList)
                                {
                                    barcodeScanListener.barcodeRead(null, str);
                                }
                            }
                            // Added for known and unknown barcodes alike, so an unknown barcode is
                            // not asked about again.
                            frmBarcode.m_lAlreadyScanned.Add(str);
                            // When the special view setting equals "1", the barcode is also added
                            // to the application-wide lists. If a barcode with the same value is
                            // already there, the loop moves on to the next result instead.
                            if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                            {
                                if (Application.pNormalBarcodeScanned == null || Application.pNormalBarcodeScanned.Count == 0)
                                {
                                    Application.pNormalBarcodeScanned.Add(barcode);
                                    Application.pScannedBarcodes.Add(barcode.psBarcode);
                                }
                                else
                                {
                                    if (Application.pNormalBarcodeScanned.Any(b => b.psBarcode == barcode.psBarcode))
                                    {
                                        continue;
                                    }
                                    Application.pNormalBarcodeScanned.Add(barcode);
                                    Application.pScannedBarcodes.Add(barcode.psBarcode);
                                }
                            }
                        }
                        else
                        {
                            // Without order checking, every new barcode is accepted; in
                            // add-barcode mode the damage check is skipped.
                            barcode.psBarcode = str;
                            barcode.pbFound = true;
                            if (!frmBarcode.pbIsStartScan)
                            {
                                barcode.psStatusCode = frmBarcode.cmbPackageStatus.pSelectedValue;
                                if (!frmBarcode.pbAddingBarcode)
                                {
                                    CheckForDamageStatus(barcode, camera);    
                                }
                                frmBarcode.cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
                            }
                            GUILayer.PIDevice.Vibrate();
                            frmBarcode.btnLastBarcode.pText = barcode.psBarcode;
                            frmBarcode.btnLastBarcode.SetBackgroundColor(Color.Green);
                            frmBarcode.btnLastBarcode.SetBackgroundAlpha(190);
                            frmBarcode.m_pxlBarcodes.Add(barcode);

                            // In the start scan, the first accepted barcode stops the preview and
                            // hands the collected list to FinishBarcodeRead. The counter, the
                            // listeners and m_lAlreadyScanned are not updated on this path.
                            if (frmBarcode.pbIsStartScan)
                            {
                                camera.StopPreview();
                                frmBarcode.FinishBarcodeRead(frmBarcode.m_pxlBarcodes);
                            }
                            else
                            {
                                if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                                {
                                    if (Application.pNormalBarcodeScanned == null || Application.pNormalBarcodeScanned.Count == 0)
                                    {
                                        Application.pNormalBarcodeScanned.Add(barcode);
                                        Application.pScannedBarcodes.Add(barcode.psBarcode);
                                    }
                                    else
                                    {
                                        if (Application.pNormalBarcodeScanned.Any(b => b.psBarcode == barcode.psBarcode))
                                        {
                                            continue;
                                        }
                                        Application.pNormalBarcodeScanned.Add(barcode);
                                        Application.pScannedBarcodes.Add(barcode.psBarcode);
                                    }
                                }
                                frmBarcode.ordersScanText.pText = frmBarcode.m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + frmBarcode.pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                                m_lastScan = SystemClock.UptimeMillis();
                                foreach (IBarcodeScanListener barcodeScanListener in frmBarcode.m_barcodeReadListenerList)
                                {
                                    barcodeScanListener.barcodeRead(null, str);
                                }
                                frmBarcode.m_lAlreadyScanned.Add(str);
                            }
                        }
                    }
                    else
                    {
                        // Blocks the camera callback for 500 ms before showing the already-scanned
                        // hint in red.
                        Thread.Sleep(500);
                        frmBarcode.btnLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
                        frmBarcode.btnLastBarcode.SetBackgroundColor(Color.Red);
                        frmBarcode.btnLastBarcode.SetBackgroundAlpha(190);
                    }

                    System.Console.WriteLine("Barcode found : " + str);
                    break;
                }
                // Reached after the loop, so the next frame can be handled.
                m_bInPreview = false;
            }
            catch (Exception e)
            {
                // On any error, the last-barcode button is reset to an empty gray state and the
                // busy flag is cleared so scanning continues.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception barcode scan:" + e.StackTrace));
                frmBarcode.btnLastBarcode.pText = "";
                frmBarcode.btnLastBarcode.SetBackgroundColor(Color.LightGray);
                frmBarcode.btnLastBarcode.SetBackgroundAlpha(120);
                m_bInPreview = false;
            }
        }

        /// <summary>
        /// Plays the beep resource at m_iVolumeBeep tenths of full volume (7 gives 0.7) and
        /// releases the player when playback completes.
        /// </summary>
        public void playSound(Context context)
        {
            MediaPlayer mp3 = MediaPlayer.Create(context, PIResourceRaw.GetIdForResource("beep7"));
            mp3.SetVolume(frmBarcode.m_iVolumeBeep * 0.1f, frmBarcode.m_iVolumeBeep * 0.1f);
            mp3.Completion += (sender, e) => mp3.Release();
            mp3.Start();
        }
    }

    /// <summary>
    /// Carries a preview frame's bytes and the camera that produced it; both are read-only after
    /// construction.
    /// </summary>
    public class PreviewFrameEventArgs : EventArgs
    {
        private readonly byte[] _data;
        private readonly Camera _camera;

        public byte[] Data { get { return _data; } }
        public Camera Camera { get { return _camera; } }

        public PreviewFrameEventArgs(byte[] data, Camera camera) { _data = data; _camera = camera; }
    }
}
