/*
 * Runs a scan screen for terminals with a CipherLab reader, where barcodes arrive as broadcasts
 * instead of camera frames. InitForm prepares the shared static lists and controls, then StartInit
 * sets up the reader manager and registers a receiver that calls UpdateButton with each decoded
 * value. UpdateGUI applies each barcode on the UI thread through pInstance: repeats turn the
 * last-barcode button red, and a login scan finishes on its first barcode. Any other barcode is
 * recorded as found or, after a No answer, as belonging to no package unit. The Stop button copies
 * the results to application-wide lists and hands them to BarcodeReadingFinish, Close leaves
 * without results, and every exit unregisters the receiver.
 */
using Android.Views;
using GUILayer;
using System.Threading;
using DatabaseLib;
using System.Collections.Generic;
using System.Linq;
using System;

using Com.Cipherlab.Barcode;
using Com.Cipherlab.Barcode.Decoderparams;
using Com.Cipherlab.Barcode.Decoder;
using Android.Content;
using Android.OS;
using Android.App;
using System.Drawing;
using DalsaTor;

namespace DalsaTor
{
    /// <summary>
    /// Postcondition: Scan with cipherlab termial should be activated and barcode process starts.
    /// For further we need scanned barcodes. But they can't be constructed here so
    /// when the cipherlab broadcast receiver gets a new broadcast the code will be handled there
    /// in the case of pbLoginScan (Login with barcode) the barcode with the broadcast to the BarcodeReadingFinish-Action.
    /// </summary>
    public class frmCipherLabBarcode : PIForm
    {
        #region Consts

        public string psTitleText { get; set; }

        #endregion

        #region Members

        /// <summary>
        /// Barcodes collected in this session, shared with the static receiver callbacks.
        /// </summary>
        public static List<CBarcode> m_pxlBarcodes;
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        public static PIButton btnLastBarcode;
        private PIToogleButton btnTogTorch;
        private PILabel lblScanTitle;
        public static PILabel ordersScanText;

        /// <summary>
        /// Values already handled in this session; UpdateGUI uses them to mark repeats.
        /// </summary>
        public static List<string> m_lAlreadyScanned;
        public static int pi4PackageCount;
        /// <summary>
        /// Called with the collected barcodes when scanning ends through Stop or a login scan; it
        /// must be set before either happens.
        /// </summary>
        public static Action<List<CBarcode>> BarcodeReadingFinish;
        public static bool pbLoginScan { get; set; }
        public static bool pbCheckOrders { get; set; }

        /// <summary>
        /// Its selected value is copied into every barcode that UpdateButton builds.
        /// </summary>
        public static PISpinnerAdvanced<string> cmbPackageStatus;

        private ReaderManager mReaderManager;
        private CipherLabDataReceiver mDataReceiver;

        public List<COrder> m_pxlOrders;
        public static bool pbAddBarcodes;
    /// <summary>
    /// Package units of all orders, set by InitForm outside login scans; UpdateGUI checks each
    /// barcode against them.
    /// </summary>
    public static List<CPackageUnit> pxlPackageUnits;

        #endregion

        #region Properties

        public List<COrder> pxlOrders {
            get { return m_pxlOrders; }
            set {
                m_pxlOrders = value;
            }   
        }

        public static frmCipherLabBarcode pInstance { get; set; }
        #endregion

        public override int FormTag
        {
            get { return 1364; }
        }


        public override void InitForm()
        {
            // pInstance lets the static receiver callback reach this form and its UI thread.
            pInstance = this;

            // As on the other scanner forms, the lists that "scan more" (frmScanResult) fills are
            // kept while the application-wide list has entries.
            if (m_pxlBarcodes == null || Application.pNormalBarcodeScanned.Count == 0)
                m_pxlBarcodes = new List<CBarcode>();
            if (m_lAlreadyScanned == null || Application.pNormalBarcodeScanned.Count == 0)
                m_lAlreadyScanned = new List<string>();
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            ordersScanText = GetControl<PILabel>("ordersScanText");

            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            if (!pbLoginScan)
            {
                // Outside a login scan, pxlOrders must already be set, because all of its package
                // units are flattened into one list whose count feeds the progress text.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // The spinner offers every status code except key "-1" and starts at the OK
                // status.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());
                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
            }
            else
            {
                // A login scan hides the progress text and status spinner and loads no package
                // units.
                ordersScanText.pbVisible = false;
                cmbPackageStatus.pbVisible = false;
            }

            buttonStop = GetControl<PIButton>("buttonStop");  
            buttonStop.Click += (sender, e) =>
            {
                // Copying into pNormalBarcodeScanned also makes the next InitForm keep the current
                // lists.
                if (!pbLoginScan)
                {
                    foreach (var barcode in m_pxlBarcodes)
                    {
                        Application.pScannedBarcodes.Add(barcode.psBarcode);
                        Application.pNormalBarcodeScanned.Add(barcode);
                    }
                }
                Context context = GetMForm();
                context.UnregisterReceiver(mDataReceiver);
                BarcodeReadingFinish.Invoke(m_pxlBarcodes);
            };

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += (sender, e) =>
            {
                // Unregisters the receiver and closes the form without calling
                // BarcodeReadingFinish.
                Context context = GetMForm();
                context.UnregisterReceiver(mDataReceiver);
                Close(true);
            };

            StartInit();
        }

        private void StartInit()
        {
            Context context = GetMForm();
            // A manager left from an earlier start gets a soft scan trigger before a new instance
            // is obtained.
            if(mReaderManager != null)
            {
                mReaderManager.SoftScanTrigger();
            }            
            mReaderManager = ReaderManager.InitInstance(context);
            // The receiver gets UpdateButton as its callback and listens for the three reader
            // actions below; each exit path unregisters it.
            mDataReceiver = new CipherLabDataReceiver(UpdateButton, mReaderManager);

            IntentFilter filter = new IntentFilter();
            filter.AddAction("com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA");
            filter.AddAction("com.cipherlab.barcodebaseapi.PASS_DATA_2_APP");
            filter.AddAction("com.cipherlab.barcodebaseapi.SERVICE_CONNECTED");

            context.RegisterReceiver(mDataReceiver, filter);
        }

        public static void UpdateButton(string sBarcode)
        {
            // Wraps the value as a found barcode stamped with the current time and the spinner's
            // selected status.
            UpdateGUI(new CBarcode() { psBarcode = sBarcode, pbFound = true, ptScanTime = DateTime.Now, psStatusCode = cmbPackageStatus.pSelectedValue });
        }

        public static string GetRes(string res)
        {
            PIResourceStrings pres = new PIResourceStrings();
            return pres.GetStringResource(res);
        }

        private static void UpdateGUI(CBarcode barcode)
        {
            frmCipherLabBarcode frm = pInstance;
            // All list and control changes run on the UI thread of the current instance.
            frm.RunOnUiThread(new System.Action(delegate ()
            {
                var buttonLastBarcode = frm.GetControl<PIButton>("btnLastBarcode");

                // A value that was already handled only turns the button red; nothing else
                // changes.
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    buttonLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
                    buttonLastBarcode.SetBackgroundColor(System.Drawing.Color.Red);
                    buttonLastBarcode.SetBackgroundAlpha(190);
                    return;
                }

                buttonLastBarcode.pText = barcode.psBarcode;
                buttonLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                buttonLastBarcode.SetBackgroundAlpha(190);

                // Login scan: the first new barcode ends scanning at once.
                if (pbLoginScan)
                {
                    m_pxlBarcodes.Add(barcode);
                    Context context = pInstance.GetMForm();
                    context.UnregisterReceiver(pInstance.mDataReceiver);
                    BarcodeReadingFinish.Invoke(m_pxlBarcodes);
                    return;
                }

                // Unknown barcode: No records it with pbFound false so that it counts as handled;
                // Yes records nothing, so scanning it again asks again.
                if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                {
                    frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.Yes | PIAlertBox.EAlertBoxButtons.No, PIAlertBox.EDialogIcons.Information, delegate (AlertBoxEventArgs args)
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.No)
                        {
                            barcode.pbFound = false;
                            m_pxlBarcodes.Add(barcode);
                            m_lAlreadyScanned.Add(barcode.psBarcode);
                            PIAlertBox.Close();
                        }
                        else
                        {
                            PIAlertBox.Close();
                        }
                    });
                }
                else
                {
                    // Known package unit: the barcode is recorded as found and marked as handled.
                    barcode.pbFound = true;
                    m_pxlBarcodes.Add(barcode);
                    m_lAlreadyScanned.Add(barcode.psBarcode);
                }
            }));
        }

        /// <summary>
        /// Both thread lists come from the application object.
        /// </summary>
        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
    }
}
