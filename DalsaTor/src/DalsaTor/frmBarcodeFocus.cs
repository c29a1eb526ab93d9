/*
 * Runs a camera preview for barcode scanning and hands the collected CBarcode list to a callback
 * set by the caller. InitForm works out whether the form checks orders, builds the list of package
 * units to expect and wires up the buttons. Once the form is shown, the surface callbacks open,
 * configure and release the camera and attach a CameraListenerFocus as the preview callback. Stop
 * and close both release the camera and then invoke FinishBarcodeRead when pbIsStartScan is set,
 * otherwise BarcodeReadingFinish, so the caller must assign the matching one. Many fields are
 * static, so their values are shared by all instances and outlive each form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using GARRALIABarcodeReader;
using Garralia.Brc.Android;
using Android.Hardware;
using GUILayer;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using BaseLib;
using ComLib;

namespace DalsaTor {
    /// <summary>Barcodescanner mit Kamera.</summary>
    public class frmBarcodeFocus : PIForm, ISurfaceHolderCallback, IBarcodeScanListener {
        /// <summary>
        /// Number of package units expected in this scan, shown in the progress text. It is not
        /// updated in start-scan mode.
        /// </summary>
        public static int pi4PackageCount = 0;
        private SensorManager mSensorManager;
        private Android.Hardware.Sensor mAccel;
        private bool mInvalidate;
        private const string TAG = "CameraDemo";
        private Android.Hardware.Camera camera;
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIToogleButton btnTogTorch;
        public static PIButton btnLastBarcode;
        private String m_sScannedBarcodes;
        public static int m_iVolumeBeep;
        /// <summary>
        /// Read from CConfig.pCurrent in InitForm and handed to the preview listener.
        /// </summary>
        public static int m_iAllowedBarcodes;
        private PILabel lblBarcode;
        public static PILabel ordersScanText;
        public static PIImage imgBarcodeFound;
        /// <summary>
        /// Android camera focus-mode value that SurfaceCreated checks against the supported modes.
        /// </summary>
        private const string FOCUS_MODE_CONTINUOUS_PICTURE = "continuous-picture";
        private PAutoFocusCallback m_AutoFocusCallback;
        private bool mInitialized;
        private float mLastX;
        private float mLastY;
        private float mLastZ;
        /// <summary>
        /// Cleared by OnSensorChanged whenever it requests an autofocus. While it is false,
        /// movement triggers no further autofocus.
        /// </summary>
        public static Boolean mAutoFocus = true;
        /// <summary>
        /// While true, SurfaceDestroyed keeps the camera and reader instead of releasing them.
        /// </summary>
        public static bool dmgCamStarted = false;
        private ISurfaceHolder mHolder;
        public static Context m_Context;
        private int m_width;
        private int m_height;
        /// <summary>
        /// Sized to the width times the height of the chosen preview, e.g. 1280 x 720 gives 921600
        /// entries.
        /// </summary>
        private int[] m_rgbData;
        public List<COrder> m_pxlOrders;
        public static List<IBarcodeScanListener> m_barcodeReadListenerList = null;
        public static List<String> m_lAlreadyScanned = null;
        public static BarcodeReader barcodeReader;
        ///<summary>Liste der gescannten CBarcodes, welche in Formen geladen werden.</summary>
        public static List<CBarcode> m_pxlBarcodes;
        public static PIFrameLayout frameLayout;
        /// <summary>Wird auf true gesetzt, wenn die Elternform frmOrderDetail ist.</summary>
        public bool pbCheckOrders = false;
        /// <summary>Wird beim Scan für eine Rollkarte auf true gesetzt.</summary>
        public bool pbRollcardScan = false;
        /// <summary>Wird für die Addon-Wizard-Aktivität auf true gesetzt.</summary>
        public bool pbAddBarcodes = false;
        /// <summary>
        /// Static, so a value set through isStartScan stays in force for later instances until it
        /// is set again.
        /// </summary>
        public static bool pbIsStartScan = false;
        /// <summary>Spinner mit den Statuscodes zum Scannen von Packstücken.</summary>
        public static PISpinnerAdvanced<String> cmbPackageStatus = null;
        ///<summary>Setzt den Start-Scan.</summary>
        public bool isStartScan {
            set { pbIsStartScan = value; }
        }
        /// <summary>Liste der Aufträge aus der alle PackageUnits für den Barcode-Scan geladen werden müssen.</summary>
        public List<COrder> pxlOrders {
            get { return m_pxlOrders; }
            set { m_pxlOrders = value; }
        }
        /// <summary>Liste mit allen Einheiten, deren Barcodes aus den Orders entnommen worden sind.</summary>
        public List<CPackageUnit> pxlPackageUnits;

        public override int FormTag => 139;
        /// <summary>Callback, wenn Barcode-Scan-Vorgang beendet wird.</summary>
        public Action<List<CBarcode>> BarcodeReadingFinish;
        /// <summary>
        /// Used instead of BarcodeReadingFinish when pbIsStartScan is true. Being static, it is
        /// shared by all instances.
        /// </summary>
        public static Action<List<CBarcode>> FinishBarcodeRead;

        /// <summary>Gibt alle aktuell laufenden Threads zurück(Overrides von frmBase).</summary>
        public override List<System.Threading.Thread> AllApplicationThreads() {
            return Application.allThreads;
        }

        /// <summary>Gibt alle aktuell laufenden WorkerThreads zurück(Overrides von frmBase).</summary>
        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads() {
            return Application.allWorkerThreads;
        }

        /// <summary>Erstellt Forminterne Objekte.</summary>
        public override void InitForm() {
            // In add-barcodes mode the order check and the package-unit list are skipped, leaving
            // pxlPackageUnits untouched.
            if (!pbAddBarcodes) {
                if (pParentForm is frmOrderDetail) {
                    pbCheckOrders = true;
                }
                if (pbCheckOrders) {
                    // With manual tours allowed, a unit is expected unless its latest loading
                    // status is "missing", and units without any loading status are always
                    // expected. Otherwise every unit of every order is expected.
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour) {

                        List<CPackageUnit> pxlPackageUnitsNotYetLoaded = new List<CPackageUnit>();

                        List<CPackageUnit> pxlTMP = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();

                        foreach (CPackageUnit pu in pxlTMP) {
                            if (pu.pbLoadingStatusExists) {
                                if (pu.pxlLoadingStatus.LastOrDefault().ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing) {
                                    pxlPackageUnitsNotYetLoaded.Add(pu);
                                }
                            } else {
                                pxlPackageUnitsNotYetLoaded.Add(pu);
                            }
                        }
                        pxlPackageUnits = pxlPackageUnitsNotYetLoaded;
                    } else {
                        pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
                    }
                }
            }
            // The static list is replaced on each InitForm, so barcodes from an earlier instance
            // do not carry over.
            m_pxlBarcodes = new List<CBarcode>();

            FormShown += formShown;

            lblBarcode = GetControl<PILabel>("lblLastBarcode");
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            btnLastBarcode.Click += btnLastBarcode_Click;
            imgBarcodeFound = GetControl<PIImage>("imgBarcodeFound");

            ordersScanText = GetControl<PILabel>("ordersScanText");
            cmbPackageStatus = GetControl<PISpinnerAdvanced<String>>("cmbPackageStatus");

            if (pbIsStartScan) {
                ordersScanText.pbVisible = false;
                cmbPackageStatus.pbVisible = false;
            } else {
                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;

                // Shows the scanned count against the expected count, starting at 0 scanned, with
                // the text pieces between the numbers taken from resources.
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // Lists every position status code except key "-1", showing its abbreviation and
                // using its key as value. The OK status is preselected.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<String>(SC.Value.psAbbreviation, SC.Key)).ToList());
                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
            }


            m_sScannedBarcodes = "";
            m_iVolumeBeep = 7;
            m_iAllowedBarcodes = CConfig.pCurrent.pi4AllowedBarcodes;

            // Taken from the last created form's activity and kept statically for the preview
            // listener.
            m_Context = ((Context)PIActivity.pLastCreatedForm).ApplicationContext;
            m_barcodeReadListenerList = new List<IBarcodeScanListener>();
            m_lAlreadyScanned = new List<string>();

            btnTogTorch = GetControl<PIToogleButton>("toggleButton");
            btnTogTorch.pChecked = false;
            // The toggle's checked state decides whether the torch goes on or off, and the toast
            // shows the button's current text.
            btnTogTorch.Click += (object sender, EventArgs e) => {
                string text = btnTogTorch.pText.ToString();
                if (btnTogTorch.pChecked) {
                    setTorch(true);
                } else {
                    setTorch(false);
                }
                Toast.MakeText(((Context)PIActivity.pLastCreatedForm).ApplicationContext, text, ToastLength.Short).Show();
            };


            buttonStop = GetControl<PIButton>("buttonStop");
            buttonStop.Click += (object sender, EventArgs e) => {
                // Disabled at once so a second tap cannot invoke the callback twice.
                buttonStop.pbEnabled = false;
                stopCamera();

                if (pbCheckOrders && CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour) {
                    if (m_pxlBarcodes != null) {

                        // Units with any "missing" status, not only the latest one, that were not
                        // scanned in this session are added to the result as found with status
                        // "missing". This way the caller receives them with the scanned barcodes.
                        var puWithMissingScan = pxlPackageUnits.Where(p => p.pxlLoadingStatus != null).ToList().Where(p => p.pxlLoadingStatus.Any(s => s.ps4StatusCode == CStatusCode.pi4PackageUnitStatusMissing) && !m_pxlBarcodes.Any(b => b.psBarcode == p.psBarcode)).ToList();

                        foreach (CPackageUnit pu in puWithMissingScan) {
                            CBarcode tmpBC = new CBarcode();
                            tmpBC.psStatusCode = CStatusCode.pi4PackageUnitStatusMissing;
                            tmpBC.psBarcode = pu.psBarcode;
                            tmpBC.pbFound = true;
                            m_pxlBarcodes.Add(tmpBC);
                        }
                    }
                }

                // The callback receives the same static list, including any units added above as
                // missing.
                if (pbIsStartScan) {
                    FinishBarcodeRead.Invoke(m_pxlBarcodes);
                } else {
                    BarcodeReadingFinish.Invoke(m_pxlBarcodes);
                }
            };

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += (object sender, EventArgs e) => {
                // Closing discards the session: the list is emptied before the callback, so the
                // caller receives an empty list.
                btnClose.pbEnabled = false;
                stopCamera();
                if(m_pxlBarcodes != null)
                if (m_pxlBarcodes.Count > 0) {
                    m_pxlBarcodes.Clear();
                }
                if (pbIsStartScan) {
                    FinishBarcodeRead.Invoke(m_pxlBarcodes);
                } else {
                    BarcodeReadingFinish.Invoke(m_pxlBarcodes);
                }
            };
        }

        private void btnLastBarcode_Click(object sender, EventArgs e) {
            // Requests a single autofocus run on the camera, which must still be open.
            camera.AutoFocus(m_AutoFocusCallback);
        }

        /// <summary>Ausgabe eines String aus den Ressourcen.</summary>
        public string GetRes(string res) {
            var resStr = new PIResourceStrings();
            return resStr.GetStringResource(res);
        }

        private void formShown(object sender, EventArgs e) {
            // Registering this form as the callback makes the surface lifecycle drive the camera:
            // SurfaceCreated opens it, SurfaceChanged starts the preview and SurfaceDestroyed
            // releases it.
            ISurfaceHolder holder = GetControl<PISurfaceView>("surfaceView1").pHolder;
            holder.AddCallback(this);
            holder.SetType(SurfaceType.PushBuffers);
            // Replaces the listener list made in InitForm with a new empty one.
            m_barcodeReadListenerList = new List<IBarcodeScanListener>();
        }

        public void SurfaceChanged(ISurfaceHolder holder, Android.Graphics.Format format, int width, int height) {
            // Reapplies the parameters already set in SurfaceCreated and starts the preview, so it
            // relies on the camera having been opened there.
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetParameters(parameters);
            camera.StartPreview();
        }

        public void SurfaceCreated(ISurfaceHolder holder) {
            // Opens the default camera, and the preview is rotated 90 degrees for a portrait
            // display.
            camera = Android.Hardware.Camera.Open();
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            camera.SetPreviewDisplay(holder);
            camera.SetDisplayOrientation(90);

            // NV21 is requested as the preview format for the frames passed to the preview
            // callback.
            parameters.PreviewFormat = Android.Graphics.ImageFormatType.Nv21;

            // The value lists sizes as "WxH" separated by commas, and the first one with a width
            // of at least 800 is used. For example, "640x480,1280x720,1920x1080" selects 1280x720.
            // If none qualifies, the camera's default size stays.
            String previewSizeValueString = parameters.Get("preview-size-values");

            if (previewSizeValueString != null && previewSizeValueString.Length > 0) {
                foreach (String token in previewSizeValueString.Split(',')) {
                    string[] dimensions = token.Split('x');
                    if (dimensions.Length > 1) {
                        Android.Hardware.Camera.Size s = new Android.Hardware.Camera.Size(camera, int.Parse(dimensions[0]), int.Parse(dimensions[1]));
                        if (s.Width >= 800) {
                            parameters.SetPreviewSize(s.Width, s.Height);
                            break;
                        }
                    }
                }
            }

            // Read after SetPreviewSize, so they reflect the chosen size and match the buffer and
            // the listener's sizes.
            m_width = parameters.PreviewSize.Width;
            m_height = parameters.PreviewSize.Height;
            IList<string> focusModes = parameters.SupportedFocusModes;
            bool setAutoFocus = false;

            // Continuous picture focus is preferred. Otherwise one autofocus is started below, and
            // later runs come from sensor movement and the last-barcode button.
            if (((IList<string>)focusModes).Contains(FOCUS_MODE_CONTINUOUS_PICTURE)) {
                parameters.FocusMode = FOCUS_MODE_CONTINUOUS_PICTURE;
            } else setAutoFocus = true;

            parameters.FlashMode = "off";

            m_rgbData = new int[m_width * m_height];
            camera.SetParameters(parameters);

            // Without a current driver, null settings are passed to the listener.
            CDriver pxlDriver = CDriver.GetCurrentDriver();
            CMTGeneralSettings pxlGenSettings = null;
            if (pxlDriver != null)
                pxlGenSettings = pxlDriver.pGeneralSettings;
            // The listener receives the preview size, barcode limit, expected units and check mode
            // as they stand at this moment.
            camera.SetPreviewCallback(new CameraListenerFocus(this, barcodeReader, m_Context, m_width, m_height, m_iAllowedBarcodes, pxlPackageUnits, pxlGenSettings, pbCheckOrders, camera));

            if (setAutoFocus) {
                m_AutoFocusCallback = new PAutoFocusCallback();
                camera.AutoFocus(m_AutoFocusCallback);
            }
        }

        public void SurfaceDestroyed(ISurfaceHolder holder) {
            if (camera != null) {
                // While dmgCamStarted is true, the camera and reader stay open across surface
                // destruction.
                if (!dmgCamStarted) {
                    camera.SetPreviewCallback(null);
                    camera.StopPreview();
                    camera.Release();
                    camera = null;

                }
            }
            if (!dmgCamStarted)
                if (barcodeReader != null) {
                    barcodeReader = null;
                }
        }

        public void setTorch(bool state) {
            // "torch" keeps the flash lit continuously and "off" switches it off. Both need an
            // open camera.
            Android.Hardware.Camera.Parameters parameters = camera.GetParameters();
            if (state) {
                parameters.FlashMode = "torch";
            } else {
                parameters.FlashMode = "off";
            }

            camera.SetParameters(parameters);
        }

        public void stopCamera() {
            // Releases the camera and drops the reader. After the first call camera is null, so a
            // repeated call does nothing.
            if (camera != null) {
                camera.SetPreviewCallback(null);
                camera.StopPreview();
                camera.Release();
                camera = null;
                barcodeReader = null;
            }
        }

        public void barcodeRead(BarcodeReadEvent e, String barcode) {
            // Shows the latest barcode and appends it with a leading colon, so "A" then "B" yields
            // ":A:B".
            lblBarcode.pText = barcode;
            m_sScannedBarcodes = m_sScannedBarcodes + ":" + barcode;
        }

        public void OnAccuracyChanged(Android.Hardware.Sensor sensor, SensorStatus accuracy) {
            //Nothing to do
        }

        public void OnSensorChanged(SensorEvent e) {
            float x = e.Values[0];
            float y = e.Values[1];
            float z = e.Values[2];
            // The first event seeds the previous values, so it yields zero deltas and never
            // triggers focus.
            if (!mInitialized) {
                mLastX = x;
                mLastY = y;
                mLastZ = z;
                mInitialized = true;
            }
            float deltaX = Math.Abs(mLastX - x);
            float deltaY = Math.Abs(mLastY - y);
            float deltaZ = Math.Abs(mLastZ - z);
            // A change of more than 0.5 on any axis since the last event starts one autofocus,
            // e.g. x moving from 0.1 to 0.8. Clearing mAutoFocus stops the other axes and later
            // events from starting another until the flag is set true again.
            if (deltaX > 0.5 && mAutoFocus == true) {
                mAutoFocus = false;
                camera.AutoFocus(m_AutoFocusCallback);

            }
            if (deltaY > 0.5 && mAutoFocus == true) {
                mAutoFocus = false;
                camera.AutoFocus(m_AutoFocusCallback);
            }
            if (deltaZ > 0.5 && mAutoFocus == true) {
                mAutoFocus = false;
                camera.AutoFocus(m_AutoFocusCallback);
            }

            // Stored on every event, so the deltas measure movement since the previous reading,
            // not since the last focus.
            mLastX = x;
            mLastY = y;
            mLastZ = z;
        }
    }
}
