/*
 * Reads package barcodes with a Panasonic Toughpad reader and checks each one against the package
 * units of the assigned orders, or takes one barcode for a sign-in scan. InitForm sets the static
 * pInstance, prepares the lists and controls, and starts the Toughpad API. When the API is ready,
 * OnApiConnected registers this form as the reader's listener. Each read then goes through OnRead,
 * UpdateButton and UpdateGUI, which run list changes on the UI thread. State is shared through
 * static fields, so pInstance and pbLoginScan must be set, and pxlOrders too outside sign-in,
 * before InitForm runs. Stop copies recognised reads into the application lists and hands them
 * back; a confirmed Close clears everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;
using Android.OS;
using ThreadInterface;
using Com.Panasonic.Toughpad.Android.Api;
using Com.Panasonic.Toughpad.Android.Api.Barcode;
using GUILayer;
using DatabaseLib;
using Android.Runtime;
using Com.Honeywell.Aidc;
using Java.Lang;

namespace DalsaTor
{
    /// <summary>
    /// Same flow as frmMetricBarcodeLoading, but reading through the Panasonic Toughpad API.
    /// Copying into the application-wide lists happens only on Stop.
    /// </summary>
    public class frmPanasonicBarcode : PIForm, IToughpadApiListener, IBarcodeListener
    {
        /// <summary>
        /// Null until OnApiConnected picks a reader. Close uses it to detach this form as listener
        /// before destroying the API.
        /// </summary>
        private IBarcodeReader selectedReader;
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIToogleButton btnTogTorch;

        private PILabel lblScanTitle;
        public static PIButton btnLastBarcode;
        /// <summary>
        /// Assigned by the caller. On Stop it runs on the waiting-box worker thread; for a sign-in
        /// scan it runs on the UI thread.
        /// </summary>
        public System.Action<List<CBarcode>> BarcodeReadingFinish;
        /// <summary>
        /// Holds only reads that match an expected package unit, or the single sign-in read. Being
        /// static, it outlives the form instance.
        /// </summary>
        public static List<CBarcode> m_pxlBarcodes { get; set; }
        /// <summary>
        /// Holds every barcode text already accepted, including unknown labels the user confirmed.
        /// UpdateGUI checks this list to reject repeat reads.
        /// </summary>
        public static List<string> m_lAlreadyScanned { get; set; }
        public string psTitleText { get; set; }
        public static PILabel ordersScanText;
        public static PISpinnerAdvanced<string> cmbPackageStatus;
        /// <summary>
        /// Read by InitForm, UpdateGUI and Stop, so it must be set before InitForm to choose
        /// between sign-in and order scanning.
        /// </summary>
        public static bool pbLoginScan { get; set; }
        /// <summary>
        /// Total of expected package units, shown as the second number of the counter.
        /// </summary>
        public static int pi4PackageCount;

        public List<COrder> m_pxlOrders;
        public List<COrder> pxlOrders
        {
            get
            {
                return m_pxlOrders;
            }
            set
            {
                m_pxlOrders = value;
            }
        }

        /// <summary>
        /// Only built outside sign-in scans. UpdateGUI matches each new barcode against it by exact
        /// text.
        /// </summary>
        public static List<CPackageUnit> pxlPackageUnits;

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override Int32 FormTag
        {
            get
            {
                return (Int32)EFormTag.PanasonicBarcode;
            }
        }
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }


        /// <summary>
        /// The static read path reaches the form only through this, so reads always land on the
        /// most recently initialised instance.
        /// </summary>
        public static frmPanasonicBarcode pInstance { get; set; }
        public override void InitForm()
        {
            pInstance = this;
            // Static lists survive reopening the form. They are reset only when the
            // application-wide normal-barcode list is empty or the lists are null.
            if (m_pxlBarcodes == null || Application.pNormalBarcodeScanned.Count == 0)
            {
                // Example: after Stop copied 3 barcodes, the application list holds 3, so a
                // reopened form keeps these lists and the counter resumes at 3. After a confirmed
                // Close the application list is empty, so both start fresh.
                m_pxlBarcodes = new List<CBarcode>();
            }
            if (m_lAlreadyScanned == null || Application.pNormalBarcodeScanned.Count == 0)
            {
                m_lAlreadyScanned = new List<string>();
            }

            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            lblScanTitle = GetControl<PILabel>("lblScanTitle");
            ordersScanText = GetControl<PILabel>("ordersScanText");
            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            lblScanTitle.pText = psTitleText;

            if (!pbLoginScan)
            {
                // Throws if pxlOrders was not assigned before InitForm in order mode.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
                // Counts from this form's list rather than the application list, unlike the Metric
                // form.
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1")
                                                                          .Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key))
                                                                          .ToList());
                // The selected status is stamped onto each barcode at the moment it is read, not
                // when Stop is pressed.
                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
            }
            else
            {
                ordersScanText.pbVisible = false;
                cmbPackageStatus.pbVisible = false;
            }

            buttonStop = GetControl<PIButton>("buttonStop");
            buttonStop.Click += delegate
                                {
                                    // The copy and the API shutdown run on a worker thread behind
                                    // a waiting box, and BarcodeReadingFinish is called from that
                                    // thread.
                                    GUILayer.PIWaitingBox.Show(this, new System.Threading.Thread(() =>
                                    {
                                        // Sign-in reads are never copied into the application
                                        // lists.
                                        if (!pbLoginScan)
                                        {
                                            foreach (var barc in m_pxlBarcodes)
                                            {
                                                // The first branch still calls Add, so a null list
                                                // would throw. Each barcode text is added at most
                                                // once to both application lists, kept in step.
                                                if (Application.pNormalBarcodeScanned == null || Application.pNormalBarcodeScanned.Count() == 0)
                                                {
                                                    // Example: with A and B scanned here and A already
                                                    // in the application list, only B is added to both
                                                    // lists.
                                                    Application.pNormalBarcodeScanned.Add(barc);
                                                    Application.pScannedBarcodes.Add(barc.psBarcode);
                                                }
                                                else if (!Application.pNormalBarcodeScanned.Any(b => b.psBarcode == barc.psBarcode))
                                                {
                                                    Application.pNormalBarcodeScanned.Add(barc);
                                                    Application.pScannedBarcodes.Add(barc.psBarcode);
                                                }
                                            }
                                        }
                                        // The API is released before results are handed back, so
                                        // the reader stops delivering reads once scanning is
                                        // finished.
                                        ToughpadApi.Destroy();
                                        BarcodeReadingFinish(m_pxlBarcodes);
                                    }));
                                };

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += delegate
            {
                StandardAlertBox(GetRes("LoadingScanChangeTitle"),
                                 GetRes("LoadingScanChangeText"),
                                 PIAlertBox.EAlertBoxButtons.YesNo,
                                 PIAlertBox.EDialogIcons.Question,
                                 delegate (AlertBoxEventArgs args)
                                 {
                                     if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                     {
                                         // Confirming close drops this form's scans and the
                                         // application-wide lists, so a later visit starts from
                                         // zero.
                                         if (m_pxlBarcodes != null && m_pxlBarcodes.Count > 0)
                                         {
                                             m_pxlBarcodes.Clear();
                                         }
                                         if (Application.pScannedBarcodes != null)
                                         {
                                             Application.pScannedBarcodes.Clear();
                                         }
                                         if (Application.pNormalBarcodeScanned != null)
                                         {
                                             Application.pNormalBarcodeScanned.Clear();
                                         }
                                         if (selectedReader != null)
                                         {
                                             // Detaching first means no further reads reach
                                             // UpdateGUI while the form is closing.
                                             selectedReader.RemoveBarcodeListener(this);
                                         }
                                         ToughpadApi.Destroy();
                                         Close(true);
                                         PIAlertBox.Close();
                                     }
                                     else
                                     {
                                         PIAlertBox.Close();
                                     }
                                 });
            };

            // initialize the panasonic toughpad API
            if (!ToughpadApi.IsAlreadyInitialized)
            {
                // This form is passed as the API listener, so OnApiConnected runs once the API is
                // ready and a reader can be chosen.
                ToughpadApi.Initialize(GetMForm(), this);
            }
        }

        /// <summary>
        /// Every read gets the status chosen in the spinner at that moment.
        /// </summary>
        public static void UpdateButton(string sBarcode)
        {
            UpdateGUI(new CBarcode
            {
                psBarcode = sBarcode,
                pbFound = true,
                ptScanTime = DateTime.Now,
                psStatusCode = cmbPackageStatus.pSelectedValue,
            });
        }

        public static string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        private static void UpdateGUI(CBarcode barcode)
        {
            frmPanasonicBarcode frm = pInstance;
            frm.RunOnUiThread(delegate ()
            {
                var btnLastBarcode = frm.GetControl<PIButton>("btnLastBarcode");
                // A barcode seen before only turns the button red and changes no list.
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    btnLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
                    btnLastBarcode.SetBackgroundColor(Color.Red);
                    btnLastBarcode.SetBackgroundAlpha(190);
                }
                else
                {
                    btnLastBarcode.pText = barcode.psBarcode;
                    btnLastBarcode.SetBackgroundColor(Color.Green);
                    btnLastBarcode.SetBackgroundAlpha(190);

                    if (pbLoginScan)
                    {
                        // The read is recorded without any check against pxlPackageUnits.
                        m_pxlBarcodes.Add(barcode);
                        // A sign-in scan ends on the first new barcode and releases the API first.
                        ToughpadApi.Destroy();
                        frm.BarcodeReadingFinish(m_pxlBarcodes);
                    }
                    else
                    {
                        // Unknown labels never enter m_pxlBarcodes and leave the counter
                        // unchanged.
                        if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                        {
                            frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"),
                                                 GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"),
                                                 PIAlertBox.EAlertBoxButtons.Ok,
                                                 PIAlertBox.EDialogIcons.Warning,
                                                 delegate (AlertBoxEventArgs args)
                                                 {
                                                     // If the dialog ends without Ok, the label stays
                                                     // unmarked and the next read of it shows this dialog
                                                     // again.
                                                     if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
                                                     {
                                                         // An unknown label is only marked as seen here. It
                                                         // never enters the list returned on Stop.
                                                         m_lAlreadyScanned.Add(barcode.psBarcode);
                                                         PIAlertBox.Close();
                                                     }
                                                 });
                        }
                        else
                        {
                            m_pxlBarcodes.Add(barcode);
                            m_lAlreadyScanned.Add(barcode.psBarcode);
                            // Example: the second matching label out of 7 expected sets the
                            // counter to 2 of 7. It counts only this form's list.
                            ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                            // Already true from UpdateButton. Unknown labels keep the same value
                            // but are not stored here.
                            barcode.pbFound = true;
                        }
                    }
                }
            });
        }

        public void OnApiConnected(int p0)
        {
            // Readers are looked up only after the API reports it is connected.
            var readers = BarcodeReaderManager.BarcodeReaders;
            selectedReader = null;
            // Uses the first reader. First() throws if the device reports none.
            selectedReader = readers.First();

            // we don't need to open and close the reader between reads; we 
            // must first enable the reader to ensure we retain the ability 
            // to use the hardware trigger button.
            selectedReader.Enable(10000);
            // Registering the listener is what routes reads into OnRead.
            selectedReader.AddBarcodeListener(this);
            // Reads then come from the device's hardware trigger button.
            selectedReader.HardwareTriggerEnabled = true;
        }

        /// <summary>
        /// A disconnect is ignored, so selectedReader keeps its last value.
        /// </summary>
        public void OnApiDisconnected()
        {
        }

        /// <summary>
        /// Left empty, so nothing reaches the form through this event. Reads arrive only via
        /// OnRead.
        /// </summary>
        public void OnBarcodeEvent(BarcodeReadEvent p0)
        {
        }

        public void OnFailureEvent(BarcodeFailureEvent p0)
        {
        }

        /// <summary>
        /// Reads arrive off the UI thread. UpdateGUI marshals them to the UI thread.
        /// </summary>
        public void OnRead(IBarcodeReader p0, BarcodeData p1)
        {
            // Only the text of the read is passed on. Symbology and other read data are dropped.
            UpdateButton(p1.TextData);
        }
    }
}
