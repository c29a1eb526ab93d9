/*
 * Main menu form: `InitForm` restarts location tracking and subscribes to the import events of the
 * worker threads. It also shows or hides menu tiles from the driver's general settings, wires the
 * buttons, loads the fade animations and media player, and sets the logo and badges. The unloading
 * flow runs as a chain of callbacks: a gate scan, then the unloading scanner, then a result form,
 * and finally `closeUnloadingScanResult`, which writes to-do records and marks the orders done.
 * `Application.psDivisGate` carries the gate barcode from the first step to `GetDivisString`, so
 * the gate must be scanned before results are written.
 */
using System;
using System.Collections.Generic;
using Android.Views.Animations;
using GUILayer;
using DatabaseLib;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using ComLib.Db;
using Android.Content;
using SQLite;
using Android.Speech.Tts;
using System.Linq;
using System.Threading;
using DalsaTor.NonGUI;
using Android.Media;
using Firebase.Messaging;
using Firebase.Iid;
using Android.OS;
using System.Text;

/*
 * Description: Hauptform, welche die Buttons grafisch anzeigt
 * 
 * **/
namespace DalsaTor
{
    public partial class frmMainMenuWithOverlay : FormWithHeader,
    Android.Views.Animations.Animation.IAnimationListener,
    TextToSpeech.IOnInitListener,
    TextToSpeech.IOnUtteranceCompletedListener,
    MediaPlayer.IOnCompletionListener
    {
        /// <summary>
        /// Signature for activity results, carrying the request code, the result code and the
        /// returned intent.
        /// </summary>
        public delegate void ActivityResultHandler(int iRequestCode, Android.App.Result eResultCode, Intent data);
        public event ActivityResultHandler ActivityResult;

        /// <summary>
        /// Replaced with every `COrder` row each time an unloading scanner is opened, then handed
        /// to that scanner form.
        /// </summary>
        public List<COrder> pxlOrders { get; set; }
        public COrder pOrder { get; set; }

        /// <summary>
        /// Result form opened after unloading scanning ends, kept so that
        /// `closeUnloadingScanResult` can close it.
        /// </summary>
        private NonGUI.frmUnloadingScanResult scanresult;

        frmZXingBarcode barZXing;
        frmBarcode bar;
        frmCipherLabBarcode clBar;
        frmBarcodeFocus barFocus;
        frmCipherLabBarcodeUnloading clUnloadingBar;
        frmUnloadingBarcode unloadingbar;
        frmLoadingBarcode loadingBar;
        frmShipmentBarcodeScan shipmentBarcodeScan;
        public bool isLaunched = false;
        /// <summary>
        /// Milliseconds since boot of the last accepted unloading finish, used as a one-second
        /// debounce. Starting at 0 lets the first call through.
        /// </summary>
        private long mLastClickTime = 0;
        private long mLastButtonMenuClickTime = 0;

        public TextToSpeech m_pTextToSpeech;

        public override int aFormTag { get { return 153; } }

        bool isPlayerShown = false;

        PILinearLayout overlay;
        Animation fadeOut, fadeIn;
        PILinearLayout main;
        bool isGone;
        bool isStartingReading;
        frmUnloadingOrders unloadingOrders;

        private int mStatus;
        private MediaPlayer mMediaPlayer;
        private PIButton btnPlayPause;
        private PIButton btnStop;
        private PIButton btnClose;
        private bool mProcessed = false;

        CTransportOrder currentTransportOrder;
        String m_message = "";
        Android.Widget.LinearLayout.LayoutParams para;
        CMTGeneralSettings genSettings;

        private Boolean mediaPlayerIsInitialized = false;
        CConfigPreference pref;
        PIButton btnMapView;
        bool pbShowPackageBadge;

        /// <summary>
        /// Backing field exposed through `pSelectedTOrderLoadingScan`, with no extra logic in the
        /// getter or setter.
        /// </summary>
        private CTransportOrder m_SelectedTOrderLoadingScan;
        public CTransportOrder pSelectedTOrderLoadingScan
        {
            get { return m_SelectedTOrderLoadingScan; }
            set { m_SelectedTOrderLoadingScan = value; }
        }

        /// <summary>
        /// Builds the menu state in one pass; reading settings, wiring events, and setting badges
        /// all happen here on every call.
        /// </summary>
        public override void InitForm()
        {
            CDriver driver = CDriver.GetCurrentDriver();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Start Geo Location Locator"));

            using (CSQL.LockDb())
            {
                // Reads the preference row for the current driver under the database lock.
                // `FirstOrDefault` yields null when the driver has none.
                pref = CSQL.pDBLocked.Table<CConfigPreference>().Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
            }
            int preinterval = 60000;
            if (pref != null)
            {
                preinterval = pref.pi4LoggingInterval;
            }

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Send Interval =" +
                preinterval.ToString()));

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Start Geo Location Locator"));

            // The locator and geo thread are stopped before they are restarted, so a second init
            // restarts them with the newly read interval.
            Application.StopGeoLoactionThread();
            PIDevice.StopLocator();
            // The locator interval comes from the stored device preference, defaulting to the
            // string "60000"; `Int32.Parse` turns it into milliseconds. A stored value that is not
            // an integer makes `Parse` throw here.
            String s = PIDevice.GetPreference("PREF_GPS_LOGGING_INTERVAL", "int", "60000").ToString();
            PIDevice.StartLocator(
                Android.Locations.Accuracy.Fine,
                Android.Locations.Power.High,
                Int32.Parse(s));

            Application.StartGeoLoactionThread();

            // Each of these import events refreshes parts of the menu. Handlers are added on every
            // `InitForm` call.
            Application.pPushMessageWorkerThread.pOnDataImported += pPushMessageWorkerThread_pOnDataImported;
            Application.pPushOrderWorkerThread.pOnDataImported += pPushOrderWorkerThread_pOnDataImported;
            Application.pMasterDataUpdateWorkerThread.pOnDataImported += pMasterDataUpdateWorkerThread_pOnDataImported;
            Application.pForcePickupMessWorker.pOnDataImported += pForcePickupMessWorker_pDataImported;

            // Importing demo data triggers the same refresh as a pushed order import.
            NonGUI.CAppDB.pOnDemoDataImported += pPushOrderWorkerThread_pOnDataImported;

            //auswahl untermenu
            main = GetControl<PILinearLayout>("linearMain");
            ((PIButton)GetControl<PIButton>("btnOrders")).Click += btnOrders_Click;
            ((PIButton)GetControl<PIButton>("btnLoadingScan")).Click += btnLoadingScan_Click;
            ((PIButton)GetControl<PIButton>("btnUnloadingScan")).Click += btnUnloadingScan_Click;
            PILayoutList mapView = GetControl<PILayoutList>("MapViewLayout");
            PILayoutList loadingScan = GetControl<PILayoutList>("LoadingScanLayout");
            PILayoutList unloadingScan = GetControl<PILayoutList>("UnloadingScanLayout");
            PILayoutList scannerList = GetControl<PILayoutList>("ScanViewLayout");

            // `genSettings` is read before the block below, so when the driver has no general
            // settings it stays null and every visibility rule below is skipped.
            genSettings = CDriver.GetCurrentDriver().pGeneralSettings;

            // A driver without general settings gets the `CLastDriver` table cleared and one fresh
            // row holding its release number, which is also copied into `Application.psRelNo`.
            if ((driver != null) && (driver.pGeneralSettings == null))
            {
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.DeleteAll<CLastDriver>();

                    driver = CDriver.GetCurrentDriver();
                    if (driver != null)
                    {
                        CLastDriver lastDriver = new CLastDriver();
                        lastDriver.psReleaseNumber = driver.psReleaseNumber;
                        CSQL.pDBLocked.Insert(lastDriver);
                        Application.psRelNo = driver.psReleaseNumber;
                    }
                }
            }
            
            btnMapView = GetControl<PIButton>("btnMapView");
            btnMapView.Click += BtnMapView_Click;

            if (genSettings != null)
            {
                if (loadingScan != null)
                {
                    // The loading scan tile is shown only when manual tours are allowed.
                    if (genSettings.pbAllowManuallTour)
                    {
                        loadingScan.pbVisible = true;
                    }
                    else
                    {
                        loadingScan.pbVisible = false;
                    }
                }

                // The customer setting is changed only when the key exists; any value other than
                // the two named ones, including an empty one, selects NONE.
                if (genSettings.pdxlMultiSetting.ContainsKey("CustomerSetting"))
                {
                    if (!string.IsNullOrEmpty(genSettings.pdxlMultiSetting.TryGetValue("CustomerSetting")) &&
                        genSettings.pdxlMultiSetting.TryGetValue("CustomerSetting") == "VELROREX")
                    {
                        Application.peCustomerSetting = Application.ECustomerSetting.VELROREX;
                    }
                    else if (!string.IsNullOrEmpty(genSettings.pdxlMultiSetting.TryGetValue("CustomerSetting")) &&
                        genSettings.pdxlMultiSetting.TryGetValue("CustomerSetting") == "OBVOVIO")
                    {
                        Application.peCustomerSetting = Application.ECustomerSetting.OBVOVIO;
                    }
                    else
                    {
                        Application.peCustomerSetting = Application.ECustomerSetting.NONE;
                    }
                }

                // The map tile is visible only when `ShowMapView` is exactly "1"; a missing key or
                // any other value hides it.
                if (genSettings.pdxlMultiSetting.ContainsKey("ShowMapView"))
                {
                    if (!string.IsNullOrEmpty(genSettings.pdxlMultiSetting.TryGetValue("ShowMapView")) &&
                        genSettings.pdxlMultiSetting.TryGetValue("ShowMapView") == "1")
                    {
                        mapView.pbVisible = true;
                    }
                    else
                    {
                        mapView.pbVisible = false;
                    }
                }else
                {
                    mapView.pbVisible = false;
                }

                // The package badge flag is only ever set to true here, and only for the value
                // "1".
                if (genSettings.pdxlMultiSetting.ContainsKey("ShowPackageBadge"))
                {
                    if (!string.IsNullOrEmpty(genSettings.pdxlMultiSetting.TryGetValue("ShowPackageBadge")) &&
                        genSettings.pdxlMultiSetting.TryGetValue("ShowPackageBadge") == "1")
                    {
                        pbShowPackageBadge = true;
                    }
                }

                if (unloadingScan != null)
                {
                    // When `ShowUnloading` exists but is not "1", the tile keeps its layout
                    // default visibility. Only a missing key hides it.
                    if (genSettings.pdxlMultiSetting.ContainsKey("ShowUnloading"))
                    {
                        if (!string.IsNullOrEmpty(genSettings.pdxlMultiSetting.TryGetValue("ShowUnloading")) &&
                            genSettings.pdxlMultiSetting.TryGetValue("ShowUnloading") == "1")
                        {
                            unloadingScan.pbVisible = true;
                        }
                    }
                    else
                    {
                        unloadingScan.pbVisible = false;
                    }
                }
            }

            ((PIButton)GetControl<PIButton>("btnSettings")).Click += btnConfig_Click;
            ((PIButton)GetControl<PIButton>("btnRefresh")).Click += btnRefresh_Click;
            ((PIButton)GetControl<PIButton>("btnScanner")).Click += btnScanner_Click;
            ((PIButton)GetControl<PIButton>("btnMessages")).Click += btnMessages_Click;
            ((PIButton)GetControl<PIButton>("btnExit")).Click += btnExit_Click;

            btnPlayPause = GetControl<PIButton>("btnPlayPause");
            btnPlayPause.Click += btnPlayPause_Click;
            btnStop = GetControl<PIButton>("btnStop");
            btnStop.Click += btnStop_Click;
            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += btnClose_Click;

            // Both fade animations report to this form as their listener, so one set of animation
            // callbacks serves fade-in and fade-out alike.
            overlay = GetControl<PILinearLayout>("linearOverlay");
            fadeOut = Android.Views.Animations.AnimationUtils.LoadAnimation(GetMForm().ApplicationContext, PIResourceStrings.GetAnimationResource("fade_out"));
            fadeIn = Android.Views.Animations.AnimationUtils.LoadAnimation(GetMForm().ApplicationContext, PIResourceStrings.GetAnimationResource("fade_in"));
            fadeOut.SetAnimationListener(this);
            fadeIn.SetAnimationListener(this);
            this.FormShown += frmMainMenuWithOverlay_FormShown;
            mMediaPlayer = new Android.Media.MediaPlayer();

            PIImage logo = GetControl<PIImage>("imgLogo");

            // The logo is decoded from the byte array stored on the driver's organisational unit
            // and shown as a bitmap.
            Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeByteArray(DatabaseLib.CDriver.GetCurrentDriver().pOU.psImageLogo, 0, DatabaseLib.CDriver.GetCurrentDriver().pOU.psImageLogo.Length);
            logo.SetImageBitmap(bmp);

            
            UpdateMessageBadge();
            // With manual tours the loading scan badge is refreshed, otherwise the order badge.
            // Only one of the two is updated on init.
            if (CDriver.GetCurrentDriver().pGeneralSettings != null &&
                CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
            {
                UpdateOrderLoadingScanBadge();
            }
            else
            {
                UpdateOrderBadge();
            }

            if (CDriver.GetCurrentDriver().pGeneralSettings != null)
            {
                // The scanner tile follows the driver's `pbUseScanner` flag when general settings
                // exist.
                scannerList.pbVisible = CDriver.GetCurrentDriver().pGeneralSettings.pbUseScanner;
            }

            MasterData.CreateDefLanguageTable();
        }

        /// <summary>
        /// Opens the driver map as a transport order map. The map form's own back handler is set as
        /// its back action.
        /// </summary>
        private void BtnMapView_Click(object sender, EventArgs e)
        {
            var driverMapForm = (frmDriverMap)CreateForm(typeof(frmDriverMap));
            driverMapForm.BackAction = driverMapForm.BackAction_Click;
            driverMapForm.peViewType = frmDriverMap.EViewType.TransportOrderMap;
            driverMapForm.Show(false);
        }

        /// <summary>
        /// A forced pickup import refreshes the order badge.
        /// </summary>
        private void pForcePickupMessWorker_pDataImported(object arg1, ForcePickupMessWorkerProcess.PickupUpdateDataEventArgs arg2)
        {
            UpdateOrderBadge();
        }

        /// <summary>
        /// Starts the unloading flow with a gate scan. The gate is cleared first so that a gate
        /// from an earlier run is never reused. CipherLab devices use their own gate and unloading
        /// forms; all other devices use the generic ones.
        /// </summary>
        void btnUnloadingScan_Click(object sender, EventArgs e)
        {
            Application.psDivisGate = "";
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                frmCipherLabGateBarcode gate = (frmCipherLabGateBarcode)this.CreateForm(typeof(frmCipherLabGateBarcode));
                // The CipherLab gate form keeps its barcode and callback in static members, so
                // they are reset and replaced on every click.
                frmCipherLabGateBarcode.m_pxsBarcode = "";               
                // barcode ist ein TOR
                frmCipherLabGateBarcode.GateBarcodeReadingFinish = (barcode =>
                {
                    // Only barcodes starting with "TOR" count as a gate. Any other barcode closes
                    // the gate form and shows an error message instead.
                    if (barcode.StartsWith("TOR"))
                    {
                        // The accepted gate barcode is stored globally because `GetDivisString`
                        // later reads it when building the result records.
                        Application.psDivisGate = barcode;
                        clUnloadingBar = (frmCipherLabBarcodeUnloading)this.CreateForm(typeof(frmCipherLabBarcodeUnloading));
                        frmCipherLabBarcodeUnloading.BarcodeReadingFinish = this.BarcodeReadingUnloadingFinish;
                        using (CSQL.LockDb())
                        {
                            pxlOrders = CSQL.pDBLocked.Table<COrder>().ToList();
                        }

                        // Both device paths set the same static callback on `frmUnloadingBarcode`
                        // for choosing between orders.
                        frmUnloadingBarcode.ShowUnloadingChooseDlg = this.ShowUnloadingChooseDlg;

                        clUnloadingBar.pxlOrders = pxlOrders;
                        // The gate form is closed before the scanner form is shown, so the scanner
                        // is the visible form afterwards.
                        if (gate != null)
                            gate.Close(true);

                        clUnloadingBar.Show(false);
                    }
                    else
                    {
                        if (gate != null)
                            gate.Close(true);

                        MessageBox("Fehler", "Barcode für Tor-Scannung ist fehlerhaft!",
                                    EMessageBoxButtons.Ok, "icon_ok", null, false, false);
                    }
                });

                gate.Show(false);
            }
            else
            {
                frmGateBarcodeReader gate = (frmGateBarcodeReader)this.CreateForm(typeof(frmGateBarcodeReader));
                frmGateBarcodeReader.m_pxsBarcode = "";
                // For non-CipherLab devices the gate callback is set on the form instance rather
                // than statically.
                gate.GateBarcodeReadingFinish = (barcode =>
                {
                    if (barcode.StartsWith("TOR"))
                    {
                        Application.psDivisGate = barcode;

                        unloadingbar = (frmUnloadingBarcode)this.CreateForm(typeof(frmUnloadingBarcode));
                        // Marks the generic barcode form as an unloading scan before it is shown.
                        unloadingbar.isUnloadingScan = true;
                        unloadingbar.BarcodeReadingFinish = this.BarcodeReadingUnloadingFinish;
                        using (CSQL.LockDb())
                        {
                            pxlOrders = CSQL.pDBLocked.Table<COrder>().ToList();
                        }
                        frmUnloadingBarcode.ShowUnloadingChooseDlg = this.ShowUnloadingChooseDlg;

                        unloadingbar.pxlOrders = pxlOrders;

                        if (gate != null)
                            gate.Close(true);

                        unloadingbar.Show(false);
                    }
                    else
                    {
                        if (gate != null)
                            gate.Close(true);

                        MessageBox("Fehler", "Barcode für Tor-Scannung ist fehlerhaft!",
                                    EMessageBoxButtons.Ok, "icon_ok", null, false, false);
                    }
                });

                gate.Show(false);
            }
        }

        public String addedBarcodeForUnloading { get; set; }

        /// <summary>
        /// Called with a scanned barcode; it closes any open alert, remembers the barcode for
        /// `CloseUnloadingOrders`, and opens the order chooser for it.
        /// </summary>
        void ShowUnloadingChooseDlg(String barcode)
        {
            PIAlertBox.Close();
            addedBarcodeForUnloading = barcode;
            unloadingOrders = (frmUnloadingOrders)CreateForm(typeof(frmUnloadingOrders));
            unloadingOrders.psBarcode = barcode;
            unloadingOrders.CloseUnloadingOrders = CloseUnloadingOrders;
            unloadingOrders.Show(false);
        }

        /// <summary>
        /// Closes the order chooser and records the remembered barcode, stamped with the current
        /// time, in the static barcode list of the scanner form that matches the device.
        /// </summary>
        void CloseUnloadingOrders(bool scanAgain)
        {
            if (unloadingOrders != null)
                unloadingOrders.Close(true);
            CUnloadingBarcode barcode = new CUnloadingBarcode();
            barcode.psBarcode = addedBarcodeForUnloading;
            barcode.ptScanTime = DateTime.Now;

            // Picks the list by manufacturer because CipherLab and generic devices collect
            // barcodes in different scanner forms.
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                frmCipherLabBarcodeUnloading.m_pxlBarcodes.Add(barcode);
            }
            else
            {
                frmUnloadingBarcode.m_pxlBarcodes.Add(barcode);
            }
        }

        /// <summary>
        /// Starts a screen sharing session on a separate thread so the UI thread is not held while
        /// it starts. An exception inside the session start aborts that thread.
        /// </summary>
        internal void OptionSupportAction_Click()
        {
            Thread th = null;
            try
            {
               th = new Thread(
                    new ThreadStart(
                        () =>
                        {
                            try
                            {
                                ScreenSharingWrapper.getInstance().startTeamViewerSession(GetMForm());
                            }
                            catch (Exception)
                            {
                                if (th != null) th.Abort();
                            }
                        }
                        )
                    );
            }
            catch (Exception)
            {
                if (th != null) th.Abort();
            }

            th.Start();
        }

        private void ShowOrderOverview()
        {

        }

        /// <summary>
        /// Called by the unloading scanner with its collected barcodes. It closes the scanner for
        /// the current device type and opens the result form with the list.
        /// </summary>
        private void BarcodeReadingUnloadingFinish(List<CUnloadingBarcode> barcodeList)
        {
            // Debounce: a call within 1000 ms of the last accepted one is ignored. For example, an
            // accepted call at 5000 ms followed by one at 5600 ms gives a difference of 600, so
            // the second returns at once.
            if ((Android.OS.SystemClock.ElapsedRealtime() - mLastClickTime) < 1000)
            {
                return;
            }

            mLastClickTime = Android.OS.SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Unloading Barcode reader finish"));

            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                if (clUnloadingBar != null)
                {
                    clUnloadingBar.Close(true);
                }
            }
            else
            {
                if (unloadingbar != null)
                {
                    unloadingbar.Close(true);
                }
            }

            scanresult = (NonGUI.frmUnloadingScanResult)CreateForm(typeof(NonGUI.frmUnloadingScanResult));
            scanresult.pbarcodeList = barcodeList;
            // When the result form closes, `closeUnloadingScanResult` writes the records and
            // closes it.
            scanresult.CloseUnloadingScanResult = closeUnloadingScanResult;
            scanresult.Show(false);
        }

        /// <summary>
        /// Turns finished unloading scans into outgoing records. It creates one `CToDo` and one
        /// `CDivisTodo` for each non-demo transport order, then marks all the selected orders as
        /// done.
        /// </summary>
        void closeUnloadingScanResult()
        {
            var xlOrders = new List<COrder>();

            using (CSQL.LockDb())
            {
                // Orders are sorted newest first and grouped by lower-case reference, keeping only
                // the newest order of each reference; the state filter is applied after grouping.
                // If "ab1" has a newer order not yet finished and an older finished one, neither
                // is selected.
                xlOrders =
                    (from o in CSQL.pDBLocked.Table<COrder>() orderby o.pxtCreationDate descending group o by o.psReference.ToLower() into g select g.First())
                    .Where(o => o.peRecordStateUnloading == COrder.ERecordStateUnloading.UnloadingFinish).ToList();
            }

            // One entry per transport order id, skipping demo orders, so a transport order with
            // several finished orders gets a single pair of records.
            Dictionary<int, CTransportOrder> pOrderListForDivis = new Dictionary<int, CTransportOrder>();
            foreach (COrder order in xlOrders)
            {
                if ((!order.pbIsDemoData) && (!pOrderListForDivis.ContainsKey(order.pi4OTransportOrderId)))
                {
                    pOrderListForDivis.Add(order.pi4OTransportOrderId, order.pTransportOrder);
                }
            }

            foreach (var tpItem in pOrderListForDivis)
            {
                CToDo toDo = new CToDo();
                toDo.ptCreationDate = DateTime.Now;
                toDo.pi4Type = 791;
                // The to-do record refers to the transport order by its server id, while the divis
                // record below uses the local id.
                toDo.psMTCIds = "" + tpItem.Value.pi4ServerOId;
                // The additional info holds the unloading XML for all selected orders of this
                // transport order.
                toDo.psAdditionalInfo = GetUnloadingString(xlOrders.Where(o => o.pi4OTransportOrderId == tpItem.Key).ToList());
                toDo.eMessageType = CToDo.EMessageType.UnloadingScanIndirect;
                toDo.pi4Status = 1;
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(toDo);
                }

                DatabaseLib.CDivisTodo divisTodo = new DatabaseLib.CDivisTodo();
                divisTodo.pi4TransportOrderId = tpItem.Value.pi4OId;
                divisTodo.pi4Type = 791;
                divisTodo.pi4Status = 1;
                divisTodo.psAdditionalInfo = GetDivisString(xlOrders.Where(o => o.pi4OTransportOrderId == tpItem.Key).ToList());

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(divisTodo);
                }
            }

            // All selected orders, demo ones included, are set to Done and saved in one
            // `UpdateAll`, so the same orders are not sent again on the next close.
            foreach (DatabaseLib.COrder o in xlOrders)
            {
                o.peRecordStateUnloading = COrder.ERecordStateUnloading.Done;
            }


            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.UpdateAll(xlOrders, true);
            }

            if (scanresult != null)
                scanresult.Close(true);
        }

        /// <summary>
        /// Returns the inner XML of the unloading scan document built from the given orders.
        /// </summary>
        String GetUnloadingString(List<COrder> orderList)
        {            
            return NonGUI.CAppDB.CreateUnloadingScanXMLDocument(orderList).InnerXml;
        }

        /// <summary>
        /// Builds `&lt;orders&gt;` XML with one `&lt;order oid&gt;` per non-null order and one
        /// `&lt;divis&gt;` entry per package unit whose latest unloading status exists and is not
        /// "missing". Any exception while building makes it return null.
        /// </summary>
        private static String GetDivisString(IEnumerable<COrder> xmlOrders)
        {
            var sb = new StringBuilder();
            try
            {
                sb.Append("<orders>");
                foreach (DatabaseLib.COrder x in xmlOrders)
                {
                    if (x != null)
                    {
                        sb.Append("<order oid=\"" + x.pi4OIdServer + "\">");
                        foreach (DatabaseLib.CPackageUnit p in x.pxlPackageUnits)
                        {
                            if (p.pbUnloadingStatusExists)
                            {
                                DatabaseLib.CUnloadingStatus uStatus = p.pxlUnloadingStatus.LastOrDefault();
                                if ((uStatus != null) && (!uStatus.ps4StatusCode.Equals(DatabaseLib.CStatusCode.pi4PackageUnitStatusMissing)))
                                {
                                    sb.Append("<divis>");
                                    StringBuilder sb2 = new StringBuilder();
                                    // Each field is padded with spaces and then cut to a fixed
                                    // width, so a longer value is truncated. The widths are
                                    // barcode 35, reference 35, gate 4, timestamp 14, driver name
                                    // 10 and the code "2" in 2 characters, giving 100 characters
                                    // per record.
                                    sb2.Append(p.psBarcode.PadRight(35, ' ').Substring(0, 35));
                                    sb2.Append(x.psReference.PadRight(35, ' ').Substring(0, 35));
                                    // The gate field takes the gate barcode from its fifth
                                    // character on. For example, "TOR-12" yields "12", which is
                                    // padded to "12  ".
                                    sb2.Append(Application.psDivisGate.Substring(4).PadRight(4, ' ').Substring(0, 4));
                                    // The timestamp is the creation time of the latest unloading
                                    // status in `yyyyMMddHHmmss` form, always 14 characters.
                                    sb2.Append(uStatus.pxtCreatedOn.ToString("yyyyMMddHHmmss").PadRight(14, ' ').Substring(0, 14));
                                    sb2.Append(DatabaseLib.CDriver.GetCurrentDriver().psName.PadRight(10, ' ').Substring(0, 10));
                                    sb2.Append("2".PadRight(2, ' ').Substring(0, 2));
                                    sb.Append(sb2);
                                    sb.Append("</divis>");
                                }
                            }
                        }
                        sb.Append("</order>");
                    }
                }
                sb.Append("</orders>");

                return sb.ToString();
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Delegates to the overload, passing null.
        /// </summary>
        public void CreateAndOpenSymbolScanForm()
        {
            CreateAndOpenSymbolScanForm(null);
        }
    }
}
