/*
 * Decodes barcodes from Android camera preview frames and feeds each newly seen value into the
 * static state of frmShipmentBarcodeScan. The form installs a CameraBarcodeListener as the
 * camera's preview callback. OnPreviewFrame runs the decoder on the raw frame bytes, normalises
 * the text and filters repeats. For a new value it beeps, vibrates, appends a CBarcode to
 * frmShipmentBarcodeScan.m_pxlBarcodes, notifies the registered listeners, adds a list row through
 * BarcodeUpdate and records the value in m_lAlreadyScanned. Those static lists must exist before
 * frames arrive, which the form's InitForm ensures, and PreviewBarcodeFrameEventArgs only bundles
 * a frame's bytes with its camera.
 */
using System;
using Android.Graphics;
using Android.App;
using Android.Content;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Garralia.Brc.Android;

using GARRALIABarcodeReader;
using GUILayer;

using ThreadInterface;
using Fennenix.Mobil.BaseLib;
using DalsaTor;
using System.Threading;
using System.Timers;
using Android.Media;
using System.Text.RegularExpressions;

namespace DalsaTor
{
    //
    // Listener class for camera
    //
    public class CameraBarcodeListener : Java.Lang.Object, Android.Hardware.Camera.IPreviewCallback
    {
        /// <summary>
        /// Uptime in milliseconds of the last accepted barcode; it is updated only when a new value
        /// is stored, so the 200 ms gap in OnPreviewFrame applies only after a successful scan.
        /// </summary>
        private long m_lastScan;
        /// <summary>
        /// Set while a frame is being decoded; frames that arrive meanwhile are dropped rather than
        /// queued.
        /// </summary>
        private bool m_bInPreview;

        /// <summary>
        /// Replaced by a fresh reader on every decoded frame, so the instance passed to the
        /// constructor is not the one that reads frames.
        /// </summary>
        private BarcodeReader m_BarcodeReader;
        /// <summary>
        /// Frame dimensions in pixels, as chosen by the form's InitCamera; they must match the byte
        /// layout of each preview frame.
        /// </summary>
        private int i4Width;
        private int i4Height;
        private int i4BarcodeTypes;
        private Context m_Context;
        PIForm pForm;
        private bool pbOrderCheck;
        private System.Timers.Timer myTimer;

        private Android.Hardware.Camera cam;
        private CBarcode dmgBarcode;


        /// <summary>
        /// Raised when a preview frame has been received.
        /// </summary>
        public event PreviewBarcodeFrameHandler PreviewFrame;
        /// <summary>
        /// Together with m_sLastBarcode, suppresses the same value being reported again within 5000
        /// ms.
        /// </summary>
        private long mLastBarcodeGetTime;
        private string m_sLastBarcode;

        public CameraBarcodeListener(PIForm form, BarcodeReader barcodeReader, Context context, int width, int height, int barcodeTypes, Android.Hardware.Camera sCam = null)
        {
            m_BarcodeReader = barcodeReader;
            m_Context = context;
            i4Width = width;
            i4Height = height;
            i4BarcodeTypes = barcodeTypes;
            pForm = form;
            cam = sCam;

        }

        /// <summary>
        /// Looks up a resource string through a new PIResourceStrings instance on each call.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings resStr = new PIResourceStrings();
            return resStr.GetStringResource(res);
        }

        /// <summary>
        /// Starts the camera again.
        /// </summary>
        /// <param name="camera">Camera.</param>
        public void StartCameraAgain(Android.Hardware.Camera camera)
        {
            // Opens the default camera when none is given, reapplies the camera's own parameters
            // unchanged, clears the in-progress flag so the next frame is decoded, and restarts
            // the preview; any exception is swallowed, leaving the preview as it was.
            try
            {
                if (camera == null)
                {
                    camera = Android.Hardware.Camera.Open();
                }
                Android.Hardware.Camera.Parameters parameters = camera.GetParameters();

                camera.SetParameters(parameters);
                m_bInPreview = false;
                camera.StartPreview();
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Called when there is a new preview frame.
        /// </summary>
        /// <param name="data">The preview frame bytes.</param>
        /// <param name="camera">Camera.</param>
        public void OnPreviewFrame(byte[] data, Android.Hardware.Camera camera)
        {
                // Decodes one frame; m_bInPreview is reset on both the normal and the exception
                // path so a failure does not block later frames.
                try
            {
                if (m_bInPreview)
                {
                    return;
                }
                // Example: a barcode accepted at uptime 10000 makes frames up to 10199 return
                // here; from 10200 on they are decoded again.
                if (SystemClock.UptimeMillis() - m_lastScan < 200)  //warten bis nächster scanvorgang
                {
                    return;
                }
                m_bInPreview = true;
                m_BarcodeReader = new BarcodeReader(null, "YOUR-BARCODE-LICENSE-KEY");
                int inputTypes = 65535 + BarcodeReader.SdtbarcodeQrcode;
                m_BarcodeReader.SetReadInputTypes(inputTypes);
                // The frame bytes are passed with the stored width and height; results are then
                // read back through ResultsCount and GetResultAt.
                int numberfound = m_BarcodeReader.ReadRGBBuffer(data, i4Width, i4Height, 8);

                // Usually only one result is handled: every path except the 5-second repeat skip
                // reaches the break at the end of the body, so a later result in the same frame is
                // read only after a skipped repeat.
                for (int i = 0; i < m_BarcodeReader.ResultsCount; i++)
                {
                    string value = m_BarcodeReader.GetResultAt(i).Value;
                                     
                    // A value containing '!' is neither stored nor reported; it only reaches the
                    // log line and ends the loop.
                    if (value.Contains("!"))
                    {
                    }
                    else
                    {
                        // Any value containing "=4" loses its first two characters; otherwise a
                        // value starting with "[FNC1]" loses that six-character prefix, e.g.
                        // "[FNC1]0123" becomes "0123".
                        if (value.Contains("=4"))
                        {
                            value = value.Substring(2);
                        }
                        else if (value.StartsWith("[FNC1]"))
                        {
                            value = value.Substring(6, value.Length - 6);
                        }

                        
                        // Removes every asterisk, e.g. "A*B*C" becomes "ABC".
                        if (value.Contains("*"))
                        {
                            string pattern = @"(\*)";
                            string input = value;
                            string replacement = @"";
                            var result = new Regex(pattern).Replace(input, replacement);
                            value = result;
                        }
                        // Repeat guard on the normalised value: the same text within 5000 ms of
                        // the last reported value moves on to the next result; a different value,
                        // or a gap of 5000 ms or more, passes and becomes the new reference.
                        if (SystemClock.UptimeMillis() - mLastBarcodeGetTime < 5000 && !string.IsNullOrEmpty(m_sLastBarcode) && m_sLastBarcode == value)
                            continue;
                        mLastBarcodeGetTime = SystemClock.UptimeMillis();
                        m_sLastBarcode = value;
                        // Each value is accepted once per session; m_lAlreadyScanned is cleared
                        // only when the form's InitForm runs.
                        if (!frmShipmentBarcodeScan.m_lAlreadyScanned.Contains(value))
                        {
                            if (value.Contains("=01")) {
                                Console.WriteLine("Barcode error=" + value);
                            }
                           
                            // Acceptance order: beep, store the CBarcode, vibrate, restart the 200
                            // ms gap, notify listeners with a null event, add the list row, and
                            // finally mark the value as scanned.
                            playSound(m_Context);
                            CBarcode barcode = new CBarcode();
                            barcode.ptScanTime = DateTime.Now;
                            barcode.psBarcode = value;
                            barcode.pbFound = true;
                            frmShipmentBarcodeScan.m_pxlBarcodes.Add(barcode);
                            PIDevice.Vibrate();
                            m_lastScan = SystemClock.UptimeMillis();

                            foreach (IBarcodeScanListener l in frmShipmentBarcodeScan.m_barcodeReadListenerList)
                            {
                                l.barcodeRead(null, value);
                            }

                            frmShipmentBarcodeScan.BarcodeUpdate(barcode);
                            frmShipmentBarcodeScan.m_lAlreadyScanned.Add(value);


                        }
                        else
                        {
                            // A value already in the session blocks this call for 500 ms while
                            // m_bInPreview stays set, so frames arriving during that pause are
                            // dropped.
                            System.Threading.Thread.Sleep(500);
                        }
                    }

                    Console.WriteLine("Barcode found : " + value);
                    break;
                }


                // Frame finished; the next preview frame may be decoded.
                m_bInPreview = false;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged at TRACE level; the flag is cleared so scanning
                // continues with the next frame.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Exception barcode scan:" + ex.StackTrace));
                m_bInPreview = false;
            }
        }



        /// <summary>
        /// Plays the raw resource "beep7" once at frmBarcode.m_iVolumeBeep times 0.1 on both
        /// channels, so a value of 7 gives 0.7; the player releases itself when playback completes.
        /// </summary>
        public void playSound(Context context)
        {

            MediaPlayer mp = MediaPlayer.Create(context, PIResourceRaw.GetIdForResource("beep7"));
            mp.SetVolume(frmBarcode.m_iVolumeBeep * 0.1f, frmBarcode.m_iVolumeBeep * 0.1f);
            mp.Completion += (sender, e) => mp.Release();
            mp.Start();
        }


    }

    /// <summary>
    /// Event arguments for when a preview barcode frame is ready.
    /// </summary>


    public class PreviewBarcodeFrameEventArgs : EventArgs
    {
        /// <summary>
        /// The fields hold the references passed in; the byte array is stored, not copied.
        /// </summary>
        readonly byte[] _data;
        readonly Android.Hardware.Camera _camera;

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <value>
        /// The data.
        /// </value>
        public byte[] Data { get { return _data; } }

        /// <summary>
        /// Gets the camera.
        /// </summary>
        /// <value>
        /// The camera.
        /// </value>
        public Android.Hardware.Camera Camera { get { return _camera; } }

        /// <summary>
        /// Initializes this instance with the specified data.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="camera">Camera.</param>
        public PreviewBarcodeFrameEventArgs(byte[] data, Android.Hardware.Camera camera)
        {
            _data = data;
            _camera = camera;
        }
    }


}
