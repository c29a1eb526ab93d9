/*
 * Starts an external scan service through an Android broadcast and collects the barcodes it
 * delivers, either for a login scan or for a package scan. InitForm publishes the instance, resets
 * the static lists and sends the start broadcast. Scanned text goes to the static UpdateButton,
 * which builds a CBarcode and hands it to UpdateGUI. UpdateGUI reaches the form through pInstance
 * and, on its UI thread, sorts each code as a repeat, a login code, an unknown package or an
 * expected one. The stop button passes the collected list to BarcodeReadingFinish.
 */
using System;
using GUILayer;
using DatabaseLib;
using System.Collections.Generic;
using Android.App;
using ThreadInterface;
using Android.Content;
using System.Linq;
using System.Threading;
using Android.OS;
using Fennenix.Mobil.BaseLib;


namespace DalsaTor
{
    public class frmUnitechBarcode : PIForm
    {
        //Unitech broadcasting string 
        public static string RECEIVE_DATA = "unitech.scanservice.data";
        /// <summary>
        /// Intent action names; InitBarcodeEngine sends START_SCANSERVICE.
        /// </summary>
        public static string START_SCANSERVICE = "unitech.scanservice.start";
        public static string CLOSE_SCANSERVICE = "unitech.scanservice.close";

        public static string SOFTWARE_SCANKEY = "unitech.scanservice.software_scankey";

        //Control UI reference
        PIButton buttonClick, buttonStart, buttonStop;
        PIButton btnClose;
        PIToogleButton btnTogTorch;
        PILabel lblScanTitle;
        public static PIButton btnLastBarcode;

        /// <summary>
        /// Every code already handled in this session, including unknown codes confirmed in the
        /// alert; used to flag repeats.
        /// </summary>
        public static List<string> m_lAlreadyScanned;
        /// <summary>
        /// Accepted barcodes in scan order; passed to BarcodeReadingFinish and, for package scans,
        /// copied to the application lists on stop.
        /// </summary>
        public static List<CBarcode> m_pxlBarcodes;
        public string psTitleText { get; set; }
        public Action<List<CBarcode>> BarcodeReadingFinish;
        public static PILabel ordersScanText;


        /// <summary>
        /// True switches to login mode: the first new code finishes reading at once, and the
        /// package counter and status picker are hidden.
        /// </summary>
        public static bool pbLoginScan { get; set; }

        /// <summary>
        /// Form instance that UpdateGUI posts to; set at the start of InitForm.
        /// </summary>
        public static frmUnitechBarcode pInstance { get; set; }

        public List<COrder> m_pxlOrders;
        public List<COrder> pxlOrders
        {
            get { return m_pxlOrders; }
            set { m_pxlOrders = value; }
        }
        public static List<CPackageUnit> pxlPackageUnits;
        /// <summary>
        /// Expected package count shown in the counter text; 0 when there are no package units.
        /// </summary>
        public static int pi4PackageCount = 0;
        public static PISpinnerAdvanced<string> cmbPackageStatus;
        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
        public override int FormTag
        {
            get { return 119; }
        }

        public override void InitForm()

        {
            // pInstance is set first and both static lists are recreated, so each opening starts
            // an empty session and UpdateGUI posts to this form.
            pInstance = this;
            m_pxlBarcodes = new List<CBarcode>();
            m_lAlreadyScanned = new List<string>();
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            lblScanTitle = GetControl<PILabel>("lblScanTitle");
            ordersScanText = GetControl<PILabel>("ordersScanText");
            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            InitBarcodeEngine();

            lblScanTitle.pText = psTitleText;
            if (!pbLoginScan)
            {
                // Package mode needs pxlOrders set beforehand; the package units of all orders are
                // flattened into one list that scans are checked against.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
                // For 3 scanned of 10 packages the text reads "3 <ScanPackageText1> 10
                // <ScanPackageText2> <ScanPackageText3>".
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // Offers every position status except key "-1", shown by its abbreviation, and
                // preselects pi4PackageUnitStatusOk.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1").Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());

                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
            }
            else
            {
                ordersScanText.pbVisible = false;
                cmbPackageStatus.pbVisible = false;
            }
            buttonStop = GetControl<PIButton>("buttonStop");
            // BarcodeReadingFinish must be assigned before the user taps stop.
            buttonStop.Click += (sender, e) =>
            {
                // Only package scans are copied into the application-wide lists.
                if (!pbLoginScan)
                {
                    foreach (CBarcode barcode in m_pxlBarcodes)
                    {
                        Application.pScannedBarcodes.Add(barcode.psBarcode);
                        Application.pNormalBarcodeScanned.Add(barcode);
                    }
                }
                BarcodeReadingFinish(m_pxlBarcodes);
            };


            btnClose = GetControl<PIButton>("btnClose"); ;
            // Closes without calling BarcodeReadingFinish, so the caller gets no result on cancel.
            btnClose.Click += (sender, e) =>
            {
               
                Close(true);
            };
        }

        /// <summary>
        /// Sends the start request as a broadcast from the host activity; the bundle carries a
        /// "close" flag set to true.
        /// </summary>
        void InitBarcodeEngine()
        {
            Bundle bundle = new Bundle();
            bundle.PutBoolean("close", true);
            Intent intent = new Intent().SetAction(START_SCANSERVICE).PutExtras(bundle);
            GetMForm().SendBroadcast(intent);
        }

        /// <summary>
        /// Null or empty input is ignored. Trailing carriage returns and line feeds are removed, so
        /// "ABC\r\n" becomes "ABC", and the status selected in the picker at that moment is stamped
        /// onto the code.
        /// </summary>
        public static void UpdateButton(string sBarcode)
        {
            if (!string.IsNullOrEmpty(sBarcode))
            {
                CBarcode barcode = new CBarcode();
                barcode.psBarcode = sBarcode.TrimEnd('\r', '\n');
                barcode.pbFound = true;
                barcode.ptScanTime = DateTime.Now;
                barcode.psStatusCode = cmbPackageStatus.pSelectedValue;
                UpdateGUI(barcode);
            }
        }

        /// <summary>
        /// All checks and list updates run on the UI thread of pInstance, the same thread as the
        /// button handlers.
        /// </summary>
        static void UpdateGUI(CBarcode barcode)
        {
            frmUnitechBarcode frm = pInstance;
            frm.RunOnUiThread((Action)delegate ()
            {

            PIButton btnLastBarcode = frm.GetControl<PIButton>("btnLastBarcode");

                // A repeat only turns the button into a red notice; nothing is added.
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    btnLastBarcode.pText = GetRes("Barcode_AllReadyScanned");
                    btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Red);
                    btnLastBarcode.SetBackgroundAlpha(190);

                }
                else
                {
                    btnLastBarcode.pText = barcode.psBarcode;
                    btnLastBarcode.SetBackgroundColor(System.Drawing.Color.Green);
                    btnLastBarcode.SetBackgroundAlpha(190);

                    // In login mode the code is added and the caller is notified at once; the code
                    // is not put into m_lAlreadyScanned here.
                    if (pbLoginScan)
                    {
                        m_pxlBarcodes.Add(barcode);
                        frm.BarcodeReadingFinish(m_pxlBarcodes);
                    }
                    else
                    {
                        // A code that matches no expected package unit is not collected; after OK
                        // in the alert it counts as already scanned, so scanning it again shows
                        // the red notice.
                        if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                        {
                            frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"),
                                PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, args =>
                                {
                                    if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                                    {
                                        m_lAlreadyScanned.Add(barcode.psBarcode);
                                        PIAlertBox.Close();
                                    }
                                });

                            return;
                        }
                        // An expected code is stored, marked as seen, and the counter text is
                        // refreshed with the new count.
                        m_pxlBarcodes.Add(barcode);
                        m_lAlreadyScanned.Add(barcode.psBarcode);

                        ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                        barcode.pbFound = true;
                    }
                }
            });
        }

        public static string GetRes(string res)
        {


            return new PIResourceStrings().GetStringResource(res);
        }

    }
}
