/*
 * Runs a barcode-scanning screen for loading packages. InitForm fills the controls and creates a
 * scan manager, StartScan opens the last available scanner and starts it, and each decoded barcode
 * comes back through MetricScannerLoadingCallback to UpdateGUI. Results live in static lists and
 * the static pInstance, so all instances share them, and they survive a reopened form while the
 * app-wide scanned list has entries. In login mode the first new barcode ends scanning at once.
 * Otherwise barcodes are matched against the package units of the given orders, and the stop
 * button hands the matched list to BarcodeReadingFinish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Java.Lang;
using Android.OS;
using Com.Calmeza.Calbelor.Scanning.Api;
using GUILayer;
using ThreadInterface;
using DatabaseLib;
using System.Drawing;

namespace DalsaTor
{
    public class frmMetricBarcodeLoading : PIForm
    {
        /// <summary>
        /// Wraps the current scanner. ConnectToScanner closes the previous wrapper and replaces it.
        /// </summary>
        private ScanManager.EasyScanner easyScanner;
        protected bool connected;
        protected ScanManager scanManager;
        protected ScanManager.Scanner scanner;
        protected Dictionary<int, IScannerInfo> posToScannerInfo = new Dictionary<int, IScannerInfo>();

        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIToogleButton btnTogTorch;
        private PILabel lblScanTitle;
        /// <summary>
        /// This field is static, but UpdateGUI looks the button up again by name on the form it
        /// updates.
        /// </summary>
        public static PIButton btnLastBarcode;
        /// <summary>
        /// Receives the collected barcodes from the stop button, and in login mode right after the
        /// first new barcode. It must be assigned before either can happen.
        /// </summary>
        public System.Action<List<CLoadingBarcode>> BarcodeReadingFinish;
        /// <summary>
        /// Holds barcodes that matched a package unit, or in login mode the accepted barcode. This
        /// is the list handed to BarcodeReadingFinish.
        /// </summary>
        public static List<CLoadingBarcode> m_pxlBarcodes { get; set; }
        /// <summary>
        /// Holds the text of barcodes accepted outside login mode, including unmatched ones
        /// confirmed in the warning. A repeat of any of them is shown in red and otherwise ignored.
        /// </summary>
        public static List<string> m_lAlreadyScanned { get; set; }
        public string psTitleText { get; set; }
        public static PILabel ordersScanText;
        public static PISpinnerAdvanced<string> cmbPackageStatus;
        /// <summary>
        /// Selects login mode: the package counter and status list are hidden, and the first new
        /// barcode finishes scanning.
        /// </summary>
        public static bool pbLoginScan { get; set; }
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
        /// Package units of all orders, flattened in InitForm and used to decide whether a barcode
        /// belongs to the load.
        /// </summary>
        public static List<CPackageUnit> pxlPackageUnits;
        /// <summary>
        /// Last form that ran InitForm. StartScan and UpdateGUI work through it, so InitForm must
        /// run first.
        /// </summary>
        public static frmMetricBarcodeLoading pInstance { get; set; }
        public override Int32 FormTag
        {
            get
            {
                return (Int32)EFormTag.MetricBarcodeLoading;
            }
        }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override void InitForm()
        {
            pInstance = this;
            // Lists from an earlier opening are kept only while the app-wide scanned list has
            // entries. For example, with 3 stored scans a reopened form keeps the previous lists;
            // with 0 it starts empty.
            if (m_pxlBarcodes == null || Application.pBarcodeScanned.Count == 0)
            {
                m_pxlBarcodes = new List<CLoadingBarcode>();
            }
            if (m_lAlreadyScanned == null || Application.pBarcodeScanned.Count == 0)
            {
                m_lAlreadyScanned = new List<string>();
            }
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            lblScanTitle = GetControl<PILabel>("lblScanTitle");
            ordersScanText = GetControl<PILabel>("ordersScanText");
            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");

            // psTitleText must be set before InitForm runs.
            lblScanTitle.pText = psTitleText;

            if (!pbLoginScan)
            {
                // pxlOrders must be set before InitForm outside login mode. The units of all
                // orders are merged into one list.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
                pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;
                // The counter starts from the app-wide scanned count, so earlier scans show up on
                // a reopened form. Later updates use m_pxlBarcodes.Count instead.
                ordersScanText.pText = Application.pBarcodeScanned.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");

                // Offers every status code except the one keyed "-1", with its abbreviation as
                // text and its key as value, then preselects pi4PackageUnitStatusOk.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1")
                                                                          .Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key))
                                                                          .ToList());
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
                // Ends scanning by handing over the matched barcodes. Unmatched barcodes confirmed
                // in the warning are not in this list.
                BarcodeReadingFinish(m_pxlBarcodes);
            };

            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += delegate
            {
                // Asks for confirmation. Yes closes the form and then the alert; No only closes
                // the alert.
                StandardAlertBox(GetRes("LoadingScanChangeTitle"),
                                 GetRes("LoadingScanChangeText"),
                                 PIAlertBox.EAlertBoxButtons.YesNo,
                                 PIAlertBox.EDialogIcons.Question,
                                 delegate (AlertBoxEventArgs args)
                                 {
                                     if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                     {
                                         Close(true);
                                         PIAlertBox.Close();
                                     }
                                     else
                                     {
                                         PIAlertBox.Close();
                                     }
                                 });
            };

            // Only the manager is created here; no scanner is opened until StartScan is called.
            scanManager = new ScanManager(GetMForm());
            scanManager.SetCallback(new MetricScannerLoadingApiCallback());
        }

        public static void StartScan()
        {
            try
            {
                // Picks the last scanner the manager reports. Any exception while opening it is
                // written to the console, and scanning stays off.
                IScannerInfo si = pInstance.scanManager.AvailableScanners.LastOrDefault();
                pInstance.ConnectToScanner(si);
            }
            catch (System.Exception armm)
            {
                System.Console.WriteLine("Exception: " + armm);
            }
        }
        public void ConnectToScanner(IScannerInfo si)
        {
            try
            {
                // A ScanException while opening skips the rest and leaves the earlier scanner
                // fields untouched. One thrown after the fields are replaced leaves the new
                // scanner set but not started.
                ScanManager.Scanner scanner = scanManager.OpenScanner(si);
                // Decoded barcodes from this scanner reach UpdateButton through the callback.
                scanner.SetCallback(new MetricScannerLoadingCallback(this,
                    (string sBarcode) => UpdateButton(sBarcode)));

                System.Console.WriteLine("Connected to scanner " + si);
                // The previous wrapper is closed only after the new scanner has opened, so a
                // failed open keeps the old one.
                if (easyScanner != null)
                {
                    easyScanner.Close();
                }

                this.scanner = scanner;
                this.easyScanner = new ScanManager.EasyScanner(scanner);

                // Enables the symbology named SYMBOLOGY_INT_2OF5 and turns on its
                // VERIFY_CHECK_DIGIT setting; other symbologies keep their defaults.
                foreach (ISymbology symbology in easyScanner.SupportedSymbologies)
                {
                    if (symbology.Name.Equals("SYMBOLOGY_INT_2OF5"))
                    {
                        easyScanner.SetSymbologyEnabled(symbology, true);
                        foreach (ISetting setting in easyScanner.GetSymbologySettings(symbology))
                        {
                            if (setting.Name.Equals("VERIFY_CHECK_DIGIT"))
                            {
                                easyScanner.SetSymbologySettingValue(symbology, setting, (Java.Lang.Object)true);
                            }
                        }
                    }
                }

                // Each beep is set in its own try, so a scanner lacking one still gets the other
                // and still starts scanning.
                try
                {
                    easyScanner.SuccessBeepEnabled = true;
                }
                catch (ScanException)
                {
                    // not supported
                }
                try
                {
                    easyScanner.FailureBeepEnabled = true;
                }
                catch (ScanException)
                {
                    // not supported
                }

                easyScanner.StartScan();

            }
            catch (ScanException)
            {
                System.Console.WriteLine("Could not connect to scanner " + si);
            }
        }

        public static void UpdateButton(string sBarcode)
        {
            // Every read is wrapped as a found barcode, stamped with the current local time,
            // before the checks in UpdateGUI.
            UpdateGUI(new CLoadingBarcode
            {
                psBarcode = sBarcode,
                pbFound = true,
                ptScanTime = DateTime.Now,
            });
        }

        public static string GetRes(string res)
        {
            // Creates a new PIResourceStrings on each call, so the static methods can use it
            // without a form.
            return new PIResourceStrings().GetStringResource(res);
        }

        private static void UpdateGUI(CLoadingBarcode barcode)
        {
            frmMetricBarcodeLoading frm = pInstance;
            // Runs on the UI thread of pInstance, the last initialised form.
            frm.RunOnUiThread(delegate ()
            {
                var btnLastBarcode = frm.GetControl<PIButton>("btnLastBarcode");

                // Repeats are only flagged: nothing is added and BarcodeReadingFinish is not
                // called.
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

                    // In login mode the first new barcode finishes scanning immediately. It is not
                    // added to m_lAlreadyScanned, so a later read of the same code counts as new
                    // again.
                    if (pbLoginScan)
                    {
                        m_pxlBarcodes.Add(barcode);
                        frm.BarcodeReadingFinish(m_pxlBarcodes);
                    }
                    else
                    {
                        // A barcode that is not among the package units needs confirmation. After
                        // OK it is remembered as scanned and stored app-wide, but it is neither
                        // counted nor added to m_pxlBarcodes.
                        if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                        {
                            frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"),
                                                 GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"),
                                                 PIAlertBox.EAlertBoxButtons.Ok,
                                                 PIAlertBox.EDialogIcons.Warning,
                                                 delegate (AlertBoxEventArgs args)
                                                 {
                                                     if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
                                                     {
                                                         m_lAlreadyScanned.Add(barcode.psBarcode);
                                                         // A barcode is stored app-wide only if no stored
                                                         // barcode has the same text, so the app-wide list
                                                         // holds each text once.
                                                         if (Application.pBarcodeScanned == null || Application.pBarcodeScanned.Count() == 0)
                                                         {
                                                             Application.pBarcodeScanned.Add(barcode);
                                                         }
                                                         else if (!Application.pBarcodeScanned.Any(b => b.psBarcode == barcode.psBarcode))
                                                         {
                                                             Application.pBarcodeScanned.Add(barcode);
                                                         }
                                                         PIAlertBox.Close();
                                                     }
                                                 });
                        }
                        else
                        {
                            // A matched barcode is counted. For example, with 5 package units the
                            // third match makes the text start "3 ", then the first resource text,
                            // then 5.
                            m_pxlBarcodes.Add(barcode);
                            m_lAlreadyScanned.Add(barcode.psBarcode);
                            ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");


                            // The same app-wide storing rule applies as for confirmed unknown
                            // barcodes.
                            if (Application.pBarcodeScanned == null || Application.pBarcodeScanned.Count() == 0)
                            {
                                Application.pBarcodeScanned.Add(barcode);
                            }
                            else if (!Application.pBarcodeScanned.Any(b => b.psBarcode == barcode.psBarcode))
                            {
                                Application.pBarcodeScanned.Add(barcode);
                            }

                            barcode.pbFound = true;
                        }
                    }
                }
            });
        }
    }
}
