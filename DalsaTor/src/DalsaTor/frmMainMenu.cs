/*
 * Main menu activity for a driver: it restarts location tracking, wires the menu buttons and keeps
 * the new-message and new-order badges current. InitForm loads the driver's CConfigPreference row
 * into pref and restarts the locator and geo thread. It subscribes to the worker threads' import
 * events, which redraw the badges on the UI thread, and it defers the battery thread start, the
 * initial order fetch and the update offer to FormShown. Scanning runs through CallScanner, which
 * opens frmBarcode with a callback chosen by app mode; that callback closes the scanner and opens
 * a result or detail form. Menu buttons share one 1000 ms click debounce timestamp, and exit ends
 * the background threads before finishing all activities.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Widget;
using DatabaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using GEOTrackingModule;
using System.Threading;
using Android.Widget;
using Android.Locations;
using DalsaTor.NonGUI;
using System.Text;

namespace DalsaTor
{
    /// <summary>
    /// SingleTop reuses an instance already on top of the task instead of stacking a new one.
    /// Listing KeyboardHidden and Orientation in ConfigurationChanges tells Android not to recreate
    /// the activity for those changes, and the screen is fixed to portrait.
    /// </summary>
    [Activity(Label = "MainMenu", Theme = "@android:style/Theme.Holo.Light.NoActionBar.Fullscreen", LaunchMode = LaunchMode.SingleTop, ScreenOrientation = ScreenOrientation.Portrait, ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation)]
    public class frmMainMenu : FormWithHeader // FormWithHeader
    {
        #region Properties
        /// <summary>
        /// Scanner form created by CallScanner; the barcode callbacks close it through this
        /// reference.
        /// </summary>
        private frmBarcode bar;
        private frmCipherLabBarcode clBar;
        /// <summary>
        /// Guard for BarcodeReadingFinishStueckgut; it is reset by the scanner form's FormClosed
        /// handler.
        /// </summary>
        public bool isLaunched;
        /// <summary>
        /// Driver-specific preference row loaded in InitForm and again in CallScanner; null when
        /// the driver has no row.
        /// </summary>
        private DatabaseLib.CConfigPreference pref;

        static bool m_bFirstRun = true;
        #endregion

        #region Overrides
        public override int aFormTag
        {
            get
            {
                return 140;
            }
        }

        /// <summary>
        /// Runs the menu setup. Location tracking is restarted first, then the event handlers and
        /// buttons are wired, then the badges are filled. Network and update work is postponed to
        /// FormShown.
        /// </summary>
        public override void InitForm()
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Start Geo Location Locator"));

            // pi4OId of the current driver is the key for the preference lookup below;
            // FirstOrDefault yields null when no row matches.
            CDriver driver = DatabaseLib.CDriver.GetCurrentDriver();

            using (var a = CSQL.LockDb())
                pref = CSQL.pDBLocked.Table<CConfigPreference>()
                .Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();
            
            // Falls back to 60000 when pref is null; otherwise the driver's pi4LoggingInterval
            // replaces it. The value is only written to the log here.
            int sendInterval = 60000;
            if (pref != null)
            {
                sendInterval = pref.pi4LoggingInterval;
            }
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Send Interval =" + sendInterval));
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Start Geo Location Locator"));
            // Order matters: the geo thread is stopped, the locator is stopped and started again,
            // and the geo thread is started only after the new locator is running.
            DalsaTor.Application.StopGeoLoactionThread();

            PIDevice.StopLocator();
            // Fine accuracy at high power; the interval is read from the device preference
            // PREF_GPS_LOGGING_INTERVAL as an int, with "60000" as the default string.
            PIDevice.StartLocator(
                Accuracy.Fine
                , Power.High
                , (int)PIDevice.GetPreference("PREF_GPS_LOGGING_INTERVAL", "int", "60000"));

            DalsaTor.Application.StartGeoLoactionThread();

            // Background import events drive the badge refresh. Demo data import reuses the order
            // handler, so it also refreshes the order badge.
            DalsaTor.Application.pPushMessageWorkerThread.pOnDataImported += pPushMessageWorkerThread_pOnDataImported;
            DalsaTor.Application.pPushOrderWorkerThread.pOnDataImported += pPushOrderWorkerThread_pOnDataImported;
            DalsaTor.Application.pMasterDataUpdateWorkerThread.pOnDataImported += pMasterDataUpdateWorkerThread_pOnDataImported;
            DalsaTor.NonGUI.CAppDB.pOnDemoDataImported += pPushOrderWorkerThread_pOnDataImported;

            // MenuItem Main
            GetControl<PIButton>("btnOrders").Click += btnOrders_Click;

            // btnLoadingScan is shown only when the driver's general settings allow manual tours.
            PIButton btnLoadingScan = GetControl<PIButton>("btnLoadingScan");
            btnLoadingScan.Click += btnLoadingScan_Click;
            // Buttons des Fahrers mit Einzeleinstellung prüfen und Sichtbarkeit anpassen
            if (DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
            {
                btnLoadingScan.pbVisible = true;
            }
            else
            {
                btnLoadingScan.pbVisible = false;
            }

            // The settings button is served by btnConfig_Click.
            GetControl<PIButton>("btnSettings").Click += btnConfig_Click;


            PIButton btnRefresh = GetControl<PIButton>("btnRefresh");
            btnRefresh.Click += btnRefresh_Click;

            PIButton btnScanner = GetControl<PIButton>("btnScanner");
            btnScanner.Click += btnScanner_Click;
            
            PIButton btnMessages = GetControl<PIButton>("btnMessages");
            btnMessages.Click += btnMessages_Click;

            PIButton btnExit = GetControl<PIButton>("btnExit");
            btnExit.Click += btnExit_Click;

            PIImage image = GetControl<PIImage>("imgLogo");
            // The logo comes from the raw image bytes stored on the driver's OU;
            // BitmapFactory.DecodeByteArray returns null if those bytes cannot be decoded.
            Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeByteArray(DatabaseLib.CDriver.GetCurrentDriver().pOU.psImageLogo, 0, DatabaseLib.CDriver.GetCurrentDriver().pOU.psImageLogo.Length);
            image.SetImageBitmap(bmp);
                        
            // Badges are filled once at setup; later changes arrive through the import event
            // handlers.
            UpdateMessageBadge();
            UpdateOrderBadge();

            // Work that needs the form on screen: the battery thread, the first order fetch, the
            // update prompt and the scanner button's visibility.
            this.FormShown += (sender, e) =>
            {
                DalsaTor.Application.pBatterieCheckWorkerThread.StartThread();
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Batterie worker thread start"));

                // Orders are fetched from the service only when PIDevice reports the service URL
                // as reachable; otherwise only a warning is logged.
                if (PIDevice.isConnected(PIDevice.serviceUrl))
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug,"Initital update get transport orders"));
                    CAppDB.FillOrdersFromService();
                }
                else
                {
                    Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Initital update error - No network connection"));
                }

                if (CAppInfo.IsUpdateAvailable())
                {
                    StandardAlertBox("Update", "Neues Update verfügbar", PIAlertBox.EAlertBoxButtons.YESNO, PIAlertBox.EDialogIcons.INFORMATION, (button) =>
                    {
                        // The dialog offers YES/NO buttons and this condition tests for YES. The
                        // download only starts when PIActivity.pLastCreatedForm is non-null and a
                        // CAppVersion record exists.
                        if (button.peButton == PIAlertBox.EAlertBoxButtons.YES && PIActivity.pLastCreatedForm != null)
                        {
                            // pbUpdateIsRunning is set before the CAppVersion lookup, so it is
                            // already true even when no version record is found.
                            Application.pbUpdateIsRunning = true;

                            UpdateChecker updateChecker = new UpdateChecker();
                            CAppVersion appVersion = CAppVersion.GetAppVersion();
                            if (appVersion != null)
                            {
                                updateChecker
                                    .DownloadAndInstall(appVersion.psDownloadLink, GetMForm());
                            }
                        }
                    });
                }


                // The scanner button follows the driver's pbUseScanner setting each time the form
                // is shown.
                btnScanner.pbVisible = DatabaseLib.CDriver.GetCurrentDriver().pGeneralSettings.pbUseScanner;
            };

        }

        private void btnLoadingScan_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Manual refresh without the click debounce; each click starts another order fetch.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Manual update get transport orders"));
            CAppDB.FillOrdersFromService();
        }

        /// <summary>
        /// Runs the master data import inside a progress box. The worker loop advances the bar by 2
        /// every 200 ms until Progress reaches Max. When Progress equals exactly 10, it changes the
        /// message on the UI thread and runs FillSettings, then CreateAndFillTablesNew, in that
        /// order. Because the increment follows on the same pass, the next check sees 12, so the
        /// import runs only once.
        /// </summary>
        private void pMasterDataUpdateWorkerThread_pOnDataImported(object arg1, MasterDataUpdateWorkerProcess.MasterDataUpdateDataEventArgs arg2)
        {
            bool updateStatus = true;
            
            ShowProgressMessageBox("Lade Konfiguration ...", null, new Thread(() =>
            {
               
                // Progress and Max are read from the shared PIMessageBox.pProgress object, so the
                // loop ends only when that bar is full.
                while(PIMessageBox.pProgress.Progress < PIMessageBox.pProgress.Max)
                {
                    if (PIMessageBox.pProgress.Progress == 10)
                    {
                        RunOnUiThread(() =>
                        {
                            PIMessageBox.pProgress.SetMessage(GetRes("LoginInitMasterdata"));
                        });
                        updateStatus = false;
                        Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Update master data"));
                        MasterData.FillSettings(Application.pxsUpdateMasterDataMTSettingsXML);
                        MasterData.CreateAndFillTablesNew(this, Application.pxsUpdateMasterDataXML);
                        updateStatus = true;
                    }
                    // With a step of 2 every 200 ms, going from 10 to a Max of 100 takes 45 more
                    // passes, about 9 seconds.
                    Thread.Sleep(200);
                    
                    if(updateStatus)
                    {
                        PIMessageBox.pProgress.IncrementProgressBy(2);
                    }     
                }

            }));
        }

        /// <summary>
        /// Counts messages whose badge state is New and shows that count on the badge. It plays a
        /// sound and, if text-to-speech is on, reads each message aloud. The messages' state is
        /// left unchanged, and the badge is hidden when the count is zero.
        /// </summary>
        public void UpdateMessageBadge()
        {

            // GetTableInfo returns the table's columns, so zero means the CMessage table has not
            // been created yet and the badge is left untouched.
            int tableExist = 0;
            using (CSQL.LockDb())
                tableExist = CSQL.pDBLocked.GetTableInfo(typeof(CMessage).Name).Count();

            if (tableExist > 0)
            {
                PIImage badge = GetControl<PIImage>("messagesBadgeImage");
                PITextBox text = GetControl<PITextBox>("messagesBadgeText");

                int count = 0;

                using (CSQL.LockDb())
                    count = CSQL.pDBLocked.Table<CMessage>().Where(m => (int)m.peMessageBadgeState == (int)EMessageBadgeState.New).Count();

                if (count > 0)
                {
                    badge.pbVisible = true;
                    text.pbVisible = true;

                    text.pText = count.ToString();

                    // Supplies the Message_DateFormat pattern used when speaking the creation
                    // date.
                    PIResourceStrings res = new PIResourceStrings();

                    PIDevice.PlayNotificationSound();
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "New messages available"));
                    if (CConfigPreference.GetConfigPreference().pbTextToSpeech)
                    {
                        PIDevice.TextReadLoud("Neue Nachrichten vorhanden");

                        // Messages are numbered from 1 in the spoken text, for example "Nachricht
                        // 1 <date> <text> <extra>" and then "Nachricht 2 ...".
                        int i = 1;

                        List<CMessage> messages = null;
                        // The New messages are copied into a list inside the lock, so speaking
                        // happens after the database lock is released.
                        using (CSQL.LockDb())
                            messages = new List<CMessage>(CSQL.pDBLocked.Table<CMessage>().Where(m => (int)m.peMessageBadgeState == (int)EMessageBadgeState.New));
                        foreach (CMessage m in messages)
                        {
                            PIDevice.TextReadLoud("Nachricht " + i + " " + m.pxtCreationDate.ToString(res.GetStringResource("Message_DateFormat")) + " " + m.psMsgText + " " + m.psMsgTextExtra);
                            i++;
                        }
                    }
                }
                else
                {
                    badge.pbVisible = false;
                    text.pbVisible = false;
                }
            }
        }

        /// <summary>
        /// Order counterpart of UpdateMessageBadge that also vibrates. When text-to-speech is on,
        /// it speaks all New orders in a single call and then marks them Read, so the next update
        /// no longer counts them. With speech off, the orders keep the New state.
        /// </summary>
        public void UpdateOrderBadge()
        {       

            // A zero column count means the COrder table does not exist yet, and the badge is left
            // as it is.
            int tableExist = 0;
            using (CSQL.LockDb())
                tableExist = CSQL.pDBLocked.GetTableInfo(typeof(COrder).Name).Count();

            if (tableExist > 0)
            {
                PIImage badge = GetControl<PIImage>("ordersBadgeImage");
                PITextBox text = GetControl<PITextBox>("ordersBadgeText");

                int count = 0;
                using (CSQL.LockDb())
                    count = CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New).Count();


                if (count > 0)
                {
                    badge.pbVisible = true;
                    text.pbVisible = true;

                    text.pText = count.ToString();

                    PIDevice.PlayNotificationSound();
                    PIDevice.Vibrate();
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "New orders available"));

                    if (CConfigPreference.GetConfigPreference().pbTextToSpeech)
                    {
                        PIDevice.TextReadLoud("Neue Aufträge vorhanden");

                        int i = 1;
                        // Collects all orders into one utterance. Two orders give "Auftrag 1
                        // Abholung <address>. Auftrag 2 Zustellung <address>. ".
                        StringBuilder sb = new StringBuilder();

                        List<COrder> orders = null;
                        using (CSQL.LockDb())
                            orders = new List<COrder>(CSQL.pDBLocked.Table<COrder>().Where(m => (int)m.peOrderBadgeState == (int)COrder.EOrderBadgeState.New));
                        foreach (COrder o in orders)
                        {
                            // The state is changed only in memory here; it is written back by the
                            // UpdateAll below.
                            o.peOrderBadgeState = COrder.EOrderBadgeState.Read;

                            string type = "";
                            // Pickup is spoken as "Abholung"; any other order type is spoken as
                            // "Zustellung".
                            if (o.peOrderType == COrder.EOrderType.Pickup)
                            {
                                type = "Abholung";
                            }
                            else
                            {
                                type = "Zustellung";
                            }

                            sb.Append("Auftrag " + i + " " + type + " " + o.GetAddressString() + ". ");
                            i++;
                        }
                        PIDevice.TextReadLoud(sb.ToString());

                        // Saves the Read state of all announced orders in one transaction, because
                        // the true argument runs UpdateAll in a transaction.
                        using (CSQL.LockDb())
                            CSQL.pDBLocked.UpdateAll(orders, true);
                    }
                }
                else
                {
                    badge.pbVisible = false;
                    text.pbVisible = false;
                }
            }
        }

        /// <summary>
        /// Badge updates touch views, so the work is posted to the UI thread.
        /// </summary>
        private void pPushMessageWorkerThread_pOnDataImported(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Update messages badge"));
                UpdateMessageBadge();
            });
        }
        private void pPushOrderWorkerThread_pOnDataImported(object sender, EventArgs e)
        {
            RunOnUiThread(() =>
            {
                UpdateOrderBadge();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Update order badge"));
            });
        }

        /// <summary>
        /// Loads the logo from the URL in the first CMainData row. First() throws if that table is
        /// empty, and the lookup and image call run while the database lock is held.
        /// </summary>
        public void SetImageLogo()
        {
            PIImage image = GetControl<PIImage>("imageView1");

            using (CSQL.LockDb())
            {
                CMainData d = CSQL.pDBLocked.Table<CMainData>().First();
                image.SetImageFromUrl(d.psLogo);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Image logo set"));
            }
        }

        /// <summary>
        /// Timestamps in SystemClock.ElapsedRealtime milliseconds. mLastClickTime debounces the
        /// Stueckgut barcode callback. mLastButtonMenuClickTime is shared by all menu buttons, so a
        /// click at 5000 ms blocks any menu button until 6000 ms; a second click at 5600 ms is
        /// ignored.
        /// </summary>
        private long mLastClickTime = 0;
        private long mLastButtonMenuClickTime = 0;
        /// <summary>
        /// Debounced with the shared menu timestamp. On CipherLab devices no scanner form is opened
        /// here, but the log line is still written.
        /// </summary>
        private void btnScanner_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            { return; }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            
            if (DalsaTor.Application.peManufacturer != DalsaTor.Application.EManufacturer.CipherLab)
            {
                CallScanner();
            }
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Open Barcode reader"));
        }

        /// <summary>
        /// Orders whose record state is not Done, captured for the scanner form.
        /// </summary>
        public List<COrder> pxlOrders { get; set; }
        /// <summary>
        /// Opens frmBarcode for a new scan session. Pickup-sheet mode with piSingleBarcodeScan
        /// equal to 1 uses BarcodeReadingFinishPickupSheet, and every other case uses
        /// BarcodeReadingFinishStueckgut. The preference row is reloaded first, because the
        /// Stueckgut callback checks pref.
        /// </summary>
        public void CallScanner()
        {
            CDriver driver = DatabaseLib.CDriver.GetCurrentDriver();
            using (var a = CSQL.LockDb())
                pref = CSQL.pDBLocked.Table<CConfigPreference>()
                .Where(cp => cp.piDriverId == driver.pi4OId).FirstOrDefault();

            bar = (frmBarcode)CreateForm(typeof(frmBarcode));
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
            {
                bar.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
            }
            else
            {
                bar.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;
            }
            bar.pbCheckOrders = true;
            // These lists are static on frmBarcode, so they are cleared here to drop barcodes from
            // an earlier session before the form is shown.
            frmBarcode.m_lAlreadyScanned.Clear();
            frmBarcode.m_pxlBarcodes.Clear();

            using (CSQL.LockDb())
                pxlOrders = new List<COrder>(CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState != (int)COrder.ERecordState.Done));

            bar.pxlOrders = pxlOrders;
            bar.Show(false);      
        }

        /// <summary>
        /// Handles the end of a Stueckgut scan. Calls less than 1000 ms apart are dropped. The
        /// scanner form is closed, and the collected barcodes are shown in a result form, whose
        /// closing is routed through SubformClosed. An empty list closes the scanner without
        /// showing a result.
        /// </summary>
        public void BarcodeReadingFinishStueckgut(List<CBarcode> barcodes)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
            { return; }
            mLastClickTime = SystemClock.ElapsedRealtime();

            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Barcode reader finish"));
            // isLaunched blocks a second result form until the scanner form reports FormClosed.
            // The reset is attached and the scanner closed whether or not pref is set.
            if (!isLaunched)
            {
                isLaunched = true;
                if (pref != null)
                {
                    if (bar != null)
                    {
                        bar.FormClosed += (sender, e) => { isLaunched = false; };
                        bar.Close(true);
                    }

                }
                else if (bar != null)
                {
                    bar.FormClosed += (sender, e) => { isLaunched = false; };
                    bar.Close(true);
                }
                // Joins barcodes with ':' and drops the trailing one, so "A" and "B" become "A:B:"
                // and then "A:B".
                string barcode = "";
                if (barcodes.Count > 0)
                {
                    foreach (CBarcode bc in barcodes)
                    {
                        barcode += bc.psBarcode + ":";
                    }
                    barcode = barcode.Remove(barcode.Length - 1);

                    var showMessageForm = frmScanResult.ShowScannedBarcodesForm(this, barcode, barcodes, null);
                    showMessageForm.FormClosed += SubformClosed;
                }
            }


        }

        /// <summary>
        /// Handles the end of a pickup-sheet scan. The scanner is closed, and the package unit is
        /// looked up by barcode to find its position and order. The scan details form opens for
        /// that unit, and if no unit matches, nothing more happens.
        /// </summary>
        public void BarcodeReadingFinishPickupSheet(List<CBarcode> barcodes)
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Barcode reader finish"));
            if (bar != null)
            {
                bar.Close(true);
            }

            // Only the first barcode is used in pickup-sheet mode. An empty list ends here
            // without a lookup.
            CBarcode firstBarcode = barcodes.FirstOrDefault();
            if (firstBarcode == null)
                return;
            string barcode = firstBarcode.psBarcode;
            CPackageUnit unit = null;
            using (CSQL.LockDb())
                unit = CSQL.pDBLocked.Table<CPackageUnit>().Where(pa => pa.psBarcode == barcode).FirstOrDefault();

            if (unit != null)
            {
                CPosition position = unit.pPosition;
                COrder order = unit.pPosition.pOrder;
                // The order is stored on the form so scanForm_FormClosed can open its detail view.
                pOrder = order;


                frmScanDetails_PUS scanForm = (frmScanDetails_PUS)CreateForm(typeof(frmScanDetails_PUS));
                scanForm.pOrder = order;
                scanForm.pPosition = position;
                scanForm.FormClosed += scanForm_FormClosed;
                scanForm.Show(false);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Show scan ui for pickup sheet"));
            }

        }

        /// <summary>
        /// Follows the pickup-sheet details with the order detail form. The list holds the single
        /// order only when pOrder is set, and closing the detail form closes this menu as well.
        /// </summary>
        void scanForm_FormClosed(object sender, EventArgs e)
        {
            frmOrderDetail detailForm = (frmOrderDetail)CreateFormAndHandleHeader(typeof(frmOrderDetail));
            if (pOrder != null)
                detailForm.pxlOrder = new List<COrder> { pOrder };
            detailForm.FormClosed += (a, b) => 
            {
                Close(false);
            };            
            detailForm.Show(false);
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Scan UI closed"));            
        }

        /// <summary>
        /// Set by BarcodeReadingFinishPickupSheet and read by scanForm_FormClosed.
        /// </summary>
        public COrder pOrder { get; set; }


        #region Heading Functions
        /// <summary>
        /// Opens the message list. Its close is routed through SubformClosed, and its back action
        /// is SaveAndBack.
        /// </summary>
        private void btnMessages_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            { return; }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            frmMessages frmMessages = (frmMessages)CreateForm(typeof(frmMessages));
            frmMessages.FormClosed += this.SubformClosed;
            frmMessages.BackAction = new Action(frmMessages.SaveAndBack);
            frmMessages.Show(false);
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter message view"));
        }

        /// <summary>
        /// Opens the info form, with the same debounce as the other menu buttons and no close
        /// handler.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            { return; }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            frmInfo frmInfo = (frmInfo)CreateForm(typeof(frmInfo));
            frmInfo.Show(false);
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter info view"));
        }

        /// <summary>
        /// Serves btnSettings and opens the user preferences form.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            { return; }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            var settingsFrm = CreateForm(typeof(frmUserPreferences));
            settingsFrm.Show(false);
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter configuration view"));
        }

        /// <summary>
        /// The order list needs CConfig.psOrderCellType. When that value is null or empty, a
        /// warning is shown and no form is opened.
        /// </summary>
        private void btnOrders_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            { return; }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            if (String.IsNullOrEmpty(CConfig.pCurrent.psOrderCellType))
            {
                MessageBox(GetRes("Msg_Warning"), GetRes("Msg_MissingConfig"), EMessageBoxButtons.OK, "warning");
                return;
            }
            else
            {
                frmOrders orders = (frmOrders)CreateForm(typeof(frmOrders));
                orders.FormClosed += SubformClosed;
                orders.BackAction = new Action(orders.SaveAndBack);
                orders.Show(false);

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter orders view"));

            }
        }
        
        #endregion

        #region Options Menu Callbacks
        /// <summary>
        /// Offers demo data in a radio dialog. After OK with a selection, it runs the master data
        /// step and the demo data step through ShowProgress on a new thread. It then confirms on
        /// the UI thread. The selected text sets the app mode: "Stückgut" selects Stueckgut, and
        /// any other text selects PickupSheet.
        /// </summary>
        public void OptionLoadDemoAction_Click()
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Load Demo data"));
            List<string> options = new List<string>();
            options.Add("Stückgut");
            ShowRadioMessageBox("Demodaten", "Welche Demodaten sollen geladen werden?", EMessageBoxButtons.OK | EMessageBoxButtons.ABORT, "question", (argus) =>
            {
                // ABORT or OK without a selected option does nothing.
                if (argus.peButton == EMessageBoxButtons.OK && argus.psText != null)
                {
                    // Reload configs from database
                    DatabaseLib.CConfig.pCurrent.RefreshConfig();

                    // The import runs off the UI thread, and the final alert is posted back to it
                    // with RunOnUiThread.
                    new Thread(() =>
                    {
                        // MasterData from MobilityTool
                        ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_LoadMasterData"), EMessageBoxButtons.NONE, () =>
                        {
                            // Reload Config after Master Data import
                            DatabaseLib.CConfig.pCurrent.RefreshConfig();
                        }, "wait2");

                        // Demodata
                        ShowProgress(GetRes("Msg_PleaseWait"), GetRes("Msg_CreateSampleData"), EMessageBoxButtons.NONE, () =>
                        {
                            if (argus.psText == "Stückgut")
                            {
                                DatabaseLib.CConfig.pCurrent.peAppMode = DatabaseLib.CConfig.EApplicationMode.Stueckgut;
                            }
                            else
                            {
                                // PickupSheet
                                DatabaseLib.CConfig.pCurrent.peAppMode = DatabaseLib.CConfig.EApplicationMode.PickupSheet;
                            }
                            CAppDB.CreateDemoData(DatabaseLib.CConfig.pCurrent.peAppMode);
                        }, "wait2");

                        RunOnUiThread(() =>
                        {
                            // When the alert is confirmed in PickupSheet mode, the stored AppMode
                            // config entry is overwritten and the config is reloaded so the new
                            // value is used.
                            StandardAlertBox(GetRes("Msg_Info"), GetRes("Msg_SampleDataReady"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.INFORMATION, (button) =>
                            {
                                CConfigEntry entry = null;
                                using (CSQL.LockDb())
                                    entry = CSQL.pDBLocked.Table<CConfigEntry>().Where(c => c.psKey == "AppMode").SingleOrDefault();

                                if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                                {
                                    entry.psValue = "tx1";
                                    using (CSQL.LockDb())
                                        CSQL.pDBLocked.Update(entry);
                                    DatabaseLib.CConfig.pCurrent.RefreshConfig();
                                }
                            });
                        });
                    }).Start();
                }
            }, options);
        }

        /// <summary>
        /// Opens the info form from the options menu, with SaveAndBack as its back action.
        /// </summary>
        public void OptionInfoAction_Click()
        {
            frmInfo frmInfo = (frmInfo)CreateForm(typeof(frmInfo));
            frmInfo.BackAction = new Action(frmInfo.SaveAndBack);
            frmInfo.Show(false);
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Show info option view"));
        }

        /// <summary>
        /// Opens the user preferences form from the options menu without the click debounce.
        /// </summary>
        public void OptionSettingsAction_Click()
        {
            frmUserPreferences sett = (frmUserPreferences)CreateForm(typeof(frmUserPreferences));
            sett.Show(false);
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Show configuration option view"));
        }

        #endregion

        #region Exit
        
        /// <summary>
        /// Asks for confirmation, then shuts down. The geo status thread, geo thread and update
        /// worker are ended only when they exist and are running. All threads in allThreads are
        /// aborted, and the offline icon is removed before all activities finish and the app exits.
        /// If any of that throws, the stack trace is logged and the icon removal, activity finish
        /// and exit still run.
        /// </summary>
        public void BackAction_Click()
        {
            //Exit Menu
            MessageBox(GetRes("Main_Exit"), GetRes("Main_ExitMsg"), EMessageBoxButtons.YES | EMessageBoxButtons.NO, "question", args =>
                {
                    if (args.peButton == EMessageBoxButtons.YES)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Close all threads"));
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Exit application"));

                        try
                        {
                            // Background Threads closing
                            if (Application.pGeoTrackingStatusThread != null && ((CGeoTrackingStatusBackgroundThread)Application.pGeoTrackingStatusThread).pbRunning)
                            {
                                ((CGeoTrackingStatusBackgroundThread)Application.pGeoTrackingStatusThread).EndThread();
                            }
                            if (Application.pGeoTrackingThread != null && ((CGeoTrackingBackgroundThread)Application.pGeoTrackingThread).pbRunning)
                            {
                                ((CGeoTrackingBackgroundThread)Application.pGeoTrackingThread).EndThread();
                            }

                            if (DalsaTor.Application.pUpdateWorkerThread != null && DalsaTor.Application.pUpdateWorkerThread.pbRunning)
                            {
                                DalsaTor.Application.pUpdateWorkerThread.EndThread();
                            }

                            DalsaTor.Application.allThreads.ForEach((thread) => { thread.Abort(); });
                            DalsaTor.Application.pOfflineStatusIcon.RemoveIcon();

                            PIActivity.FinishAllActivities();
                            PIDevice.ExitApp();
                        }
                        catch (Exception e)
                        {
                            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Exit app:" + e.StackTrace));
                            DalsaTor.Application.pOfflineStatusIcon.RemoveIcon();

                            PIActivity.FinishAllActivities();
                            PIDevice.ExitApp();
                        }

                        
                    }
                });
        }

        /// <summary>
        /// Debounced entry to the exit confirmation shared with BackAction_Click.
        /// </summary>
        public void btnExit_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            { return; }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Enter Exit App"));

            BackAction_Click();
        }

        #endregion

        #region subform closed handler
        /// <summary>
        /// Reads the dialog result of the closing form to open the next view: messages, orders or
        /// scanner. These calls pass through the shared 1000 ms menu debounce, so a close within a
        /// second of the last menu click opens nothing.
        /// </summary>
        private void SubformClosed(object sender, EventArgs e)
        {
            EDialogResult sp = (sender as FormWithHeader).peDialogResult;
            if (sp == EDialogResult.Messages)
            {
                btnMessages_Click(this, new EventArgs());
            }
            else if (sp == EDialogResult.Orders)
            {
                btnOrders_Click(this, new EventArgs());
            }
            else if (sp == EDialogResult.Scan)
            {
                btnScanner_Click(sender, e);
            }

        }
        #endregion

        /// <summary>
        /// Looks up a string resource by key, using a new PIResourceStrings for each call.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings r = new PIResourceStrings();
            return r.GetStringResource(res);
        }
        #endregion
    }
}
