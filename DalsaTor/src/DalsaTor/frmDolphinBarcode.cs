/*
 * Collects barcodes from a handheld scanner through the AIDC library, matching them against the
 * package units of the given orders or taking a single login scan. InitForm keeps or resets the
 * static barcode lists, sets up the view and asks AidcManager to create a manager asynchronously.
 * CreateCallback then creates the reader, sets a check-digit property and calls StartClaiming,
 * which attaches a BarcodeListener and claims the reader. Each scan flows from the listener to
 * UpdateButton and then to UpdateGUI on the UI thread. Stop merges new barcodes into the
 * application-wide lists on a worker thread and reports them; close clears everything after
 * confirmation.
 */
using Android.Graphics;
using Android.Util;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Timers;
using Android.Content.PM;
using GUILayer;
using System.Threading;
using DatabaseLib;
using ThreadInterface;
using Android.Runtime;
using Android.App;

using Com.Honeywell.Aidc;
using Java.Lang;

namespace DalsaTor
{
    public partial class frmDolphinBarcode : PIForm
    {
        /// <summary>
        /// Kept across openings of the form: InitForm recreates it only when it is null or the
        /// application-wide pNormalBarcodeScanned list is empty.
        /// </summary>
        public static List<CBarcode> m_pxlBarcodes { get; set;}
        /// <summary>
        /// Shared by every instance and set only in CreateCallback, so it stays null until a
        /// manager has been created.
        /// </summary>
        private static BarcodeReader barcodeReader;
        public static AidcManager manager;
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIToogleButton btnTogTorch;
        private PILabel lblScanTitle;
        public static PIButton btnLastBarcode;
        /// <summary>
        /// Instance callback that the static scan path reaches through pInstance; the caller must
        /// assign it before a scan or stop.
        /// </summary>
        public Action<List<CBarcode>> BarcodeReadingFinish;
        public static PILabel ordersScanText;
        public static PISpinnerAdvanced<string> cmbPackageStatus = null; 
        /// <summary>
        /// Texts already handled; a repeat scan of any of them is rejected in UpdateGUI.
        /// </summary>
        public static List<string> m_lAlreadyScanned { get; set; }
        public string psTitleText { get; set; }
        public static bool pbLoginScan { get; set; }
        public static int pi4PackageCount = 0;

        public List<COrder> m_pxlOrders = new List<COrder>();
        public List<COrder> pxlOrders {
            get
            {
                return m_pxlOrders;
            }
            set
            {
                m_pxlOrders = value;
            }
        }

        public static List<CPackageUnit> pxlPackageUnits;

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override int FormTag
        {
            get { 
                return 126; 
            }
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public static frmDolphinBarcode pInstance{ get; set;}
        
        public override void InitForm()
        {
            pInstance = this;

            // For example, after stop has stored 4 barcodes application-wide, reopening keeps
            // those 4 here and their texts in m_lAlreadyScanned, so they count toward the label
            // and rescans are rejected; once close has cleared the application list, both start
            // empty.
            if (m_pxlBarcodes == null || Application.pNormalBarcodeScanned.Count == 0)
            {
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

            if(!pbLoginScan)
            {
                // Every order's package units, flattened into one list that UpdateGUI searches by
                // barcode text.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();

                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;

                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // The status chosen here is stamped on each new barcode as psStatusCode; "-1" is
                // left out of the list.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());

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
                // The merge runs on a separate thread behind a waiting box. A barcode is added
                // only when its text is not already in pNormalBarcodeScanned; with A and B stored
                // and a session holding B and C, only C is added to both lists.
                PIWaitingBox.Show(this, new System.Threading.Thread(new ThreadStart(delegate
                {
                    if (!pbLoginScan)
                    {
                        foreach (CBarcode barc in m_pxlBarcodes)
                        {
                            if (Application.pNormalBarcodeScanned == null || Application.pNormalBarcodeScanned.Count == 0)
                            {
                                // first time scanning
                                Application.pNormalBarcodeScanned.Add(barc);
                                Application.pScannedBarcodes.Add(barc.psBarcode);
                            }
                            else
                            {
                                if (!Application.pNormalBarcodeScanned.Any(b => b.psBarcode == barc.psBarcode))
                                {
                                    Application.pNormalBarcodeScanned.Add(barc);
                                    Application.pScannedBarcodes.Add(barc.psBarcode);
                                }
                            }
                        }
                    }
                    // Reports the whole session list, including barcodes kept from earlier
                    // openings, and runs on the worker thread rather than the UI thread.
                    BarcodeReadingFinish(m_pxlBarcodes);
                })));
            };

            btnClose = GetControl<PIButton>("btnClose");

            btnClose.Click += delegate
            {
                // Yes clears the session list and both application-wide lists, so the next
                // InitForm starts fresh; No only dismisses the dialog.
                StandardAlertBox(GetRes("LoadingScanChangeTitle"), GetRes("LoadingScanChangeText"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (AlertBoxEventArgs args) =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                    {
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
                        Close(true);
                        PIAlertBox.Close();
                    }
                    else
                    {
                        PIAlertBox.Close();
                    }
                });
            };

            // Creation is asynchronous; the reader is set up later in CreateCallback.
            AidcManager.Create(GetMForm(), new CreateCallback());

            // At this point barcodeReader can only be one left by an earlier creation, because the
            // callback sets it; a property the reader rejects is ignored.
            if (barcodeReader != null)
            {
                // set the trigger mode to client control
                try
                {
                    barcodeReader.SetProperty("TRIG_CONTROL_MODE", "clientControl");
                }
                catch (UnsupportedPropertyException)
                {
                }
            }
        }
    
        /// <summary>
        /// Routes scans to UpdateButton, then claims the reader so that it delivers events; runs
        /// from CreateCallback after barcodeReader is assigned.
        /// </summary>
        private static void StartClaiming()
        {
            barcodeReader.AddBarcodeListener(new BarcodeListener(UpdateButton));

            barcodeReader.Claim();
        }

        public static void UpdateButton(string sBarcode)
        {
            // Besides the text and scan time, records the package status currently selected in the
            // spinner.
            CBarcode barcodeA = new CBarcode()
            {
                psBarcode = sBarcode,
                pbFound = true,
                ptScanTime = DateTime.Now,
                psStatusCode = cmbPackageStatus.pSelectedValue
            };
            UpdateGUI(barcodeA);
        }

        public static string GetRes(string res)
        {
            PIResourceStrings resourceStrings = new PIResourceStrings();
            return resourceStrings.GetStringResource(res);
        }

        private static void UpdateGUI(CBarcode barcode)
        {
            frmDolphinBarcode frm = pInstance;
            frm.RunOnUiThread(delegate
            {
                PIButton buttonBarcode = frm.GetControl<PIButton>("btnLastBarcode");

                // A repeat scan shows a red warning and leaves every list unchanged.
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    buttonBarcode.pText = GetRes("Barcode_AllReadyScanned");
                    buttonBarcode.SetBackgroundColor(System.Drawing.Color.Red);
                    buttonBarcode.SetBackgroundAlpha(190);
                    return;
                }
                buttonBarcode.pText = barcode.psBarcode;
                buttonBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                buttonBarcode.SetBackgroundAlpha(190);
                // In login mode the first new scan is added and reported at once, and the reader
                // stays claimed.
                if (pbLoginScan)
                {
                    m_pxlBarcodes.Add(barcode);
                    pInstance.BarcodeReadingFinish(m_pxlBarcodes);
                    return;
                }
                // An unmatched barcode is only warned about and never added to m_pxlBarcodes;
                // confirming with Yes records its text so that a rescan shows the repeat warning.
                if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                {
                    frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.Yes, PIAlertBox.EDialogIcons.Warning,
                         (AlertBoxEventArgs args) => {
                             if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                             {
                                 m_lAlreadyScanned.Add(barcode.psBarcode);
                                 PIAlertBox.Close();
                             }

                         });
                }
                else
                {
                    // A matched barcode is stored and marked, and the count label is refreshed, so
                    // 3 of 5 becomes 4 of 5.
                    m_pxlBarcodes.Add(barcode);
                    m_lAlreadyScanned.Add(barcode.psBarcode);
                    ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                    barcode.pbFound = true;
                }
                return;
            });
        }

        /// <summary>
        /// Receives the created manager, stores it statically, builds the reader from it and starts
        /// claiming.
        /// </summary>
        private class CreateCallback: Java.Lang.Object, AidcManager.ICreatedCallback
        {

            public void OnCreated(AidcManager p0)
            {
                frmDolphinBarcode.manager = p0;
                frmDolphinBarcode.barcodeReader = frmDolphinBarcode.manager.CreateBarcodeReader();

                if (frmDolphinBarcode.barcodeReader != null)
                {
                    try
                    {
                        // Sets the I25 check-digit mode to check and strip; a reader that lacks
                        // this property keeps its default.
                        frmDolphinBarcode.barcodeReader.SetProperty("DEC_I25_CHECK_DIGIT_MODE", "checkAndStrip");
                    }
                    catch (UnsupportedPropertyException)
                    {
                    }
                }
                frmDolphinBarcode.StartClaiming();  
                
            }
        }

        /// <summary>
        /// Adapts the reader's Java listener interface to a plain Action taking the decoded text.
        /// </summary>
        private class BarcodeListener :  Java.Lang.Object, BarcodeReader.IBarcodeListener
        {
            public Action<string> pBarcodeReadAction { get; set; }
            public BarcodeListener(Action<string> BarcodeReadAction)
            {
                pBarcodeReadAction = BarcodeReadAction;
            }

            public void OnBarcodeEvent(BarcodeReadEvent p0) {
                pBarcodeReadAction(p0.BarcodeData);
            }

                
            /// <summary>
            /// Failure events are ignored, so the screen gives no feedback for them.
            /// </summary>
            public void OnFailureEvent(BarcodeFailureEvent p0) {
            }
        }
    }
}
