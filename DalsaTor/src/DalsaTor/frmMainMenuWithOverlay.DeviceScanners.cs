using System;
using System.Timers;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.OS;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;


namespace DalsaTor
{
    public partial class frmMainMenuWithOverlay : FormWithHeader, Android.Views.Animations.Animation.IAnimationListener, Android.Speech.Tts.TextToSpeech.IOnInitListener, Android.Speech.Tts.TextToSpeech.IOnUtteranceCompletedListener, Android.Media.MediaPlayer.IOnCompletionListener
    {

        private void btnScanner_Click(object sender, EventArgs e)
        {
            // (R4-1096) Scanner button sometimes opens scanner twice [9534]
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour) // Nachscan in der Tour
            {
                List<CTransportOrder> sCheckToursInLoadingState = new List<CTransportOrder>();

                using (CSQL.LockDb()) //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                    sCheckToursInLoadingState = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => (int)o.peTransportOrderStatus == (int)CTransportOrder.ETransportOrderStatus.PlannedForLoading).ToList();

                // Tours planned for loading exist, so this is a scan within such a tour.
                if (sCheckToursInLoadingState.Count > 0)
                {
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") &&
                        CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1") //R3-7203
                    {
                        List<CTransportOrder> sCheckToursWithLoadingScanCompleted = null;
                        using (CSQL.LockDb()) //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                            sCheckToursWithLoadingScanCompleted = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => (int)o.peTransportOrderStatus == (int)CTransportOrder.ETransportOrderStatus.LoadingScanCompleted).ToList();
                        // With the special view, the first tour whose loading scan is complete
                        // becomes the selected tour, and the method returns without opening a
                        // scanner. The scanner opens in neither case.
                        if (sCheckToursWithLoadingScanCompleted.Count > 0)
                        {
                            pSelectedTOrderLoadingScan = sCheckToursWithLoadingScanCompleted[0];
                            return;
                        }
                    }
                    else
                    {
                        if (sCheckToursInLoadingState.All(o => o.peTransportOrderStatus == CTransportOrder.ETransportOrderStatus.New))
                        {
                            StandardAlertBox("", GetRes("NoLoadingScan"), PIAlertBox.EAlertBoxButtons.eabOKCancel, PIAlertBox.EDialogIcons.edsigInformation,
                                new Action<AlertBoxEventArgs>((args) =>
                                {
                                    if (args.peButton == PIAlertBox.EAlertBoxButtons.eabOKCancel)
                                        PIAlertBox.Close();
                                }));
                            return;
                        }

                        if (Application.peManufacturer == Application.EManufacturer.CipherLab)
                            CallCipherLabScanner();
                        else if (Application.peManufacturer == Application.EManufacturer.PANASONIC)
                            CallPanasonicScanner();
                        else
                            CallScanner();

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Open Barcode reader"));
                        return;
                    }
                }
                else
                {
                    // With no tour planned for loading, the list is reused for tours whose loading
                    // scan is complete. The scanner opens only if one of those exists.
                    using (CSQL.LockDb()) //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                        sCheckToursInLoadingState = CSQL.pDBLocked.Table<CTransportOrder>().Where(o => (int)o.peTransportOrderStatus == (int)CTransportOrder.ETransportOrderStatus.LoadingScanCompleted).ToList();
                    if (sCheckToursInLoadingState.Count > 0)
                    {
                        if (Application.peManufacturer == Application.EManufacturer.CipherLab)
                            CallCipherLabScanner();
                        else
                            CallScanner();

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Open Barcode reader"));
                        return;
                    }

                    // No tour in either state, so there is nothing to scan against.
                    StandardAlertBox("", GetRes("NoLoadingDataAvailable"), PIAlertBox.EAlertBoxButtons.eabOKCancel, PIAlertBox.EDialogIcons.edsigInformation,
                            new Action<AlertBoxEventArgs>((args) =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.eabOKCancel)
                                    PIAlertBox.Close();
                            }));
                    return;
                }
            }
            else
            {
                // Without manual tours, the VELROREX customer scans into its own form, whose
                // result is sent to the server in VelrorexBarcodeReadFinish.
                if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                {
                    shipmentBarcodeScan = (frmShipmentBarcodeScan)CreateForm(typeof(frmShipmentBarcodeScan));
                    shipmentBarcodeScan.BarcodeReadingFinish = VelrorexBarcodeReadFinish;
                    shipmentBarcodeScan.Show();
                }
                else
                {
                    CallScannerFromMainMenu();
                }
            }
        }

        /// <summary>
        /// Called by the VELROREX scan form when scanning ends. It builds the scan XML and sends it
        /// to the server.
        /// </summary>
        private void VelrorexBarcodeReadFinish(List<CBarcode> barcodes)
        {
            if (shipmentBarcodeScan != null)
                shipmentBarcodeScan.Close(true);

            // A null or empty scan list sends nothing; only the scan form is closed.
            if (barcodes != null && barcodes.Count > 0)
            {
                string velrorexXml = "";

                Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Send Scan to MTc and wait for order"));

                bool updateStatus = true;
                bool error = false;
                bool errorBoxIsShowing = false;

                // The keys give the order of the progress steps, since the sorted dictionary lists
                // them as 1, 10, 30.
                SortedDictionary<int, string> actions = new SortedDictionary<int, string>();
                actions.Add(1, "");
                actions.Add(10, "Erzeuge Scanxml");
                actions.Add(30, "Hinzufügen des Transportauftrags");

                // The upload runs on its own thread so the UI thread can draw the progress box.
                // Calls from here into the UI go through RunOnUiThread.
                StandartProgressBox(actions, (new System.Threading.Thread(() =>
                {


#if OTHER_VERSION // the Velrorex upload of another version of the app (EuroConnect, GetLocationEl500, ClsVelrorexScanPackage, modell, CRes): not part of this app, kept out of the build
                    try
                    {
                        // Without a GPS fix the XML carries 0, 0, 0 as position. The package below
                        // still reads the current GetLocationEl500 values either way.
                        if (GetLocationEl500.GetSingleInstance().HasFix())
                        {
                            EuroConnect.VelrorexService.ClsSendScanImport import = new EuroConnect.VelrorexService.ClsSendScanImport(barcodes, CDriver.GetCurrentDriver().GetLogin(), GetLocationEl500.pLatitude, GetLocationEl500.pLongitude, GetLocationEl500.pHight);
                            velrorexXml = import.generateXml();
                        }
                        else
                        {
                            EuroConnect.VelrorexService.ClsSendScanImport import = new EuroConnect.VelrorexService.ClsSendScanImport(barcodes, CDriver.GetCurrentDriver().GetLogin(), 0, 0, 0);
                            velrorexXml = import.generateXml();
                        }

                        if (!error)
                        {
                            // In non-blocking mode the package is only queued. Otherwise this
                            // worker thread waits for the server's answer while the progress box
                            // stays open.
                            if (CDriver.GetCurrentDriver().pGeneralSettings.pbSendNonBlocking)
                            {
                                threadInterface.AddPackageToQueue(new ClsVelrorexScanPackage(velrorexXml, CDriver.GetCurrentDriver().GetLogin(), Application.peCustomerSetting,
                                EAction.eWriteDS3001, null, null, null, null, null, null,
                                null, null, GetLocationEl500.pLatitude, GetLocationEl500.pLongitude, GetLocationEl500.pHight));
                            }
                            else
                            {
                                modell.fennenix.Antwort antwort = new modell.fennenix.Antwort();
                                antwort = threadInterface.SendClsPackage(new ClsVelrorexScanPackage(velrorexXml, CDriver.GetCurrentDriver().GetLogin(), Application.peCustomerSetting,
                                EAction.eWriteDS3001, null, null, null, null, null, null,
                                null, null, GetLocationEl500.pLatitude, GetLocationEl500.pLongitude, GetLocationEl500.pHight));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!errorBoxIsShowing)
                        {
                            error = true;

                            Logging.AddMessage(new LogMessage(Logging.LogLevel.lvFatal, "Fatal error, but not shown to user!\nError occured when generating velrorexXml: " + ex.Message));

                            // Pressing OK closes the progress box and refreshes through
                            // DataVelrorexFinish; other buttons only close the alert.
                            StandardAlertBox(GetRes(CRes.strHeadlineError), GetRes(CRes.strArchiv30), PIAlertBox.EAlertBoxButtons.eabOK, PIAlertBox.EDialogIcons.edsigError,
                                        new Action<AlertBoxEventArgs>((args) =>
                                        {
                                            if (args.peButton == PIAlertBox.EAlertBoxButtons.eabOK)
                                                DataVelrorexFinish();
                                            PIAlertBox.Close();
                                        }));




                        }
                    }
#else // this app's upload: the XML and the PIDevice wrapper that frmMainMenuWithOverlay.ReaderCallbacks.cs (UpdateDataForVelrorexScan) calls
                    this.RunOnUiThread(() => PIProgressBox.SetActualStatus(10));
                    velrorexXml = MasterData.GetVelrorexXml(barcodes);
                    this.RunOnUiThread(() => PIProgressBox.SetActualStatus(30));
                    // error is set when the service answers with a result code: the delivery note was scanned before.
                    string velrorexResult = PIDevice.InsertDataForVelrorexScan(velrorexXml, ref error);
                    if (!string.IsNullOrEmpty(velrorexResult) && !error)
                        DalsaTor.NonGUI.CAppDB.FillOrdersFromXml(velrorexResult);
                    this.RunOnUiThread(() =>
                    {
                        DataVelrorexFinish();
                        if (string.IsNullOrEmpty(velrorexResult) || error)
                            StandardAlertBox(GetRes("ResultCodeErrorLabel"), string.IsNullOrEmpty(velrorexResult) ? "Keine Verbindung zum Service" : "Lieferschein wurde schon gescannt!", PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.peAlert, (args) => PIAlertBox.Close());
                    });
#endif
                })));

            }

        }

        /// <summary>
        /// The progress box must be closed before the refresh, because it stays open after an error
        /// in the upload thread.
        /// </summary>
        private void DataVelrorexFinish()
        {
            PIProgressBox.Close();
            UpdateViasit();
        }


        /// <summary>
        /// Opens the scanner form that suits the device maker. Any maker not listed gets the
        /// generic camera scanner.
        /// </summary>
        public void CallScannerFromMainMenu()
        {
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                CallCipherLabScanner();
            }
            else if (Application.peManufacturer == Application.EManufacturer.PANASONIC)
            {
                CallPanasonicScanner();
            }
            else if (Application.peManufacturer == Application.EManufacturer.Dolphin)
            {
                CallDolphinScanner();
            }
            else
            {
                CallScanner();
            }

            Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Open Barcode reader"));
        }

        private void CallPanasonicScanner()
        {
            frmPanasonicBarcode barDolph = (frmPanasonicBarcode)CreateForm(typeof(frmPanasonicBarcode));

            // Only orders that are not Done are handed to the scanner, so finished shipments
            // cannot be scanned again.
            using (CSQL.LockDb()) //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where
                    (o => (int)o.peRecordState != (int)COrder.ERecordState.Done).ToList();

            barDolph.pxlOrders = pxlOrders;
            frmPanasonicBarcode.pbLoginScan = false;
            barDolph.psTitleText = "Packstück-Scannung";
            // The callback has its own 1000 ms debounce on mLastClickTime, separate from the
            // button's mLastButtonMenuClickTime, so a finish reported twice by the form shows the
            // result only once.
            barDolph.BarcodeReadingFinish = new Action<List<CBarcode>>((barcodeList) =>
            {
                // (S9534) Scanner button sometimes opens scanner twice
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();


                Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Barcode reader finish"));
                try
                {
                    if (barDolph != null)
                        barDolph.Close(true);


                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.lvError, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
                }
                finally
                {
                    // This runs in finally, so the result dialog still opens when closing the
                    // scanner form throws.
                    if (barcodeList.Count > 0)
                    {
                        var temp = "";
                        foreach (var cBarcode in barcodeList)
                        {
                            temp += cBarcode.psBarcode + ":";
                        }
                        // Every barcode adds a trailing ':', and the list is not empty here, so
                        // the last character is always that colon; for "A" and "B" this gives
                        // "A:B".
                        temp = temp.Remove(temp.Length - 1);

                        var dialog = frmScanResult.ShowScannedBarcodesForm(this, temp, barcodeList);


                        dialog.FormClosed += this.SubformClosed;
                    }

                }

            });
            barDolph.Show();

        }


        private void CallCipherLabScanner()
        {
            // The returned driver is not used here.
            CDriver.GetCurrentDriver();
            clBar = (frmCipherLabBarcode)CreateForm(typeof(frmCipherLabBarcode));

            // A pickup sheet in single-scan mode gets its own finish handler; every other mode
            // uses the general-cargo handler.
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                frmCipherLabBarcode.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
            else
                frmCipherLabBarcode.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;

            // These flags and the finish handler are static, so they apply to every instance of
            // the CipherLab form and must be set before Show.
            frmCipherLabBarcode.pbCheckOrders = true;

            using (CSQL.LockDb())  //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where
                   (o => (int)o.peRecordState != (int)COrder.ERecordState.Done).ToList();

            frmCipherLabBarcode.pbCheckOrders = true;
            frmCipherLabBarcode.pbLoginScan = false;
            clBar.pxlOrders = pxlOrders;
            clBar.Show();
        }

        public void CallSymbolScanner()
        {
            frmSymbolBarcode barDolph = (frmSymbolBarcode)CreateForm(typeof(frmSymbolBarcode));
            using (CSQL.LockDb())  //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
            {
                // The whole selection runs under one database lock, so the tours and their
                // shipments are read together.
                if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") &&
                        CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                {
                    pxlOrders = new List<COrder>();

                    List<CTransportOrder> checkLockToursWithShipments = CSQL.pDBLocked.Table<CTransportOrder>().Where(T => (int)T.peTransportOrderStatus == (int)CTransportOrder.ETransportOrderStatus.LoadingScanCompleted).ToList();

                    // With the special view, only the open shipments of tours whose loading scan
                    // is complete are offered; without such a tour, all open orders are offered.
                    if (checkLockToursWithShipments.Count > 0) //Besonderheit nur NL --> Verlader Tour
                    {
                        foreach (var tour in checkLockToursWithShipments)
                            pxlOrders.AddRange(tour.pxlShipments.Where(o => !(o.peRecordState == COrder.ERecordState.Done)).ToList());

                    }
                    else
                    {
                        pxlOrders = CSQL.pDBLocked.Table<COrder>().Where
                        (o => (int)o.peRecordState != (int)COrder.ERecordState.Done).ToList();
                    }

                    // With nothing to scan, the form is created but never shown. Leaving the using
                    // block on return releases the database lock.
                    if (pxlOrders.Count == 0)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.lvNotice, "Barcode reader closing, because no open shipments to scan available!"));

                        StandardAlertBox("", GetRes("NoLoadingScan"), PIAlertBox.EAlertBoxButtons.eabOKCancel, PIAlertBox.EDialogIcons.edsigInformation,
                                new Action<AlertBoxEventArgs>((args) =>
                                {
                                    if (args.peButton == PIAlertBox.EAlertBoxButtons.eabOKCancel)
                                        PIAlertBox.Close();
                                }));

                        return;
                    }
                }
                else
                {
                    pxlOrders = CSQL.pDBLocked.Table<COrder>().Where
                    (o => (int)o.peRecordState != (int)COrder.ERecordState.Done).ToList();
                }
            }
            frmSymbolBarcode.pbLoginScan = false;
            barDolph.pxlOrders = pxlOrders;
            barDolph.psTitleText = "Packstück-Scannung";
            barDolph.BarcodeReadingFinish = new Action<List<CBarcode>>((barcodeList) =>
            {
                // (S9534) Scanner button sometimes opens scanner twice
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();


                Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Barcode reader finish"));
                try
                {
                    if (barDolph != null)
                        barDolph.Close(true);


                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.lvError, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
                }
                finally
                {
                    if (barcodeList.Count > 0)
                    {
                        var temp = "";
                        foreach (var cBarcode in barcodeList)
                        {
                            temp += cBarcode.psBarcode + ":";
                        }
                        temp = temp.Remove(temp.Length - 1);

                        var dialog = frmScanResult.ShowScannedBarcodesForm(this, temp, barcodeList);


                        dialog.FormClosed += this.SubformClosed;
                    }

                }


            });
            barDolph.Show();
        }

        public void CallUnitechBarcodeScanner()
        {
            frmUnitechBarcode unitechBarcode = (frmUnitechBarcode)CreateForm(typeof(frmUnitechBarcode));

            using (CSQL.LockDb()) //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where
                    (o => (int)o.peRecordState != (int)COrder.ERecordState.Done).ToList();

            unitechBarcode.pxlOrders = pxlOrders;
            frmUnitechBarcode.pbLoginScan = false;
            // The close handler sends the delayed close to the scan service.
            unitechBarcode.FormClosed += unitechBarcode_FormClosed;
            unitechBarcode.psTitleText = "Packstück-Scannung";
            unitechBarcode.BarcodeReadingFinish = new Action<List<CBarcode>>((barcodeList) =>
            {
                // (S9534) Scanner button sometimes opens scanner twice
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }

                mLastClickTime = SystemClock.ElapsedRealtime();

                Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Barcode reader finish"));

                try
                {
                    if (unitechBarcode != null)
                        unitechBarcode.Close(true);
                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.lvError, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
                }
                finally
                {
                    if (barcodeList.Count > 0)
                    {
                        var temp = "";
                        foreach (var cBarcode in barcodeList)
                        {
                            temp += cBarcode.psBarcode + ":";
                        }

                        temp = temp.Remove(temp.Length - 1);

                        var dialog = frmScanResult.ShowScannedBarcodesForm(this, temp, barcodeList);

                        dialog.FormClosed += this.SubformClosed;
                    }
                }
            });
            unitechBarcode.Show();
        }

        /// <summary>
        /// Runs once the Unitech scan form has closed.
        /// </summary>
        void unitechBarcode_FormClosed(object sender, EventArgs e)
        {
            // To fix a bug in the service: When you change the scanner settings and close it too quickly it does not set them,
            // BUT the FENNENIX is still active, so when you call Intent "unitech.scanservice.settings", it actually doesn't send any scanner settings to the service, because the trigger is
            // still registered. So you can't change the settings, that means you have to wait until the scanner was closed normally manually.
            // Thats the reason why I close the FENNENIX hardware again: To fix that bug.
            System.Timers.Timer myTimer = new System.Timers.Timer();
            // The timer fires on a pool thread, not the UI thread. It stops itself so the close
            // broadcast is sent only once.
            myTimer.Elapsed += (a, b) =>
            {
                Console.WriteLine("TimerEventend");
                myTimer.Stop();
                myTimer = null;

                var dataBundle = new Bundle();
                ((BaseBundle)dataBundle).PutBoolean("close", true);
                // Asks the Unitech scan service to close, with the extra "close" set to true.
                var intent = new Intent().SetAction("unitech.scanservice.close").PutExtras(dataBundle);
                GetMForm().SendBroadcast(intent);
            };

            // The close is sent 3000 ms, that is 3 s, after the form closes.
            myTimer.Interval = 3000; // 1000 ms is one second
            myTimer.Start();
        }
        /// <summary>
        /// Same flow as the other scanner forms: open orders in, and on finish the form closes and
        /// the scanned parcels are shown.
        /// </summary>
        public void CallDolphinScanner()
        {
            frmDolphinBarcode barDolph = (frmDolphinBarcode)CreateForm(typeof(frmDolphinBarcode));
            using (CSQL.LockDb()) //R3-7202 LockDb ist absolut notwendig, darf nicht per default entfernt werden (R3-7546)
                pxlOrders = CSQL.pDBLocked.Table<COrder>().Where
                    (o => (int)o.peRecordState != (int)COrder.ERecordState.Done).ToList();

            barDolph.pxlOrders = pxlOrders;
            frmDolphinBarcode.pbLoginScan = false;
            barDolph.psTitleText = "Packstück-Scannung";
            barDolph.BarcodeReadingFinish = new Action<List<CBarcode>>((barcodeList) =>
            {
                // (S9534) Scanner button sometimes opens scanner twice
                if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                {
                    return;
                }
                mLastClickTime = SystemClock.ElapsedRealtime();


                Logging.AddMessage(new LogMessage(Logging.LogLevel.lvUser, "Barcode reader finish"));
                try
                {
                    if (barDolph != null)
                        barDolph.Close(true);
                }
                catch (Exception ex)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.lvError, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
                }
                finally
                {
                    if (barcodeList.Count > 0)
                    {
                        var temp = "";
                        foreach (var cBarcode in barcodeList)
                        {
                            temp += cBarcode.psBarcode + ":";
                        }
                        temp = temp.Remove(temp.Length - 1);

                        var dialog = frmScanResult.ShowScannedBarcodesForm(this, temp, barcodeList);


                        // SubformClosed runs when the result dialog is closed.
                        dialog.FormClosed += SubformClosed;
                    }

                }
            });
            barDolph.Show();
        }
    }
}
