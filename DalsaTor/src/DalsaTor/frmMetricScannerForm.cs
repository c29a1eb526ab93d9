/*
 * A screen that scans package barcodes and counts them against the package units of the current
 * orders. InitForm builds the expected package list, fills the status spinner and creates the
 * ScanManager. StartScan must run after that: it opens the last available scanner through
 * ConnectToScanner, whose MetricScannerCallback sends each decoded barcode to UpdateButton and
 * UpdateGUI. Results live in static lists reached through a static pInstance, so they outlast a
 * single form instance. The stop button copies new barcodes into Application's global lists before
 * raising BarcodeReadingFinish, while login-scan mode skips package matching and reports each
 * barcode at once.
 */
using System;
using Android.Widget;
using GUILayer;
using System.Threading;
using System.Drawing;
using Fennenix.Mobil.BaseLib;
using System.Collections.Generic;
using System.Linq;
using DatabaseLib;
using ThreadInterface;
using Com.Calmeza.Calbelor.Scanning.Api;

namespace DalsaTor
{

    public class frmMetricBarcode : PIForm
    {
        /// <summary>
        /// Raised with the accumulated barcode list by the stop button on a worker thread, and in
        /// login-scan mode after each accepted barcode on the UI thread. It is invoked directly, so
        /// it must be assigned before scanning starts.
        /// </summary>
        public System.Action<List<CBarcode>> BarcodeReadingFinish;
        /// <summary>
        /// Barcodes accepted as matching an expected package, or every barcode in login-scan mode.
        /// </summary>
        public static List<CBarcode> m_pxlBarcodes { get; set; }
        /// <summary>
        /// Every barcode already handled, including unknown ones the user acknowledged, so a repeat
        /// read is rejected.
        /// </summary>
        public static List<string> m_lAlreadyScanned { get; set; }
        private ScanManager.EasyScanner easyScanner;
        protected bool connected = false;
        protected ScanManager scanManager;
        protected ScanManager.Scanner scanner;
        public string psTitleText { get; set; }
        public static bool pbLoginScan { get; set; }
        private PIButton buttonClick;
        private PIButton buttonStart;
        private PIButton buttonStop;
        private PIButton btnClose;
        private PIToogleButton btnTogTorch;
        private PILabel lblScanTitle;
        public static PIButton btnLastBarcode;
        public static PILabel ordersScanText;
        public static PISpinnerAdvanced<string> cmbPackageStatus;
        public static int pi4PackageCount;
        /// <summary>
        /// Set in InitForm; StartScan and UpdateGUI reach the form only through it, so scans go to
        /// the most recently initialised form.
        /// </summary>
        public static frmMetricBarcode pInstance { get; set; }
        public List<COrder> m_pxlOrders;
        /// <summary>
        /// Package units expected in this scan, built in InitForm; UpdateGUI accepts only barcodes
        /// found here.
        /// </summary>
        public static List<CPackageUnit> pxlPackageUnits;
        public List<COrder> pxlOrders { get => m_pxlOrders; set => m_pxlOrders = value; }
        protected IScannerInfo getScannerInfo()
        {
            if (scanner == null)
                return null;

            return scanner.ScannerInfo;
        }

        protected Dictionary<int, IScannerInfo> posToScannerInfo = new Dictionary<int, IScannerInfo>();

        override public int FormTag
        {
            get
            {
                return 204;
            }
        }
        //-------------------- form events -----------------------------------
        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
        //------------------------------ events  ----------------------------
        public override void InitForm()
        {
            pInstance = this;
            // Earlier scan lists are kept while Application.pNormalBarcodeScanned holds entries,
            // and replaced with empty ones when it has none.
            if (m_pxlBarcodes == null || Application.pNormalBarcodeScanned.Count == 0)
                m_pxlBarcodes = new List<CBarcode>();
            if (m_lAlreadyScanned == null || Application.pNormalBarcodeScanned.Count == 0)
                m_lAlreadyScanned = new List<string>();
            btnLastBarcode = GetControl<PIButton>("btnLastBarcode");
            lblScanTitle = GetControl<PILabel>("lblScanTitle");
            ordersScanText = GetControl<PILabel>("ordersScanText");
            cmbPackageStatus = GetControl<PISpinnerAdvanced<string>>("cmbPackageStatus");
            CMTGeneralSettings generalSettings = CDriver.GetCurrentDriver().pGeneralSettings;
            // With manual tours allowed, units whose latest loading status is missing are dropped.
            // In the special view the list is first narrowed to units whose barcode has an OK
            // loading status in the database.
            if (generalSettings.pbAllowManuallTour)
            {
                List<CPackageUnit> UnScannedA = new List<CPackageUnit>();
                List<CPackageUnit> UnScanned = new List<CPackageUnit>();
                if (generalSettings.pdxlMultiSetting.ContainsKey("MelleraSpecialView") && generalSettings.pdxlMultiSetting.TryGetValue("MelleraSpecialView") == "1")
                {
                    List<CLoadingStatus> pxlLoadingStatus = null;
                    List<string> scanBarc = new List<string>();
                    // The database is read under its lock, and only the barcodes of the OK
                    // statuses are collected through each status' pPU.
                    using (CSQL.LockDb())
                    {
                        var loadingStatus = CSQL.pDBLocked.Table<CLoadingStatus>();
                        pxlLoadingStatus = loadingStatus.Where(l => l.ps4StatusCode == CStatusCode.pi4PackageUnitStatusOk).ToList();
                        if (pxlLoadingStatus != null)
                        {
                            foreach (var stat in pxlLoadingStatus)
                            {
                                scanBarc.Add(stat.pPU.psBarcode);
                            }
                        }
                        else
                            pxlLoadingStatus = new List<CLoadingStatus>();
                    }
                    // Example: if the orders hold units A, B and C and only A and C have OK
                    // loading statuses, UnScannedA holds A and C.
                    UnScannedA = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList().Where(p => scanBarc.Contains(p.psBarcode)).ToList();
                }
                else
                    UnScannedA = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
                foreach (var p in UnScannedA)
                {
                    // Units without a loading status are always kept; for the others only the last
                    // status entry decides.
                    if (p.pbLoadingStatusExists == true)
                    {
                        if (p.pxlLoadingStatus.LastOrDefault().ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing)
                        {
                            UnScanned.Add(p);
                        }
                    }
                    else
                    {
                        UnScanned.Add(p);
                    }
                }
                pxlPackageUnits = UnScanned;
            }
            else
            {
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
            }
            lblScanTitle.pText = psTitleText;
            if (pbLoginScan == false)
            {
                pi4PackageCount = (pxlPackageUnits != null ? pxlPackageUnits.Count : 0);
                // Reads as scanned count, text, expected count, text. UpdateGUI rebuilds the same
                // format after each accepted barcode.
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                // Status codes keyed "-1" are left out. The spinner shows abbreviations but yields
                // the code, which UpdateButton stamps on each barcode; OK is preselected.
                cmbPackageStatus.Fill(CStatusCode.pdicPositionStatusCodes.Where(c => c.Key != "-1")
                .Select(SC => new PISpinnerAdvancedItem<string>(SC.Value.psAbbreviation, SC.Key)).ToList());
                cmbPackageStatus.pSelectedValue = CStatusCode.pi4PackageUnitStatusOk;
            }
            else
            {
                // Login scans neither count packages nor pick a status.
                ordersScanText.pbVisible = false;
                cmbPackageStatus.pbVisible = false;
            }
            buttonStop = GetControl<PIButton>("buttonStop");
            buttonStop.Click += tq;
            btnClose = GetControl<PIButton>("btnClose");
            btnClose.Click += ts;
            // No scanner is opened here; StartScan picks one later from AvailableScanners.
            scanManager = new ScanManager(GetMForm());
            scanManager.SetCallback(new MetricScannerApiCallback());
        }

        public static void StartScan()
        {
            try
            {
            // The last listed scanner is used. Exceptions are only logged, so a failed start
            // leaves the form without an open scanner.
            var si = pInstance.scanManager.AvailableScanners.LastOrDefault();
            pInstance.ConnectToScanner(si);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception: " + ex);
            }
        }
        private void tq(object sender, EventArgs e)
        {
            // Runs on a new thread under the waiting box. In normal mode, each barcode not already
            // in Application.pNormalBarcodeScanned is added there and its text to
            // pScannedBarcodes, so pressing stop again adds nothing twice.
            PIWaitingBox.Show(this, new Thread(() =>
            {
                if (pbLoginScan == false)
                {
                    foreach (var barc in m_pxlBarcodes)
                    {
                        // Both branches add the barcode; this one only skips the lookup when the
                        // global list is empty.
                        if (Application.pNormalBarcodeScanned == null || Application.pNormalBarcodeScanned.Count == 0)
                        {
                            Application.pNormalBarcodeScanned.Add(barc);
                            Application.pScannedBarcodes.Add(barc.psBarcode);
                        }

                        else if(!Application.pNormalBarcodeScanned.Any(b => b.psBarcode == barc.psBarcode))
                        {
                            Application.pNormalBarcodeScanned.Add(barc);
                            Application.pScannedBarcodes.Add(barc.psBarcode);
                        }
                    }
                }

                BarcodeReadingFinish(m_pxlBarcodes);
            }));
        }
        private void ts(object sender, EventArgs e)
        {
            // The form closes only after the user confirms the warning; cancel just dismisses the
            // alert.
            StandardAlertBox(GetRes("LoadingScanChangeTitle"), GetRes("LoadingScanChangeText"), PIAlertBox.EAlertBoxButtons.eYesCancel, PIAlertBox.EDialogIcons.eWarning, (AlertBoxEventArgs args) =>
            {
                if (args.peButton == PIAlertBox.EAlertBoxButtons.eYes)
                {
                    Close(true);
                    PIAlertBox.Close();
                }
                else
                {
                    PIAlertBox.Close();
                }
            });
        }
        public void ConnectToScanner(IScannerInfo si)
        {
            try
            {
                // The new scanner is opened and given its callback before the previous EasyScanner
                // is closed and replaced.
                var scanner = scanManager.OpenScanner(si);
                scanner.SetCallback(new MetricScannerCallback(this, UpdateButton));

                System.Console.WriteLine("Connected to scanner " + si);
                if (easyScanner != null)
                {
                    easyScanner.Close();
                }
                this.scanner = scanner;
                easyScanner = new ScanManager.EasyScanner(scanner);

                // Enable i2of5 with checksum verification
                foreach (var symb in easyScanner.SupportedSymbologies)
                {
                    if (symb.Name.Equals("SYMBOLOGY_INT_2OF5"))
                    {
                        easyScanner.SetSymbologyEnabled(symb, true);
                        foreach (var setting in easyScanner.GetSymbologySettings(symb))
                        {
                            if (setting.Name.Equals("VERIFY_CHECK_DIGIT"))
                            {
                                easyScanner.SetSymbologySettingValue(symb, setting, true);
                            }
                        }
                    }
                }

                // Set beep config
                try
                {
                    easyScanner.SuccessBeepEnabled = true;
                }
                catch (ScanException)
                {
                    /* ignore */
                }
                try
                {
                    easyScanner.FailureBeepEnabled = true;
                }
                catch (ScanException)
                {
                    /* ignore */
                }
                easyScanner.StartScan();
            }
            catch (ScanException)
            {
                // If opening or configuring fails, this.scanner is only replaced when OpenScanner
                // and SetCallback have already succeeded.
                System.Console.WriteLine("Could not connect to scanner " + si);
            }
        }
        public static void UpdateButton(string sBarcode)
        {
            // Each read becomes a CBarcode marked found, stamped with the current time and the
            // status chosen in the spinner.
            UpdateGUI(new CBarcode() { psBarcode = sBarcode, pbFound = true, ptScanTime = DateTime.Now, psStatusCode = cmbPackageStatus.pSelectedValue });
        }
        public static string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }
        /// <summary>
        /// Checks run in order: repeats are shown in red and dropped. In login mode the barcode is
        /// accepted at once. An unknown barcode prompts the user and, once acknowledged, is blocked
        /// as a repeat but not counted. A known barcode is counted; for example, the third known
        /// barcode of ten expected shows 3 and 10.
        /// </summary>
        static void UpdateGUI(CBarcode barcode)
        {
            frmMetricBarcode frm = pInstance;
            frm.RunOnUiThread(() =>
            {
                // The button is looked up by name on the current instance rather than through the
                // static btnLastBarcode.
                var btn = frm.GetControl<PIButton>("btnLastBarcode");
                if (m_lAlreadyScanned.Contains(barcode.psBarcode))
                {
                    btn.pText = GetRes("Barcode_AllReadyScanned");
                    btn.SetBackgroundColor(Color.Red);
                    btn.SetBackgroundAlpha(190);
                    return;
                }
                btn.pText = barcode.psBarcode;
                btn.SetBackgroundColor(Color.Green);
                btn.SetBackgroundAlpha(190);
                if (pbLoginScan == true)
                {
                    m_pxlBarcodes.Add(barcode);
                    pInstance.BarcodeReadingFinish(m_pxlBarcodes);
                    return;
                }
                if (!pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
                {
                    frm.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"), PIAlertBox.EAlertBoxButtons.eOK, PIAlertBox.EDialogIcons.eInformation, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.eOK)
                        {
                            m_lAlreadyScanned.Add(barcode.psBarcode);
                            PIAlertBox.Close();
                        }
                    });
                    return;
                }
                m_pxlBarcodes.Add(barcode);
                m_lAlreadyScanned.Add(barcode.psBarcode);
                ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
                barcode.pbFound = true;
            });
        }
             
    }

    /// <summary>
    /// Only logs connection changes and scanner availability; StartScan reads AvailableScanners
    /// itself.
    /// </summary>
    public class MetricScannerApiCallback : ScanManager.ApiCallback
    {
        public override void OnConnected(bool isConnected)
        {
            if (isConnected)
            {
                System.Console.WriteLine("Connected to scanner service");
            }
            else
            {
                System.Console.WriteLine("Lost connection to scanner service");
            }
        }

        public override void OnScannersAvailable(System.Collections.Generic.IList<IScannerInfo> p0)
        {
            System.Console.WriteLine("scanners");
        }
    }
}
