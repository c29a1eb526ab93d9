/*
 * Handles the end of each barcode scan session and runs two background data updates for the main
 * menu form. Every reader-finished handler shares mLastClickTime to ignore repeat calls within
 * 1000 ms. Each one closes its reader form, joins the scanned codes with colons and opens a
 * scan-result form whose FormClosed event goes to SubformClosed. The Velrorex and demo-data
 * updates show PIProgressBox, then start a worker thread that steps a counter up to the box's Max,
 * does work at fixed counts, sends UI changes through RunOnUiThread and ends in a finish method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Android.OS;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;
using Android.Views.Animations;
using Android.Speech.Tts;

using GUILayer;
using SQLite;
using Android.Provider;
using Android.Media;
using PowerManager = Android.OS.PowerManager;

using Fennenix.Mobil.BaseLib;

using DalsaTor.NonGUI;

using DatabaseLib;


using ComLib;
using FirebaseLib;
using Android.Runtime;
using GARRALIABarcodeReader;

namespace DalsaTor {
    public partial class frmMainMenuWithOverlay : FormWithHeader, Animation.IAnimationListener, TextToSpeech.IOnInitListener, TextToSpeech.IOnUtteranceCompletedListener, MediaPlayer.IOnCompletionListener {

        /// <summary>
        /// Signature for handlers that receive an activity result: the request code, the result
        /// code and the returned intent.
        /// </summary>
        public delegate void ActivityResultHandler(int iRequestCode, Result eResultCode, Intent data);

        #region Barcode reader finish
        /// <summary>
        /// Completes a loading scan. When the MelleraSpecialView setting is exactly "1", the short
        /// loading form checks the scans against the not-Done shipments of one transport order, or
        /// of all selected transport orders if none is given. Otherwise the out-scan form is shown.
        /// An empty barcode list only closes the waiting box.
        /// </summary>
        private void LoadingBarcodeReaderFinished(frmSymbolBarcodeLoading barDolph, CTransportOrder SelectedTOrder, List<CLoadingBarcode> loadingBarcodes, CTransportOrder SelTOrder) {
            // Debounce: a call within 1000 ms of the last accepted one returns at once. For
            // example, with mLastClickTime at 5000 and now at 5600, the gap of 600 is under 1000,
            // so the call is ignored. The other reader handlers share this field, so a call to any
            // of them also blocks the rest.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Barcode reader finish"));
            // A failure while closing the reader form is only logged; the finally block still
            // handles the scanned barcodes.
            try {
                if (barDolph != null)
                    barDolph.Close(true);
            } catch (Exception ex) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARN, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
            } finally {
                string sBarcodes = "";
                if (loadingBarcodes.Count > 0) {
                    foreach (CLoadingBarcode loadingBarcode in loadingBarcodes) {
                        sBarcodes += loadingBarcode.psBarcode + ":";
                    }
                    // Drops the trailing colon, so "A:B:" becomes "A:B". This is only reached when
                    // Count > 0, so there is always at least one colon to remove.
                    sBarcodes = sBarcodes.Remove(sBarcodes.Length - 1);
                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb()) {
                        // Loads every order not yet Done while holding the database lock. In the
                        // special view this same list object is cleared below and refilled from
                        // shipments.
                        pxlOrders = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<COrder>().Where((o) => o.peRecordState != COrder.ERecordState.Done).ToList();
                    }
                    // ContainsKey is checked first. Only the exact value "1" selects the short
                    // loading view.
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1") {
                        // If the caller passed no transport order, this falls back to the one
                        // stored for the loading scan.
                        if (SelectedTOrder == null && pSelectedTOrderLoadingScan != null)
                            SelectedTOrder = pSelectedTOrderLoadingScan;
                        if (SelectedTOrder != null) {
                            pxlOrders.Clear();
                            pxlOrders.AddRange(SelectedTOrder.pxlShipments.Where((s) => s.peRecordState != COrder.ERecordState.Done));
                        } else {
                            pxlOrders.Clear();
                            // With no single transport order, this combines the not-Done shipments
                            // of every selected transport order.
                            foreach (CTransportOrder selTOrder in CTOrderSelected.pxlSelectedTOs) {
                                pxlOrders.AddRange(selTOrder.pxlShipments.Where((s) => s.peRecordState != COrder.ERecordState.Done));
                            }
                        }
                        frmScanResultShortLoading scanResultForm = frmScanResultShortLoading.ShowScannedBarcodesForm(this, loadingBarcodes, pxlOrders, null);
                        scanResultForm.pxlOrders = pxlOrders;
                        frmScanResultShortLoading.pbIsLoading = true;
                        scanResultForm.FormClosed += SubformClosed;
                        // The waiting box stays open until the result form is actually shown.
                        scanResultForm.FormShown += (sender1, e1) => PIWaitingBox.Close();
                    } else {
                        frmScanResultOutScan outScanForm = frmScanResultOutScan.ShowScannedBarcodesForm(this, loadingBarcodes, null);
                        frmScanResultOutScan.pbIsLoading = true;
                        outScanForm.FormClosed += SubformClosed;
                        outScanForm.FormShown += (sender1, e1) => PIWaitingBox.Close();
                    }
                } else {
                    // Nothing was scanned, so no result form opens and the waiting box is closed
                    // here instead.
                    PIWaitingBox.Close();
                }
            }
        }
        #endregion

        #region Order count
        /// <summary>
        /// Shows the badge image and its text together. HideOrderCount hides both but leaves the
        /// old text in place.
        /// </summary>
        private void ShowOrderCount(PIImage orderImage, PITextBox orderTextBox, int orderCount) {
            orderImage.pbVisible = true;
            orderTextBox.pbVisible = true;
            orderTextBox.pText = orderCount.ToString();
        }

        private void HideOrderCount(PIImage orderImage, PITextBox orderTextBox) {
            orderImage.pbVisible = false;
            orderTextBox.pbVisible = false;
        }
        #endregion

        #region VELROREXScanIMG
        /// <summary>
        /// The worker moves progressCount forward only on passes where updateStatus is true,
        /// sleeping 200 ms on each pass. Step 10 builds the XML from the barcodes. Step 30 sends it
        /// through PIDevice.InsertDataForVelrorexScan and imports a non-empty, not-already-scanned
        /// result with CAppDB.FillOrdersFromXml. On an empty result or an already-scanned note,
        /// updateStatus stays false, so the counter stays at 30 until OK sets error.
        /// </summary>
        private void UpdateDataForVelrorexScan(List<CBarcode> barcodes) {
            try {
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.DEBUG, "Start UpdateDataForVelrorexScan"));
                //
                //add progress in waitingBox
                //
                bool updateStatus = false;
                // These locals are captured by the worker and the alert callbacks, so the worker
                // thread and the UI thread share them.
                string velrorexXml = null;
                bool errorBoxIsShowing = false;
                bool error = false;
                PIProgressBox.pIcon = PIProgressBox.EProgressBoxIcons.pbiTransport;
                PIProgressBox.Show();
                PIProgressBox.pHeader = "Velrorex";
                PIProgressBox.pMessage = GetRes("SendProgressMessage");
                // Passes true exactly when view.peButton is OK.
                OnCloseWaitingForm((view.peButton == PIAlertBox.EAlertBoxButtons.OK) ? true : false);
                Thread thread = new Thread(() => {
                    int progressCount = 1;
                    // Max is read again on every pass. The loop ends once the counter goes past it
                    // or after an error break.
                    while (progressCount <= PIProgressBox.pProgress.Max) {
                        if (progressCount == 1) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(1));
                            updateStatus = false;        //Damit UI nachkommt mit dem Status updaten
                            updateStatus = true;
                        }
                        if (progressCount == 10) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(10));
                            updateStatus = false;
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Create Velrorex xml"));
                            // The XML must be built at step 10, before step 30 sends it.
                            velrorexXml = MasterData.GetVelrorexXml(barcodes);
                            updateStatus = true;
                        }
                        // errorBoxIsShowing stops the service from being called again on later 200
                        // ms passes while the counter waits at 30 behind an alert.
                        if (progressCount == 30 && !errorBoxIsShowing) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(30));
                            updateStatus = false;
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Update started"));
                            //Webservice call
                            bool alreadyScanned = false;
                            // alreadyScanned is set through ref by the service call. The returned
                            // string is the data to import.
                            string velrorexResult = PIDevice.InsertDataForVelrorexScan(velrorexXml, ref alreadyScanned);
                            if (!string.IsNullOrEmpty(velrorexResult)) {
                                // A non-empty reply that is flagged as already scanned is not
                                // imported. The user gets an alert instead.
                                if (alreadyScanned) {
                                    errorBoxIsShowing = true;
                                    this.RunOnUiThread(() => {
                                        StandardAlertBox(GetRes("ResultCodeErrorLabel"), "Lieferschein wurde schon gescannt!", PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.peAlert, (args) => {
                                            if (args.peButton == PIAlertBox.EAlertBoxButtons.OK) {
                                                error = true;
                                                PIAlertBox.Close();
                                            }
                                        });
                                    });
                                } else {
                                    // This is the only path at step 30 that sets updateStatus back
                                    // to true, which lets the counter move past 30.
                                    CAppDB.FillOrdersFromXml(velrorexResult);
                                    updateStatus = true;
                                }
                            } else {
                                // An empty or null reply counts as no connection. The flag is set
                                // inside the UI-thread callback, not on the worker.
                                this.RunOnUiThread(() => {
                                    errorBoxIsShowing = true;
                                    StandardAlertBox(GetRes("ResultCodeErrorLabel"), "Keine Verbindung zum Service", PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.peAlert, (args) => {
                                        if (args.peButton == PIAlertBox.EAlertBoxButtons.OK) {
                                            error = true;
                                            PIAlertBox.Close();
                                        }
                                    });
                                });
                            }
                        }
                        Thread.Sleep(200);
                        // error is set only after the user presses OK on one of the alert boxes.
                        // Leaving the loop here skips the remaining progress steps, but
                        // DataVelrorexFinish still runs.
                        if (error)
                            break;
                        if (updateStatus) {
                            // The label lambda reads progressCount when the UI thread runs it, not
                            // when it is queued.
                            progressCount++;
                            this.RunOnUiThread(() => PIProgressBox.pProgressLabel = progressCount.ToString() + "%");
                        }
                    }
                    // Runs on the worker thread, not the UI thread.
                    DataVelrorexFinish();
                });
                thread.Start();
            } catch (Exception e) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.SEVERE, "UpdateDataForVelrorexScan _ Fehler: " + e.Message + " : " + e.StackTrace));
            }
        }
        #endregion

        #region Barcode reader finish
        /// <summary>
        /// Panasonic variant of the shared pattern: debounce, close the reader form, join the codes
        /// with colons, then show frmScanResult with the joined string and the list. An empty list
        /// opens nothing, and unlike the loading handler it does not close the waiting box.
        /// </summary>
        private void PanasonicBarcodeReaderFinished(frmPanasonicBarcode barDolph, List<CBarcode> barcodeList) {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Barcode reader finish"));
            try {
                if (barDolph != null)
                    barDolph.Close(true);
            } catch (Exception ex) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARN, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
            } finally {
                string sBarcodes = "";
                if (barcodeList.Count > 0) {
                    foreach (CBarcode barcode in barcodeList) {
                        sBarcodes = sBarcodes + barcode.psBarcode + ":";
                    }
                    sBarcodes = sBarcodes.Remove(sBarcodes.Length - 1);
                    // The result form's close event goes to SubformClosed, as it does for the
                    // other reader handlers.
                    frmScanResult.ShowScannedBarcodesForm(this, sBarcodes, barcodeList, null).FormClosed += SubformClosed;
                }
            }
        }

        /// <summary>
        /// Symbol variant. It matches the Panasonic handler step for step, including the debounce
        /// shared through mLastClickTime.
        /// </summary>
        private void SymbolBarcodeReaderFinished(frmSymbolBarcode barDolph, List<CBarcode> barcodeList) {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Barcode reader finish"));
            try {
                if (barDolph != null)
                    barDolph.Close(true);
            } catch (Exception ex) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARN, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
            } finally {
                string sBarcodes = "";
                if (barcodeList.Count > 0) {
                    foreach (CBarcode barcode in barcodeList) {
                        sBarcodes = sBarcodes + barcode.psBarcode + ":";
                    }
                    sBarcodes = sBarcodes.Remove(sBarcodes.Length - 1);
                    frmScanResult.ShowScannedBarcodesForm(this, sBarcodes, barcodeList, null).FormClosed += SubformClosed;
                }
            }
        }

        /// <summary>
        /// Unitech variant. It differs only in the reader form type that it closes.
        /// </summary>
        private void UnitechBarcodeReaderFinished(frmUnitechBarcode unitechBarcode, List<CBarcode> barcodeList) {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Barcode reader finish"));
            try {
                if (unitechBarcode != null)
                    unitechBarcode.Close(true);
            } catch (Exception ex) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARN, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
            } finally {
                string sBarcodes = "";
                if (barcodeList.Count > 0) {
                    foreach (CBarcode barcode in barcodeList) {
                        sBarcodes = sBarcodes + barcode.psBarcode + ":";
                    }
                    sBarcodes = sBarcodes.Remove(sBarcodes.Length - 1);
                    frmScanResult.ShowScannedBarcodesForm(this, sBarcodes, barcodeList, null).FormClosed += SubformClosed;
                }
            }
        }

        /// <summary>
        /// Dolphin variant. It has the same debounce, join and result form as the handlers above.
        /// </summary>
        private void DolphinBarcodeReaderFinished(frmDolphinBarcode barDolph, List<CBarcode> barcodeList) {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Barcode reader finish"));
            try {
                if (barDolph != null)
                    barDolph.Close(true);
            } catch (Exception ex) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARN, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
            } finally {
                string sBarcodes = "";
                if (barcodeList.Count > 0) {
                    foreach (CBarcode barcode in barcodeList) {
                        sBarcodes = sBarcodes + barcode.psBarcode + ":";
                    }
                    sBarcodes = sBarcodes.Remove(sBarcodes.Length - 1);
                    frmScanResult.ShowScannedBarcodesForm(this, sBarcodes, barcodeList, null).FormClosed += SubformClosed;
                }
            }
        }
        #endregion

        #region Orders
        /// <summary>
        /// Only the Right button continues. It marks every shipment of the first transport order in
        /// the list as read-only, saves each one under its own database lock and opens the orders
        /// form. Any button closes the alert.
        /// </summary>
        private void ReadOnlyOrdersAlertBoxClosed(AlertBoxEventArgs args, List<CTransportOrder> tOrderList) {
            if (args.peButton == PIAlertBox.EAlertBoxButtons.Right) {
                foreach (COrder order in tOrderList.FirstOrDefault().pxlShipments) {
                    order.pbReadOnly = true;
                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb()) {
                        Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Update(order);
                    }
                }
                frmOrders ordersForm = (frmOrders)CreateForm(typeof(frmOrders));
                ordersForm.FormClosed += SubformClosed;
                // Leaving the orders form runs SaveAndBack, so its changes are stored on the way
                // out.
                ordersForm.BackAction = ordersForm.SaveAndBack;
                ordersForm.Show(false);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Enter orders view"));
            }
            PIAlertBox.Close();
        }

        /// <summary>
        /// Two transport orders match when their pi4OId values are equal, even if they are
        /// different objects.
        /// </summary>
        private static bool IsSameTransportOrder(CTransportOrder t, CTransportOrder to) {
            return t.pi4OId == to.pi4OId;
        }
        #endregion

        #region DemoData
        /// <summary>
        /// This follows the same stepped-progress pattern as the Velrorex upload, with 100 ms per
        /// pass: step 10 refreshes the config, step 50 creates the demo data, step 80 adjusts the
        /// stored app mode. No step can fail here, so the loop always runs to Max before
        /// DemoDataFinish.
        /// </summary>
        private void UpdateDataForDemoData(eptDataUpateStep dataUpdateStep) {
            try {
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Start UpdateDataForDemoData"));
                //
                //add progress in waitingBox
                //
                bool updateStatus = false;
                PIProgressBox.pIcon = PIProgressBox.EProgressBoxIcons.pbiTransport;
                PIProgressBox.Show();
                PIProgressBox.pHeader = "DemoData";
                PIProgressBox.pMessage = GetRes("SendProgressMessage");
                OnCloseWaitingForm((view.peButton == PIAlertBox.EAlertBoxButtons.OK) ? true : false);
                Thread thread = new Thread(() => {
                    int progressCount = 1;
                    while (progressCount <= PIProgressBox.pProgress.Max) {
                        if (progressCount == 1) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(1));
                            updateStatus = false;        //Damit UI nachkommt mit dem Status updaten
                            updateStatus = true;
                        }
                        if (progressCount == 10) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(10));
                            updateStatus = false;

                            CConfig.pCurrent.RefreshConfig();

                            updateStatus = true;
                        }
                        if (progressCount == 50) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(50));
                            updateStatus = false;
                            // The mode is set to Stueckgut before the demo data is created, so
                            // CreateDemoData receives that mode.
                            CConfig.pCurrent.peAppMode = CConfig.EApplicationMode.Stueckgut;
                            CAppDB.CreateDemoData(CConfig.pCurrent.peAppMode);

                            updateStatus = true;

                        }
                        if (progressCount == 80) {
                            this.RunOnUiThread(() => PIProgressBox.SetActualStatus(80));
                            updateStatus = false;
                            CConfigEntry applicationModeEntry = null;
                            using (Fennenix.Mobil.BaseLib.CSQL.LockDb()) {
                                // SingleOrDefault gives null if there is no "AppMode" entry and
                                // throws if there is more than one.
                                applicationModeEntry = (from c in Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CConfigEntry>() where c.psKey == "AppMode" select c).SingleOrDefault();
                            }
                            // The stored entry is changed to "tx1" and the config reloaded only
                            // when the current mode is PickupSheet. In any other mode the entry is
                            // left as it is.
                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet) {
                                applicationModeEntry.psValue = "tx1";
                                using (Fennenix.Mobil.BaseLib.CSQL.LockDb()) {
                                    Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Update(applicationModeEntry);
                                }
                                CConfig.pCurrent.RefreshConfig();
                            }
                            updateStatus = true;

                        }

                        // Each pass waits 100 ms, so with a Max of 100 the run takes about ten
                        // seconds.
                        Thread.Sleep(100);
                        if (updateStatus) {
                            progressCount++;
                            this.RunOnUiThread(() => PIProgressBox.pProgressLabel = progressCount.ToString() + "%");
                        }

                    }
                    // Runs on the worker thread once the counter has passed Max.
                    DemoDataFinish();

                });
                thread.Start();
            } catch (Exception e) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.SEVERE, "UpdateDataForDemoData _ Fehler: " + e.Message + " : " + e.StackTrace));
            }

        }
        #endregion

        #region Barcode reader finish
        /// <summary>
        /// Metric variant. When MelleraSpecialView is "1", it gathers the barcodes of package units
        /// whose loading status matches pi4PackageUnitStatusOk and passes them, with the scans and
        /// pxlOrders, to frmScanResultShort. pxlOrders holds whatever was loaded most recently, for
        /// example by LoadingBarcodeReaderFinished. The setting is read from genSettings, not from
        /// the current driver.
        /// </summary>
        private void MetricBarcodeReaderFinished(frmMetricBarcode barDolph, List<CBarcode> barcodeList) {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Barcode reader finish"));
            try {
                if (barDolph != null)
                    barDolph.Close(true);
            } catch (Exception ex) {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARN, "Exception Barcode redaer finish:" + ex.Message + " " + ex.StackTrace));
            } finally {
                string sBarcodes = "";
                if (barcodeList.Count > 0) {
                    foreach (CBarcode barcode in barcodeList) {
                        sBarcodes += barcode.psBarcode + ":";
                    }
                    sBarcodes = sBarcodes.Remove(sBarcodes.Length - 1);
                    if (genSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && genSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1") {
                        List<CLoadingStatus> loadingStates = null;
                        List<string> loadedBarcodes = new List<string>();
                        using (Fennenix.Mobil.BaseLib.CSQL.LockDb()) {
                            // The status query and reading each package unit's barcode both happen
                            // while the database lock is held.
                            loadingStates = Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Table<CLoadingStatus>().Where((l) => l.ps4StatusCode == CStatusCode.pi4PackageUnitStatusOk).ToList();
                            if (loadingStates != null) {
                                foreach (CLoadingStatus loadingStatus in loadingStates) {
                                    loadedBarcodes.Add(loadingStatus.pPU.psBarcode);
                                }
                            }
                        }
                        frmScanResultShort.ShowScannedBarcodesForm(this, barcodeList, loadedBarcodes, pxlOrders, null).FormClosed += SubformClosed;
                    } else {
                        frmScanResult.ShowScannedBarcodesForm(this, sBarcodes, barcodeList, null).FormClosed += SubformClosed;
                    }
                }
            }
        }
        #endregion
    }
}
