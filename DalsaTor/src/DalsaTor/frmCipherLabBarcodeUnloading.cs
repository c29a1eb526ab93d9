/*
 * Collects barcodes that a hardware scanner service sends as broadcasts, either matching them
 * against the package units of the given orders or taking a single login scan. InitForm stores the
 * form in the static pInstance, resets the static lists, sets up the order or login view and calls
 * StartInit, which registers a receiver. The receiver calls the static UpdateButton, which wraps
 * the text and passes it to UpdateGUI on the UI thread. All state on that path is static, so
 * InitForm must run before any scan arrives. The stop button, or in login mode the first accepted
 * scan, unregisters the receiver and hands the list to BarcodeReadingFinish.
 */
using Android.Graphics;
using Android.Util;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Timers;
using Android.Content;
using Android.Content.PM;
using GUILayer;
using System.Threading;
using DatabaseLib;
using ThreadInterface;
using Android.Runtime;
using Android.App;
using Android.Media;
using Android.Widget;
using Android.OS;
using ZXing.Mobile;
using Android.Views;

namespace DalsaTor
{
    public partial class frmCipherLabBarcodeUnloading : PIForm
    {
        /// <summary>
        /// Barcodes accepted in this session; recreated empty on every InitForm, so a reopened form
        /// starts with none.
        /// </summary>
        public static List<CUnloadingBarcode> m_pxlBarcodes = null;
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIToogleButton btnTogTorch;
    
        private PILabel lblScanTitle;
        public static PIButton btnLastBarcode;
        public static PILabel ordersScanText;
        /// <summary>
        /// Texts already handled, both matched ones and unmatched ones the user chose to keep; a
        /// repeat scan of any of them is rejected in UpdateGUI.
        /// </summary>
        public static List<string> m_lAlreadyScanned = null;
        public String psTitleText { get; set; }
        /// <summary>
        /// When true, one new scan ends the session with no order matching or package status; must
        /// be set before InitForm.
        /// </summary>
        public static bool pbLoginScan { get; set; }
        public static bool pbCheckOrders { get; set; }
        public static int pi4PackageCount = 0;

        public static PISpinnerAdvanced<string> cmbPackageStatus = null;

        /// <summary>
        /// Static callback that is called without a null check, so the caller must assign it before
        /// stop is pressed or a login scan arrives.
        /// </summary>
        public static Action<List<CUnloadingBarcode>> BarcodeReadingFinish;

        private Com.Cipherlab.Barcode.ReaderManager mReaderManager;
        private CipherLabDataReceiver mDataReceiver;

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
        /// <summary>
        /// Last form that ran InitForm; the static scan path reaches its controls and receiver
        /// through it.
        /// </summary>
        public static frmCipherLabBarcodeUnloading pInstance{ get; set;}

        public static bool pbAddBarcodes = false;

        public static List<CPackageUnit> pxlPackageUnits;

        public override int FormTag { get { return 1364; } }

        public override void InitForm()
        {
            pInstance = this;

            m_pxlBarcodes = new List<CUnloadingBarcode>();
            m_lAlreadyScanned = new List<string>();

            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");

            ordersScanText = GetControl<PILabel>("ordersScanText");

            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            if (!pbLoginScan)
            {
                // Flattens the package units of every order into one list that UpdateGUI searches
                // by barcode; two orders with 3 and 2 units give 5, shown as the expected count.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();

                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;

                // Shows accepted against expected; in this form the label is set only here and is
                // not refreshed after scans.
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // Lists every position status code except the one keyed "-1", labelled by
                // abbreviation and valued by key.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());

                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;

            }
            else
            {
                ordersScanText.pbVisible = false;

                cmbPackageStatus.pbVisible = false;
            }
            buttonStop = GetControl<PIButton>("buttonStop");
            // Outside login mode, every accepted barcode is appended to both application-wide
            // lists without checking for entries already there; the receiver is unregistered
            // before the callback, so no later broadcast can reach the list.
            buttonStop.Click += delegate
            {
                if (!pbLoginScan) 
                {
                    foreach (CUnloadingBarcode barc in m_pxlBarcodes)
                    {
                        Application.pScannedBarcodes.Add(barc.psBarcode);
                        Application.pUnloadingBarcodeScanned.Add(barc);
                    }
                }

                GetMForm().UnregisterReceiver(mDataReceiver);

                BarcodeReadingFinish(m_pxlBarcodes);
            };

            btnClose = GetControl<PIButton>("btnClose");
            // Close discards the session: nothing is copied or reported.
            btnClose.Click += delegate
            {
                GetMForm().UnregisterReceiver(mDataReceiver);
                Close(true);
            };
            StartInit();
        }

        /// <summary>
        /// If a manager already exists a soft trigger is sent first; the manager is then obtained
        /// for the current activity, and a receiver is built that routes decoded data to
        /// UpdateButton.
        /// </summary>
        private void StartInit()
        {
            if (mReaderManager != null)
                mReaderManager.SoftScanTrigger();
            mReaderManager = Com.Cipherlab.Barcode.ReaderManager.InitInstance(GetMForm());

            mDataReceiver = new CipherLabDataReceiver(UpdateButton, mReaderManager);
            // Listens for three scanner-service actions; stop, close or a login scan must
            // unregister this receiver.
            IntentFilter filter = new IntentFilter();
            filter.AddAction("com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA");
            filter.AddAction("com.cipherlab.barcodebaseapi.PASS_DATA_2_APP");
            filter.AddAction("com.cipherlab.barcodebaseapi.SERVICE_CONNECTED");
            GetMForm().RegisterReceiver(mDataReceiver, filter);
        }

        /// <summary>
        /// Called by the receiver with decoded text; marks it found with the current time before
        /// UpdateGUI decides whether to keep it.
        /// </summary>
        public static void UpdateButton(string sBarcode)
        {
            CUnloadingBarcode barcodeA = new CUnloadingBarcode()
            {
                psBarcode = sBarcode,
                pbFound = true,
                ptScanTime = DateTime.Now,
            };
            UpdateGUI(barcodeA);
        }

        public static string GetRes(string res)
        {
            PIResourceStrings resourceStrings = new PIResourceStrings();
            return resourceStrings.GetStringResource(res);
        }

        private static void UpdateGUI(CUnloadingBarcode barcode)
        {
            frmCipherLabBarcodeUnloading frm = pInstance;
            // Runs on the UI thread because it changes views and opens dialogs; checks go in
            // order: repeat, login mode, then order match.
            frm.RunOnUiThread(delegate
            {
                PIButton buttonLastBarcodeOut = frm.GetControl<PIButton>("btnLastBarcode");
                // A repeat scan shows a red warning and leaves every list unchanged.
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    buttonLastBarcodeOut.pText = GetRes("Barcode_AllReadyScanned");
                    buttonLastBarcodeOut.SetBackgroundColor(System.Drawing.Color.Red);
                    buttonLastBarcodeOut.SetBackgroundAlpha(190);
                    return;
                }
                buttonLastBarcodeOut.pText = barcode.psBarcode;
                buttonLastBarcodeOut.SetBackgroundColor(System.Drawing.Color.Green);
                buttonLastBarcodeOut.SetBackgroundAlpha(190);
                // In login mode the first new scan is added, the receiver is unregistered and the
                // one-item list is reported.
                if (pbLoginScan)
                {
                    m_pxlBarcodes.Add(barcode);
                    pInstance.GetMForm().UnregisterReceiver(pInstance.mDataReceiver);
                    BarcodeReadingFinish(m_pxlBarcodes);
                    return;
                }
                // An unmatched barcode needs the user's choice: No keeps it with pbFound false and
                // marks it scanned, while any other button only closes the dialog, so the same
                // code can be scanned again.
                if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                {
                    frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.YesNoCancel, PIAlertBox.EDialogIcons.Warning,
                         (AlertBoxEventArgs args) => {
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
                    // A matched barcode is kept as found and marked so that a rescan is rejected.
                    barcode.pbFound = true;
                    m_pxlBarcodes.Add(barcode);
                    m_lAlreadyScanned.Add(barcode.psBarcode);
                }
                return;
            });
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

    }
}
