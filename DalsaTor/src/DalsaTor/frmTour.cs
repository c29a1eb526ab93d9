/*
 * Lets the driver type or scan a tour id and then requests that tour's driver orders through
 * CAppDB behind a progress dialog. The scan button opens frmBarcode with a static completion
 * callback. FinishBarcodeRead closes that form and puts the last scanned code, minus wrapping
 * asterisks, into the text box. OK builds a worker thread that walks the progress from 1 upward
 * and, at step 30, makes the request with ShowOrderImportMessage as its result callback. That
 * callback closes the progress box and shows an alert.
 */
using System;
using DatabaseLib;
using System.Collections.Generic;
using Fennenix.Mobil.BaseLib;
using DalsaTor.NonGUI;
using GUILayer;
using System.Linq;
using System.Threading;
using ThreadInterface;
using System.Net.Sockets;

namespace DalsaTor
{
    public class frmTour : PIForm
    {
        /// <summary>
        /// Holds the tour id; the worker thread reads it only at step 30, so its value at that
        /// moment decides which tour is fetched.
        /// </summary>
        PITextBox txtTour;
        /// <summary>
        /// Kept so FinishBarcodeRead can close the scanner form this one opened.
        /// </summary>
        public frmBarcode frmBar;
        /// <summary>
        /// Last result reported by the order request; true means new data arrived.
        /// </summary>
        bool dataResult;
        private long mLastClickTime;
        public override int FormTag
        {
            get { return 115; }
        }

        public override void InitForm()
        {
            GetControl<PILabel>("lblTitle").pText = GetRes("TourTitle");
            txtTour = GetControl<PITextBox>("txtTour");
            GetControl<PIButton>("btnOk").Click += btnOk_Click;
            GetControl<PIButton>("btnCancel").Click += btnCancel_Click;
            GetControl<PIButton>("btnScanTour").Click += btnScanTour_Click;

        }

        /// <summary>
        /// The completion callback is stored on a static member of frmBarcode, so it points to this
        /// instance until something assigns it again.
        /// </summary>
        void btnScanTour_Click(object sender, EventArgs e)
        {
            frmBar = (frmBarcode)(CreateForm(typeof(frmBarcode)));
            // Clears barcodes left from an earlier scan so the shared list starts empty for this
            // one.
            if (Application.pNormalBarcodeScanned != null)
            {
                Application.pNormalBarcodeScanned.Clear();
            }
            frmBarcode.FinishBarcodeRead = FinishBarcodeRead;
            // Order checking is off and no orders are passed, since only a tour id is being read.
            frmBar.pbCheckOrders = false;
            frmBar.isStartScan = true;
            frmBar.pxlOrders = null;
            frmBar.Show(false);
        }
        /// <summary>
        /// Runs when the scanner reports; closing the scanner is wrapped so a failure there is only
        /// logged and the barcodes are still used.
        /// </summary>
        void FinishBarcodeRead(List<CBarcode> barcodes)
        {
            try
            {
                if (frmBar != null)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Barcode reader ui closed"));
                    frmBar.Close(true);
                }
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.WARNING, "fisish tour barcode read " + ex.StackTrace));
            }
            // Only the last barcode counts when several were read; an empty list leaves the text
            // box unchanged.
            if (barcodes.Count > 0)
            {
                string tourId = barcodes.Last().psBarcode;

                // Strips at most one leading and one trailing asterisk: "*T100*" becomes "T100",
                // and "**T100" becomes "*T100".
                if (tourId.StartsWith("*"))
                {
                    tourId = tourId.Substring(1);
                }
                if (tourId.EndsWith("*"))
                {
                    tourId = tourId.Substring(0, tourId.Length - 1);
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, string.Format("Barcode scan tour id is {0}", tourId)));
                txtTour.pText = tourId;
            }
        }
        void btnOk_Click(object sender, EventArgs e)
        {

            // An empty tour field does nothing and shows no message.
            if (!string.IsNullOrEmpty(txtTour.pText))
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Manual update get transport orders"));
                bool updateStatus = true;

                // Progress steps shown by the dialog, keyed by percent: 1, 10 and 30 each carry a
                // status text.
                SortedDictionary<int, string> dFortschritt = new SortedDictionary<int, string>();
                dFortschritt.Add(1, "");
                dFortschritt.Add(10, "Starting Update");
                dFortschritt.Add(30, GetRes("PrefUpdateTransportOrderSummary"));
                // Worker that advances the progress about every 200 ms and makes the actual
                // request at step 30; it is handed to StandartProgressBox rather than started
                // here.
                Thread UpdateStatus = new Thread(() =>
                {
                    int progressCount = 1;
                    while (progressCount <= PIProgressBox.pProgress.Max)
                    {
                        if (progressCount == 1)
                        {
                            RunOnUiThread(() =>
                            {
                                PIProgressBox.SetActualStatus(1);
                            });
                            updateStatus = false;
                            updateStatus = true;
                        }
                        else if (progressCount == 10)
                        {
                            RunOnUiThread(() =>
                            {
                                PIProgressBox.SetActualStatus(10);
                            });
                            updateStatus = false;
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Starting Update"));
                            updateStatus = true;

                        }
                        else if (progressCount == 30)
                        {

                            RunOnUiThread(() =>
                            {
                                PIProgressBox.SetActualStatus(30);
                            });
                            updateStatus = false;
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Update started"));
                            // Called on the worker thread; ShowOrderImportMessage receives the
                            // outcome and closes the progress box itself.
                            CAppDB.GetDriverOrdersForTour(txtTour.pText, ShowOrderImportMessage);
                             
                            updateStatus = true;

                        }
                        // Since updateStatus is true after every step, the count rises by one per
                        // 200 ms pass, so going from 1 to 100 takes 99 passes, close to 20 seconds
                        // plus the time the request takes.
                        Thread.Sleep(200);
                        if (updateStatus)
                        {
                            if (progressCount >= 100)
                            {
                                break;
                            }
                            else
                            {
                                progressCount++;

                                RunOnUiThread(() =>
                                {
                                    PIProgressBox.pProgressLabel = progressCount.ToString() + "%";
                                });
                            }

                        }
                    }
                    // Runs once the count reaches 100 or exceeds the progress maximum, even if the
                    // result callback already closed the box.
                    CloseProgressDialog();
                });
                this.StandartProgressBox(dFortschritt, UpdateStatus);
            }

        }
        void CloseProgressDialog()
        {
            GUILayer.PIProgressBox.Close();
        }
        /// <summary>
        /// Result callback of the order request; stores the flag and forwards it to
        /// DataRefreshFinish.
        /// </summary>
        public void ShowOrderImportMessage(bool result)
        {
                dataResult = result;

                DataRefreshFinish(dataResult);
            
        }

        /// <summary>
        /// Closes the progress box first, then posts the alert to the UI thread because it can be
        /// reached from the worker thread. On true, pressing OK also closes this form; on false the
        /// form stays open for another tour id.
        /// </summary>
        public void DataRefreshFinish(bool result)
        {
            PIProgressBox.Close();
            if (result)
            {
                RunOnUiThread(() =>
                {
                    StandardAlertBox("Manuelle Aufträge", GetRes("Msg_NewDataReceived"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Info, args =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                        {
                            PIAlertBox.Close();
                            Close(true);
                        }
                    });
                });
            }
            else
            {
                RunOnUiThread(() =>
                {
                    StandardAlertBox("Manuelle Aufträge", "Keine neuen Aufträge vorhanden", PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Info);
                });
            }

        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Close(true);
        }
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        /// <summary>
        /// Creates a new resource string reader for every lookup.
        /// </summary>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

    }
}
