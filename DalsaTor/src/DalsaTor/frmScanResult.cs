/*
 * Shows the barcodes from a scan grouped under the orders they belong to, lets the user change
 * each barcode's status and tick which ones count, and writes CStatus records to the local
 * database. ShowScannedBarcodesForm creates and shows the form and assigns psBarcodeList, whose
 * setter splits the ':'-separated codes, resolves the matching orders through package units and
 * writes those units' scan state. fillOrderList, run from InitForm and from UpdateScanView, adds
 * one CScanOrderItem row per matching order; COrderAdapter fills each row with a nested barcode
 * list drawn by CBarcodeAdapter and records that list in the static barcodeViews. Later scans from
 * the device's scanner form append to or replace psBarcodeList. OK runs SaveScanResults on a
 * worker thread, which reads the ticked items back from barcodeViews, stores their statuses and
 * then opens the order detail form or closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using static GUILayer.PICheckBox;
using static Fennenix.Mobil.BaseLib.Logging;

namespace DalsaTor
{
    /// <summary>
    /// Instances share the scanner form references and barcodeViews through static fields, so the
    /// instance that last ran InitForm owns barcodeViews, and a scanner form created by any
    /// instance stays reachable through the static Get...Instance helpers.
    /// </summary>
    public class frmScanResult : FormWithHeader
    {
        GUILayer.PIButton btnOk;
        GUILayer.PIButton btnCancel;
        GUILayer.PIButton btnSaveStep;

        /// <summary>
        /// Time of the last accepted tap on the save-step button, from SystemClock.ElapsedRealtime
        /// in milliseconds; taps within 1000 ms of it are ignored.
        /// </summary>
        private long mLastClickOrderTime = 0;
        PIListView lstOrders;
        /// <summary>
        /// The order the scan belongs to: either the context passed to ShowScannedBarcodesForm or
        /// the single order the psBarcodeList setter resolved. While it is null the setter searches
        /// for orders; once it is set, a scanned code that matches none of its units is reported as
        /// overcount.
        /// </summary>
        COrder m_order;
        /// <summary>
        /// Raw ':'-separated barcode string behind psBarcodeList. fillOrderList and every
        /// CScanOrderItem parse it again, so it has to keep that format.
        /// </summary>
        private String m_sBarcodeList;
        /// <summary>
        /// Result items rebuilt by the psBarcodeList setter: one per distinct scanned code, plus
        /// one per unscanned package unit of the resolved order or selected orders.
        /// </summary>
        List<CScanResultItem> m_lItems;
        PILabel lblInfo;
        PIButton imgScanIcon;
        /// <summary>
        /// True when a context order was passed in; SaveScanResults then closes this form instead
        /// of opening frmOrderDetail.
        /// </summary>
        bool m_bContextSet = false;
        /// <summary>
        /// orders holds the candidates the setter found when several orders match.
        /// checkedSelectedOrders holds the subset whose customer matches the order of the first
        /// scanned code. SaveScanResults later overwrites checkedSelectedOrders with the orders it
        /// saves to, and GetMultiOrdersString summarises it.
        /// </summary>
        List<COrder> orders, checkedSelectedOrders;
        /// <summary>
        /// Set as SaveScanResults starts its work, so repeated OK taps do not store the same
        /// statuses a second time.
        /// </summary>
        public bool isLaunched = false;
        /// <summary>
        /// Orders found by fillOrderList for the current barcode string. They define the order rows
        /// and the orders that SaveScanResults considers.
        /// </summary>
        List<COrder> m_orders;
        /// <summary>
        /// Debounce timestamp shared by btnOk_Click and the scanner finish callbacks. A
        /// BarcodeReadingFinish call within 2000 ms of an OK tap or of an earlier finish is
        /// dropped.
        /// </summary>
        private long mLastClickTime;
        /// <summary>
        /// Scanner results with their status codes. The setter, FillScanList and SaveScanResults
        /// look a barcode up here and take its psStatusCode in place of the default Ok code.
        /// </summary>
        public List<CBarcode> pbarcodeList;

        public override int aFormTag
        {
            get { return 143; }
        }

        /// <summary>
        /// Nested barcode list of each order row, indexed by row position. COrderAdapter.FillRow
        /// fills it and SaveScanResults reads the ticked items from it. Because it is static, every
        /// instance of this form shares it.
        /// </summary>
        public static List<PIListView> barcodeViews;
        /// <summary>
        /// Scanner forms are kept in static fields so that the finish callbacks, which run after
        /// the scan, can close the form that delivered the barcodes.
        /// </summary>
        public static frmBarcode bar;
        public static frmCipherLabBarcode clBar = null;
        public static frmSymbolBarcode symbolBar = null;
        public static frmUnitechBarcode unitechBar = null;
        public static frmDolphinBarcode dolphinBar = null;
        public static frmMetricBarcode metricBar = null;
        public static frmPanasonicBarcode clPanasonicBar = null;
        public static frmBarcodeFocus barFocus = null;
        PILabel lblScanFinished;

        /// <summary>
        /// Creates the form and feeds it the scan, and the order of the assignments matters.
        /// m_order is set first because the psBarcodeList setter searches for orders only while
        /// m_order is null. pbarcodeList is set before psBarcodeList because the setter reads
        /// scanner status codes from it.
        /// </summary>
        public static frmScanResult ShowScannedBarcodesForm(PIForm parent, string sBarcodes, List<CBarcode> barcodeList, COrder Context = null)
        {
            frmScanResult frmResult = parent.CreateForm(typeof(frmScanResult)) as frmScanResult;
            frmResult.m_order = Context;
            frmResult.Show(false);
            frmResult.pbarcodeList = barcodeList;
            frmResult.psBarcodeList = sBarcodes;
            frmResult.m_bContextSet = Context != null;
            return frmResult;
        }

        /// <summary>
        /// Creates the scanner form that fits Application.peManufacturer and stores it in the
        /// matching static field. Each branch fills a different field, and bar is assigned only in
        /// the final branch.
        /// </summary>
        private void createFrmBarcode()
        {
            if (Application.peManufacturer== Application.EManufacturer.CipherLab)
            {
                clBar = (frmCipherLabBarcode)CreateForm(typeof(frmCipherLabBarcode));
            }
            else if (Application.peManufacturer == Application.EManufacturer.PANASONIC)
            {
                clPanasonicBar = (frmPanasonicBarcode)CreateForm(typeof(frmPanasonicBarcode));
            }
            else if (CAppInfo.IsXcover3())
            {
                barFocus = (frmBarcodeFocus)CreateForm(typeof(frmBarcodeFocus));
            }
            else
            {
                bar = (frmBarcode)CreateForm(typeof(frmBarcode));
            }
        }

        /// <summary>
        /// Each createFrm... helper replaces one static scanner field with a new form created
        /// through this form. The Get...Instance wrappers below call them and return that field.
        /// </summary>
        private void createFrmSymbolBarcode()
        {
            symbolBar = (frmSymbolBarcode)CreateForm(typeof(frmSymbolBarcode));
        }

        private void createFrmDolphinBarcode()
        {
            dolphinBar = (frmDolphinBarcode)CreateForm(typeof(frmDolphinBarcode));
        }

        private void createFrmMetricBarcode()
        {
            metricBar = (frmMetricBarcode)CreateForm(typeof(frmMetricBarcode));
        }

        private void createFrmUnitechBarcode()
        {
            unitechBar = (frmUnitechBarcode)CreateForm(typeof(frmUnitechBarcode));
        }

        /// <summary>
        /// Entry point for code that holds only a frmScanResult, such as COrderAdapter. It creates
        /// the forms through res and returns the static bar field.
        /// </summary>
        public static frmBarcode GetBarcodeInstance(frmScanResult res)
        {
            res.createFrmBarcode();
            return bar;
        }

        public static frmSymbolBarcode GetSymbolBarcodeInstance(frmScanResult res)
        {
            res.createFrmSymbolBarcode();
            return symbolBar;
        }

        public static frmDolphinBarcode GetDolphinBarcodeInstance(frmScanResult res)
        {
            res.createFrmDolphinBarcode();
            return dolphinBar;
        }

        public static frmMetricBarcode GetMetricBarcodeInstance(frmScanResult res)
        {
            res.createFrmMetricBarcode();
            return metricBar;
        }

        public static frmUnitechBarcode GetUnitechBarcodeInstance(frmScanResult res)
        {
            res.createFrmUnitechBarcode();
            return unitechBar;
        }

        /// <summary>
        /// Setting the string rebuilds everything derived from it: it resolves the orders, writes
        /// the package units' scan state to the database and refills m_lItems. Setting it does not
        /// redraw the rows; UpdateScanView and fillOrderList do that.
        /// </summary>
        public string psBarcodeList
        {
            get { return m_sBarcodeList; }
            set
            {
                m_sBarcodeList = value;
                m_lItems = new List<CScanResultItem>();

                // Splits on ':', drops empty parts and strips a leading "=4" from each code.
                // Example: ":=41234567::ABC" gives ["1234567", "ABC"].
                var lBarcodes = m_sBarcodeList.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.StartsWith("=4") ? s.Substring(2) : s).ToList();

                // The lookups and the order resolution run under one database lock. The unit
                // updates further down take locks of their own.
                using (CSQL.LockDb())
                {
                    if (m_order == null)
                    {
                        // The first code anchors the choice among several orders. The list needs
                        // at least one code, because First throws on an empty sequence.
                        string psFirstCode = lBarcodes.First();

                        var lPossibleOrders = new List<int>();
                        try
                        {
                            Logging.AddMessage(new LogMessage(LogLevel.temp, lBarcodes.Count.ToString() + " Barcodes scanned"));
                            var pxlPuList = new List<CPackageUnit>();
                            // Package units whose barcode appears in the scan. Several units can
                            // match, and each one contributes its order id once.
                            pxlPuList = CSQL.pDBLocked.Table<CPackageUnit>().Where(pu => lBarcodes.Contains(pu.psBarcode)).ToList();
                            foreach (var pu in pxlPuList)
                            {
                                // A unit without a position cannot be tied to an order, so it is
                                // logged and skipped.
                                if (pu.pPosition == null)
                                {
                                    Logging.AddMessage(new LogMessage(LogLevel.error, "Position of packageunit is null"));
                                    continue;
                                }

                                int iOId = pu.pPosition.pi4OrderOId;
                                if (!lPossibleOrders.Contains(iOId))
                                    lPossibleOrders.Add(iOId);
                            }
                        }
                        catch (Exception exc)
                        {
                            // On an exception the ids collected so far are kept, so the resolution
                            // below works on whatever was found before the failure.
                            Logging.AddMessage(new LogMessage(LogLevel.error, "Error Barcode List: " + exc.Message + " " + exc.StackTrace));
                        }

                        // With exactly one order, that order becomes m_order and no candidate
                        // lists are built, so checkedSelectedOrders keeps whatever value it had
                        // before.
                        if (lPossibleOrders.Count == 1)
                        {
                            m_order = CSQL.pDBLocked.Get<COrder>(lPossibleOrders.First());
                        }
                        else
                        {
                            m_order = null;
                            // With zero or several orders, the candidates are loaded. With zero,
                            // checkedSelectedOrders stays an empty list, which makes every scanned
                            // code an other-order item in the loop below.
                            orders = CSQL.pDBLocked.Table<COrder>().Where(c => lPossibleOrders.Contains(c.pi4OId)).ToList();

                            string psCID = "";
                            checkedSelectedOrders = new List<COrder>();

                            if (orders.Count > 1)
                            {
                                // iFalseIndexCounter ends as the position in orders of the anchor
                                // order. If no order holds the first code, it ends as
                                // orders.Count, nothing is skipped, and because
                                // checkedSelectedOrders is empty the second pass adds nothing.
                                int iFalseIndexCounter = 0;
                                if (checkedSelectedOrders.Count == 0)
                                {
                                    bool bIndexIncreased = false;
                                    foreach (var o in orders)
                                    {
                                        foreach (var pu in o.pxlPackageUnits)
                                        {
                                            if (pu.psBarcode == psFirstCode)
                                            {
                                                // The anchor is the first order in the query result
                                                // that has a unit carrying the first code. Its
                                                // customer id becomes psCID: the sender's for
                                                // pickups, the recipient's otherwise. The second
                                                // pass reads customer ids by the same rule.
                                                checkedSelectedOrders.Add(o);
                                                bIndexIncreased = true;
                                                //Wenn ja, dann prüfe, wie dessen Customer-Nummer lautet.
                                                if (o.peOrderType == COrder.EOrderType.Pickup)
                                                {
                                                    psCID = o.pSenderAddress.psCID;
                                                    break;
                                                }
                                                else
                                                {
                                                    psCID = o.pRecipientAddress.psCID;
                                                    break;
                                                }
                                            }
                                        }
                                        if (bIndexIncreased)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            iFalseIndexCounter = iFalseIndexCounter + 1;
                                        }
                                    }
                                }

                                // This second pass adds orders for the same customer as the
                                // anchor. The anchor itself is skipped by its position in orders,
                                // so it is not added twice.
                                foreach (COrder o in orders)
                                {
                                    if (orders.IndexOf(o) == iFalseIndexCounter)
                                    {
                                        continue;
                                    }

                                    // Worked example: orders A (customer 7, holds the first code),
                                    // B (customer 7) and C (customer 9) end as
                                    // checkedSelectedOrders = [A, B]. The loop breaks right after
                                    // each add, so the list is not enumerated further once it has
                                    // changed.
                                    foreach (COrder scOrder in checkedSelectedOrders)
                                    {
                                        string CID = "";
                                        if (o.peOrderType == COrder.EOrderType.Pickup)
                                        {
                                            CID = o.pSenderAddress.psCID;
                                        }
                                        else
                                        {
                                            CID = o.pRecipientAddress.psCID;
                                        }

                                        if (CID == psCID)
                                        {
                                            // continue moves on to the next listed order, so an
                                            // order with a matching customer is left out only when
                                            // every listed order it is compared with has the same
                                            // psReference.
                                            if (scOrder.psReference == o.psReference)
                                            {
                                                continue;
                                            }

                                            checkedSelectedOrders.Add(o);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // One result item per distinct code, even if the scan delivered a code several
                // times.
                foreach (var sBarcode in lBarcodes.Distinct())
                {
                    // digitsOnly becomes the item's initial tick. It is true only for codes of
                    // seven or more characters that are all '0' to '9'. Examples: "1234567" is
                    // ticked, while "123456" and "12345A7" are not.
                    bool digitsOnly = true;
                    if (sBarcode.Length >= 7)
                    {
                        if (sBarcode.Any(c => (c < '0') || (c > '9')))
                        {
                            digitsOnly = false;
                        }
                    }
                    else
                    {
                        digitsOnly = false;
                    }
                   
                    string psStatusCode;
                    // Default status: when an order is resolved, a code that matches none of its
                    // units is overcount, otherwise Ok. When checkedSelectedOrders is set, the
                    // branch below replaces this value.
                    if (m_order != null && !m_order.pxlPackageUnits.Any(pu => pu.psBarcode == sBarcode))
                        psStatusCode = CStatusCode.pi4PackageUnitStatusOvercount;
                    else
                        psStatusCode = CStatusCode.pi4PackageUnitStatusOk;

                    // When candidate orders were narrowed down, a code found in one of them marks
                    // that unit as Scan in the database and takes its status from pbarcodeList, or
                    // Ok if pbarcodeList lacks it. A code found in none of them is reported as
                    // belonging to another order.
                    if (checkedSelectedOrders != null)
                    {
                        bool found = false;
                        foreach (COrder co in checkedSelectedOrders)
                        {
                            foreach (var unit in co.pxlPackageUnits.ToList())
                            {
                                if (unit.psBarcode == sBarcode)
                                {
                                    unit.pePuStatusType = CPackageUnit.EPUStatusType.Scan;
                                    using (CSQL.LockDb()) CSQL.pDBLocked.Update(unit);
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                                break;
                        }
                        if (found)
                        {
                            var cbar = pbarcodeList.Where(b => b.psBarcode == sBarcode).FirstOrDefault();
                            if (cbar != null)
                            {
                                psStatusCode = cbar.psStatusCode;
                            }
                            else
                            {
                                psStatusCode = CStatusCode.pi4PackageUnitStatusOk;
                            }
                                  
                            m_lItems.Add(new CScanResultItem(sBarcode, psStatusCode, digitsOnly));
                        }
                        else
                        {
                            m_lItems.Add(new CScanResultItem(sBarcode, CStatusCode.pi4PackageUnitStatusOtherOrder, digitsOnly));
                        }
                    }
                    else
                    {
                        m_lItems.Add(new CScanResultItem(sBarcode, psStatusCode, digitsOnly));
                    }
                }

                // Units of the resolved order that were not scanned are added as well. Each is
                // marked Manuell in the database and shown with its last recorded status, or
                // NotScanned when it has none, and it starts ticked.
                if (m_order != null)
                {
                    foreach (var unit in m_order.pxlPackageUnits.Where(p => !lBarcodes.Contains(p.psBarcode)))
                    {
                        unit.pePuStatusType = CPackageUnit.EPUStatusType.Manuell;

                        using (CSQL.LockDb()) CSQL.pDBLocked.Update(unit);

                        string psStatusCode = CStatusCode.pi4PackageUnitStatusNotScanned;

                        var s = unit.pxlStatus.LastOrDefault();
                        if (s != null)
                            psStatusCode = s.ps4StatusCode;

                        m_lItems.Add(new CScanResultItem(unit.psBarcode, psStatusCode, true));
                    }

                }
                else
                {
                    // Without a single order, the unscanned units of the selected orders are added
                    // the same way, except that their default status is Missing instead of
                    // NotScanned.
                    if (checkedSelectedOrders != null || checkedSelectedOrders.Count > 0)
                    {
                        foreach(var o in checkedSelectedOrders)
                        foreach (var unit in o.pxlPackageUnits.Where(p => !lBarcodes.Contains(p.psBarcode)))
                        {
                            unit.pePuStatusType = CPackageUnit.EPUStatusType.Manuell;

                            using (CSQL.LockDb()) CSQL.pDBLocked.Update(unit);

                            string psStatusCode = CStatusCode.pi4PackageUnitStatusMissing;

                            var s = unit.pxlStatus.LastOrDefault();
                            if (s != null)
                                psStatusCode = s.ps4StatusCode;

                            m_lItems.Add(new CScanResultItem(unit.psBarcode, psStatusCode, true));
                        }

                    }
                }
            }
        }

        public override void InitForm()
        {
            base.InitForm();

            btnOk = GetControl<PIButton>("btnAccept");

            lblScanFinished = GetControl<PILabel>("lblScanFinished");
            lblScanFinished.pLocalizeText = "ScanningFinished";

            btnSaveStep = GetControl<PIButton>("btnSaveScan");
            btnSaveStep.Click += btnSaveStep_Click;

            btnCancel = GetControl<PIButton>("btnCancel");
            // Cancel asks for confirmation. Yes clears the application-wide scan lists, so the
            // next scan starts empty, and closes the form; No closes only the dialog.
            btnCancel.Click += (a, b) => {
                StandardAlertBox(GetRes("LoadingScanChangeTitle"), GetRes("LoadingScanChangeText"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                    {
                        if(Application.pScannedBarcodes != null)
                        Application.pScannedBarcodes.Clear();

                        if(Application.pNormalBarcodeScanned != null)
                        Application.pNormalBarcodeScanned.Clear();

                        Close(true);
                        PIAlertBox.Close();
                    }
                    else
                    {
                        PIAlertBox.Close();
                    }

                }));

            };

            btnOk.Click += btnOk_Click;

            lstOrders = GetControl<PIListView>("lstOrders");
            lstOrders.SetAdapterType(typeof(COrderAdapter));
            
            // barcodeViews is replaced before the rows are filled, so row positions register from
            // zero for this instance.
            barcodeViews = new List<PIListView>();
            fillOrderList();

        }

        /// <summary>
        /// Continues scanning. After a 1000 ms tap guard it opens the scanner form that matches the
        /// device's manufacturer, hands it the orders that are not Done, and seeds the form's
        /// static already-scanned lists from Application.pNormalBarcodeScanned so earlier codes are
        /// known to it. Each manufacturer branch returns, so the generic frmBarcode at the end
        /// opens only when none of them applies.
        /// </summary>
        private void btnSaveStep_Click(object sender, EventArgs e)
        {
            // Example: a tap at 5400 after an accepted tap at 5000 is ignored (400 < 1000), while
            // a tap at 6100 proceeds and becomes the new reference time.
            if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000) return;
            mLastClickOrderTime = SystemClock.ElapsedRealtime();

            UpdateAllScanedOrders();

            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                clBar = (frmCipherLabBarcode)CreateForm(typeof(frmCipherLabBarcode));
                frmCipherLabBarcode.pbLoginScan = false;
                // The form type's static finish callback is pointed at this instance's handler,
                // which closes the scanner form and redraws the rows with the delivered codes.
                frmCipherLabBarcode.BarcodeReadingFinish = BarcodeReadingFinish;

                //Auftragsliste aus der lokalen Datenbank holen
                List<COrder> pxlOrders = null;
                using (CSQL.LockDb())
                    pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();

                // The static lists are cleared and refilled rather than replaced, so anything else
                // holding the same list objects sees the new contents.
                frmCipherLabBarcode.m_lAlreadyScanned.Clear();
                frmCipherLabBarcode.m_pxlBarcodes.Clear();
                foreach (CBarcode barcode in Application.pNormalBarcodeScanned)
                {
                    frmCipherLabBarcode.m_pxlBarcodes.Add(barcode);
                    frmCipherLabBarcode.m_lAlreadyScanned.Add(barcode.psBarcode);
                }

                clBar.pxlOrders = pxlOrders;
                clBar.FormClosed += BarocdeForm_closed;
                clBar.Show(false);
                return;
            }
            else if (Application.peManufacturer == Application.EManufacturer.PANASONIC)
            {
                clPanasonicBar = (frmPanasonicBarcode)CreateForm(typeof(frmPanasonicBarcode));
                frmPanasonicBarcode.pbLoginScan = false;

                //Auftragsliste aus der lokalen Datenbank holen
                List<COrder> pxlOrders = null;
                using (CSQL.LockDb())
                    pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();

                frmPanasonicBarcode.m_lAlreadyScanned.Clear();
                frmPanasonicBarcode.m_pxlBarcodes.Clear();
                foreach (CBarcode barcode in Application.pNormalBarcodeScanned)
                {
                    frmPanasonicBarcode.m_pxlBarcodes.Add(barcode);
                    frmPanasonicBarcode.m_lAlreadyScanned.Add(barcode.psBarcode);
                }

                // This branch sets its own callback instead of BarcodeReadingFinish. The callback
                // uses a 1000 ms guard on mLastClickTime, closes the scanner form it opened, and
                // redraws through UpdateScanView; exceptions are logged.
                clPanasonicBar.BarcodeReadingFinish = (barcodes => {
                    if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                        return;

                    mLastClickTime = SystemClock.ElapsedRealtime();

                    Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode reader finish"));
                    try
                    {
                        if (clPanasonicBar != null)
                        {
                            clPanasonicBar.Close(true);
                        }

                        if (barcodes != null)
                        {
                            UpdateScanView(barcodes);
                        }
                    }
                    catch (Exception exc)
                    {
                        Logging.AddMessage(new LogMessage(LogLevel.exception, "Exception Barcode redaer finish:" + exc.Message + " " + exc.StackTrace));
                    }
                });


                clPanasonicBar.pxlOrders = pxlOrders;
                clPanasonicBar.FormClosed += BarocdeForm_closed;
                clPanasonicBar.Show(false);
                return;
            }
            else if (Application.peManufacturer == Application.EManufacturer.Dolphin)
            {
                createFrmDolphinBarcode();
                frmDolphinBarcode.pbLoginScan = false;
                dolphinBar.BarcodeReadingFinish = BarcodeReadingFinish;

                //Auftragsliste aus der lokalen Datenbank holen
                using (CSQL.LockDb())
                    dolphinBar.pxlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();

                // In this branch the static lists are replaced by new lists built from
                // Application.pNormalBarcodeScanned, not cleared and refilled.
                frmDolphinBarcode.m_pxlBarcodes = new List<CBarcode>(Application.pNormalBarcodeScanned);
                frmDolphinBarcode.m_lAlreadyScanned = Application.pNormalBarcodeScanned.Select(b => b.psBarcode).ToList();

                dolphinBar.FormClosed += BarocdeForm_closed;
                dolphinBar.Show(false);
                return;
            }

            bar = (frmBarcode)CreateForm(typeof(frmBarcode));
            bar.isStartScan = false; // can't begin the scan, because all orders are loaded already.

            bar.BarcodeReadingFinish = BarcodeReadingFinish;

            //Auftragsliste aus der lokalen Datenbank holen
            List<COrder> auftraege = null;
            using (CSQL.LockDb())
                auftraege = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();

            frmBarcode.m_lAlreadyScanned.Clear();
            frmBarcode.m_pxlBarcodes.Clear();
            foreach(CBarcode barcode in Application.pNormalBarcodeScanned)
            {
                frmBarcode.m_pxlBarcodes.Add(barcode);
                frmBarcode.m_lAlreadyScanned.Add(barcode.psBarcode);
            }

            bar.pxlOrders = auftraege;
            bar.FormClosed += BarocdeForm_closed;
            bar.Show(false);
        }

        /// <summary>
        /// Common finish handler for the scanner forms opened by btnSaveStep_Click. A call within
        /// 2000 ms of mLastClickTime is ignored; for example, a finish at 10500 after one at 9000
        /// is dropped, while one at 11500 runs. Exceptions are logged and not rethrown, so a
        /// failing close also skips the redraw.
        /// </summary>
        private void BarcodeReadingFinish(List<CBarcode> barcodes)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000)
                return;
            mLastClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode reader finish"));

            try
            {
                // The scanner form of the phone's maker closes (CipherLab's and Honeywell's "scan more").
                if (Application.peManufacturer == Application.EManufacturer.CipherLab)
                    clBar.Close(true);
                else if (Application.peManufacturer == Application.EManufacturer.Dolphin)
                    dolphinBar.Close(true);
                else if (bar != null)
                {
                    bar.Close(true);
                }

                // A null list only closes the scanner form and leaves the rows unchanged.
                if (barcodes != null)
                {
                    UpdateScanView(barcodes);
                }
            }
            catch (Exception exc)
            {
                Logging.AddMessage(new LogMessage(LogLevel.exception, "Barcode reader finish Exception:" + exc.StackTrace));
            }
        }

        private void UpdateScanView(List<CBarcode> barcodes)
        {
            // Rebuilding the list views is marshalled onto the UI thread.
            RunOnUiThread(() =>
            {

                // A non-empty list replaces psBarcodeList rather than adding to it: distinct codes
                // A and B give ":A:B". An empty list keeps the current string and only redraws,
                // and COrderAdapter relies on that after it has appended codes itself.
                string barcodesList = "";
                if (barcodes.Count > 0)
                {
                    foreach (CBarcode cBarcode in barcodes.Distinct())
                    {
                        barcodesList = barcodesList + ":" + cBarcode.psBarcode;
                    }

                    psBarcodeList = barcodesList;
                }

                // barcodeViews is cleared together with the rows, so FillRow registers the new
                // nested lists starting at position zero.
                barcodeViews.Clear();
                lstOrders.Clear();
                fillOrderList();


            });
        }

        private void BarocdeForm_closed(object sender, EventArgs e)
        {

        }
        private void UpdateAllScanedOrders()
        {
        }

        /// <summary>
        /// Rebuilds the order rows from m_sBarcodeList. When the string is null or empty it only
        /// logs.
        /// </summary>
        private void fillOrderList()
        {
            Logging.AddMessage(new LogMessage(LogLevel.temp, "Fill scaned barcode list"));

            List<string> scanlist = new List<string>();

            if (m_sBarcodeList != null && m_sBarcodeList != "")
            {
                // Uses the same parsing as the psBarcodeList setter, so both work on the same
                // codes.
                scanlist = m_sBarcodeList.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.StartsWith("=4") ? s.Substring(2) : s).ToList();

                using (CSQL.LockDb())
                {
                    try
                    {
                        List<CPackageUnit> pxlPuList = new List<CPackageUnit>();
                        // The whole package unit table is loaded and filtered in memory. An empty
                        // table stops here without adding any rows.
                        pxlPuList = CSQL.pDBLocked.Table<CPackageUnit>().ToList();

                        if (pxlPuList == null || pxlPuList.Count == 0)
                        {
                            Logging.AddMessage(new LogMessage(LogLevel.error, "Error:PU List is null or empty"));
                            return;

                        }

                        // Collects order ids of units whose barcode was scanned and whose position
                        // has an order. Units that lack either one are skipped.
                        var possibleOrders = new
                        {
                            lPossibleOrders = new List<int>()
                        };

                        foreach (var pu in pxlPuList)
                        {
                            if (scanlist.Contains(pu.psBarcode))
                            {
                                if (pu.pPosition != null)
                                {
                                    if (pu.pPosition.pOrder != null)
                                    {
                                        int iOId = pu.pPosition.pOrder.pi4OId;
                                        if (!possibleOrders.lPossibleOrders.Contains(iOId))
                                            possibleOrders.lPossibleOrders.Add(iOId);
                                    }
                                }
                            }
                        }

                        if (possibleOrders.lPossibleOrders != null && possibleOrders.lPossibleOrders.Count > 0)
                        { 

                            // Rows follow the order of the query result. Each row gets its index
                            // as iOrder, together with the full barcode string and pbarcodeList,
                            // so it can compute its own items in FillScanList.
                            m_orders = CSQL.pDBLocked.Table<COrder>().Where(c => possibleOrders.lPossibleOrders.Contains(c.pi4OId)).ToList();

                            if (m_orders != null)
                            {
                                int orderCount = 0;
                                // If the ids match no stored order, one row with a null order is
                                // added, and FillRow labels it as not found.
                                if (m_orders.Count == 0)
                                {
                                    lstOrders.Add(new CScanOrderItem(null, m_sBarcodeList, orderCount, pbarcodeList));
                                }
                                else
                                {
                                   foreach (var order in m_orders)
                                    {
                                        lstOrders.Add(new frmScanResult.CScanOrderItem(order, m_sBarcodeList, orderCount, pbarcodeList));
                                        orderCount++;
                                    }
                                }
                               
                            }
                            else
                            {
                                Logging.AddMessage(new LogMessage(LogLevel.error, "Error:m_orders are null or empty"));
                                Logging.AddMessage(new LogMessage(LogLevel.error, "Error:" + m_sBarcodeList));
                            }
                        }
                        else
                        {
                            Logging.AddMessage(new LogMessage(LogLevel.error, "Error:Possible orders are null or empty"));
                            Logging.AddMessage(new LogMessage(LogLevel.error, "Error:" + m_sBarcodeList));
                        }

                    }
                    catch (Exception err)
                    {
                        Logging.AddMessage(new LogMessage(LogLevel.exception, "Exception:" + err.StackTrace));
                        Logging.AddMessage(new LogMessage(LogLevel.error, "Error:" + m_sBarcodeList));
                    }
                }
            }
            else
            {
                Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcodes are not available"));
            }
            
        }

        /// <summary>
        /// Builds summary text for checkedSelectedOrders: the first order's address on one line,
        /// then the total gross weight and the package count. Example: orders weighing 12.5 and 3
        /// with 2 and 1 units give the address, a newline, the OrderScanDetail_Weight text, "15.5",
        /// the measure text, and "3 " followed by the OrderScanDetail_MorePackages text.
        /// </summary>
        public string GetMultiOrdersString()
        {
            string html = "";

            string address = "";
            float Gewicht = 0;
            int Packstueck = 0;

            foreach (var o in checkedSelectedOrders)
            {
                Gewicht += o.pr4GrossWeight;
                Packstueck += o.pxlPackageUnits.Count();
            }

            if (checkedSelectedOrders.Count > 0)
            {
                CAddress address1;

                // The first order decides which address is shown: the sender's for pickups, the
                // recipient's otherwise. The city is appended only when it is not blank.
                address1 = checkedSelectedOrders.First().peOrderType == COrder.EOrderType.Pickup ? checkedSelectedOrders.FirstOrDefault().pSenderAddress : checkedSelectedOrders.FirstOrDefault().pRecipientAddress;

                if (address1 == null)
                {
                    address = GetRes("OrderScanDetail_NoAddress");
                }
                else
                {
                    address = address1.psName1 + ", " + address1.psStreet1;
                    if (!string.IsNullOrWhiteSpace(address1.psCity))
                        address = address + ", " + address1.psCity;
                }

            }
            else
            {
                address = GetRes("OrderScanDetail_NoAddress");
            }

            html = html + address + "\n";
            // The weight uses the format "0.##", so 15 prints as "15" and 2.456 as "2.46".
            html = html + GetRes("OrderScanDetail_Weight") + " " + Gewicht.ToString("0.##") + " " + GetRes("OrderScanDetail_WeightMeasure") + ", " + GetPositionCountString(Packstueck);

            return html;
        }

        /// <summary>
        /// A count of 1 gives the singular resource, a count above 1 gives the number plus the
        /// plural resource (3 gives "3 " and the text), and 0 or less gives the no-packages
        /// resource.
        /// </summary>
        public string GetPositionCountString(int pack)
        {
            string html = "";

            if (pack == 1)
                html = GetRes("OrderScanDetail_Package");
            else if (pack > 1)
                html = pack.ToString() + " " + GetRes("OrderScanDetail_MorePackages");
            else
                html = GetRes("OrderScanDetail_NoPackages");


            return html;
        }

        /// <summary>
        /// Starts a fresh scan for the whole form. m_order is cleared so that the next
        /// psBarcodeList assignment searches for orders again. The scanner form is seeded with
        /// pbarcodeList, limited to m_orders, and set to check codes against them. In PickupSheet
        /// mode with piSingleBarcodeScan equal to 1 the pickup-sheet handler is used, otherwise the
        /// Stueckgut handler.
        /// </summary>
        void imgScanIcon_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(LogLevel.temp, "Scan icon clicked"));
            m_order = null;


            if (CAppInfo.IsXcover3())
            {
                barFocus = (frmBarcodeFocus)CreateForm(typeof(frmBarcodeFocus));
                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                    barFocus.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
                else
                    barFocus.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;

                barFocus.pbCheckOrders = true; // Barcodes need to be checked against orders

                frmBarcodeFocus.m_lAlreadyScanned.Clear();
                frmBarcodeFocus.m_pxlBarcodes.Clear();
                foreach (CBarcode barcode in pbarcodeList)
                {
                    frmBarcodeFocus.m_pxlBarcodes.Add(barcode);
                    frmBarcodeFocus.m_lAlreadyScanned.Add(barcode.psBarcode);
                }

                barFocus.pxlOrders = m_orders;
                barFocus.Show(false);
                return;
            }

            bar = (frmBarcode)CreateForm(typeof(frmBarcode));
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet && CConfig.pCurrent.piSingleBarcodeScan == 1)
                bar.BarcodeReadingFinish = BarcodeReadingFinishPickupSheet;
            else
                bar.BarcodeReadingFinish = BarcodeReadingFinishStueckgut;

            bar.pbCheckOrders = true; // Barcodes need to be checked against orders
            bar.isStartScan = false; // can't begin the scan, because all orders are loaded already.

            frmBarcode.m_lAlreadyScanned.Clear();
            frmBarcode.m_pxlBarcodes.Clear();
            foreach (CBarcode barcode in pbarcodeList)
            {
                frmBarcode.m_pxlBarcodes.Add(barcode);
                frmBarcode.m_lAlreadyScanned.Add(barcode.psBarcode);
            }
            
            bar.pxlOrders = m_orders;
            bar.Show(false);
        }

        /// <summary>
        /// Closes the scanner form, then appends the delivered codes to psBarcodeList, so the
        /// setter runs on the old codes plus the new ones. This handler does not call
        /// UpdateScanView, so it does not refill lstOrders.
        /// </summary>
        private void BarcodeReadingFinishPickupSheet(List<CBarcode> barcodes)
        {
            Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode reader pickup sheet finish"));

            // Close window after the scan is done
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                if (clBar != null)
                {
                    clBar.Close(true);
                }
            }
            else
            {
                if (bar != null)
                {
                    bar.Close(true);
                }
            }

            // Example: with the current string ":A" and new codes B and C, the joined text is
            // "B:C" and the result is ":A:B:C". If psBarcodeList is null, C# string concatenation
            // treats it as empty and the result is ":B:C". Duplicates are kept here, but the
            // setter handles each code once.
            string barcodesList = "";

            if (barcodes.Count > 0)
            {
                foreach (CBarcode cBarcode in barcodes)
                {
                    barcodesList = barcodesList + cBarcode.psBarcode + ":";
                }
                // The trailing ':' is removed. The codes joined here by ':' are appended after
                // one more ':', so the setter reads each of them as a barcode.
                barcodesList = barcodesList.Remove(barcodesList.Length - 1);
                psBarcodeList = psBarcodeList + ":" + barcodesList;
            }
            
            Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcodes = " + psBarcodeList));
        }

        /// <summary>
        /// Works like the pickup-sheet handler, but removes duplicate scanner results first, and on
        /// devices that use frmBarcodeFocus it closes that form instead of bar.
        /// </summary>
        private void BarcodeReadingFinishStueckgut(List<CBarcode> barcodes)
        {
            // Close window after the scan is done
            Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode reader un it load finished"));
            if (Application.peManufacturer == Application.EManufacturer.CipherLab)
            {
                if (clBar != null)
                {
                    clBar.Close(true);
                }
            }
            else
            {
                if (CAppInfo.IsXcover3())
                {
                    if (barFocus != null)
                    {
                        barFocus.Close(true);
                    }
                }
                else
                {
                    if (bar != null)
                    {
                        bar.Close(true);
                    }
                }
            }

            string barcodesList = "";
            if (barcodes.Count > 0)
            {
                // As above, the new scans are appended to the existing list, not replacing it.
                foreach (CBarcode cBarcode in barcodes.Distinct())
                {
                    barcodesList = barcodesList + cBarcode.psBarcode + ":";
                }
                barcodesList = barcodesList.Remove(barcodesList.Length - 1);

                psBarcodeList = psBarcodeList + ":" + barcodesList;
            }

            Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcodes =" + psBarcodeList));
        }

        /// <summary>
        /// Handles OK: after a 1000 ms guard, the button is disabled and SaveScanResults is handed
        /// to PIWaitingBox on a new thread. Only the cancelled order choice in SaveScanResults sets
        /// pbEnabled back to true.
        /// </summary>
        void btnOk_Click(object sender, EventArgs e)

        {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 1000)
                return;

            btnOk.pbEnabled = false;
            mLastClickTime = SystemClock.ElapsedRealtime();

            PIWaitingBox.Show(this, new Thread(new ThreadStart(SaveScanResults)));
        }

        /// <summary>
        /// Chooses one of three paths by comparing the number of distinct recipient customer ids
        /// with the number of orders in m_orders. A single order is saved directly, several orders
        /// for different customers make the user pick one by reference, and orders that share a
        /// customer are all saved in one batch. The statuses come from ticked items in
        /// barcodeViews.
        /// </summary>
        private void SaveScanResults()
        {
            Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode Reader ok clicked"));
            // isLaunched is reset only when the order choice is cancelled; otherwise any later OK
            // tap on this form does nothing.
            if (!isLaunched)
            {
                isLaunched = true;
                // The location is read once and reused for every status written in this run, but
                // only when piSaveGeoCoords is 1.
                var data = PIDevice.GetLocation();

                var lst = new List<COrder>();

                if (m_orders != null)
                {
                    foreach (COrder order in m_orders)
                    {
                        lst.Add(order);
                    }
                }


                // Example: recipient ids [5, 6] give 2 distinct values for 2 orders, which takes
                // the first path; [5, 5] give 1 for 2, which takes the batch path. An empty
                // m_orders gives 0 for 0 and reaches the count check further down, which closes
                // the form.
                if (lst.Select(c => c.pRecipientAddress.psCID).Distinct().Count() == lst.Count())
                {
                    if (lst.Count() == 1)
                    {
                        checkedSelectedOrders = lst;

                        // Each ticked item is matched by barcode against the order's package
                        // units; an item whose code matches none of them stores nothing.
                        foreach (PIListView plv in barcodeViews)
                        {
                            List<CScanResultItem> resultList = new List<CScanResultItem>();
                            for (int i = 0; i < plv.pAdapter.Count; i++)
                                resultList.Add(plv.pAdapter.GetItem(i) as CScanResultItem);

                            foreach (var item in resultList.Where(it => it.pbChecked))
                            {
                                if (checkedSelectedOrders != null || checkedSelectedOrders.Count() > 0)
                                {
                                    foreach (COrder o in checkedSelectedOrders)
                                    {
                                        var pu = o.pxlPackageUnits.Where(tpu => tpu.psBarcode == item.psBarcode).FirstOrDefault();
                                        if (pu != null)
                                        {
                                            //Save positons
                                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                                            {
                                                // In PickupSheet mode the status is tied to the
                                                // unit's position through pi4PositionOId rather than
                                                // to the unit, and it is stored whatever its code
                                                // is.
                                                var pos = pu.pPosition;

                                                CStatus status = new CStatus();

                                                status.peStatusType = CStatus.EStatusType.None;
                                                status.ps4StatusCode = item.psStatusCode;
                                                status.pxtCreatedOn = DateTime.Now;
                                                status.pi4OIdTranspoDispoServer = o.pi4OIdTranspoDispoServer;
                                                status.pi4PositionOId = pos.pi4OId;

                                                if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                                {
                                                    status.psCoordinateLatitude = data.psLatitude;
                                                    status.psCoordinateLongitude = data.psLongitude;
                                                    status.piProviderType = data.piProviderType;
                                                    status.pfAccuracy = data.pfAccuracy;
                                                }

                                                // Each status is inserted on its own, under a
                                                // separate lock.
                                                using (CSQL.LockDb())
                                                {
                                                    CSQL.pDBLocked.Insert(status);
                                                    Logging.AddMessage(new LogMessage(LogLevel.temp, "DB Insert new status"));
                                                }

                                            }
                                            else
                                            {
                                                // Outside PickupSheet mode, an item whose status
                                                // code is "-1" stores nothing, and any other code is
                                                // tied to the package unit.
                                                if (item.psStatusCode != "-1")
                                                {
                                                    //Save Statuscode
                                                    CStatus status = new CStatus();

                                                    status.pi4PUOId = pu.pi4OId;
                                                    status.peStatusType = CStatus.EStatusType.None;
                                                    status.pxtCreatedOn = DateTime.Now;
                                                    status.pi4OIdTranspoDispoServer = o.pi4OIdTranspoDispoServer;
                                                    status.ps4StatusCode = item.psStatusCode;

                                                    if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                                    {
                                                        status.psCoordinateLatitude = data.psLatitude;
                                                        status.psCoordinateLongitude = data.psLongitude;
                                                        status.piProviderType = data.piProviderType;
                                                        status.pfAccuracy = data.pfAccuracy;
                                                    }

                                                    using (CSQL.LockDb())
                                                    {
                                                        CSQL.pDBLocked.Insert(status);
                                                        Logging.AddMessage(new LogMessage(LogLevel.temp, "DB insert new status"));
                                                    }
                                                }


                                            }

                                        }
                                    }

                                }
                            }

                        }

                        // Without a context, m_order is refreshed if it is set, and frmOrderDetail
                        // shows either that order or the saved orders. The waiting box closes once
                        // the detail form is shown.
                        if (!m_bContextSet)
                        {
                            // Open details form
                            if (m_order != null)
                                m_order.Refresh();
                            var frmDetail = CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
                            frmDetail.FormShown += (sender1, e1) => PIWaitingBox.Close();
                            if (m_order != null)
                                frmDetail.pxlOrder = new List<COrder>() { m_order };
                            else
                                frmDetail.pxlOrder = checkedSelectedOrders;

                            frmDetail.Show(false);

                            Logging.AddMessage(new LogMessage(LogLevel.temp, "Show order deatils view"));
                        }
                        else
                        {
                            // Hide window, so header displays in

                            Close(false);
                            Logging.AddMessage(new LogMessage(LogLevel.temp, "Close view"));
                        }
                        return;
                    }
                    else
                    {

                        // Several orders for different customers: their references fill a radio
                        // choice for the user.
                        List<string> adresses = new List<string>();
                        if (lst.Count() <= 0)
                        {
                            // With no orders at all, the form closes without saving anything.
                            Close(true);
                            return;
                        }
                        foreach (var adresse in lst)
                        {
                            adresses.Add(adresse.psReference);
                        }

                        ShowRadioMessageBox(GetRes("ScanResult_Select"), GetRes("ScanResult_SelectMsg"), EMessageBoxButtons.OKCancel, "warning", (args =>
                        {

                            EMessageBoxButtons sender = args.peButton;
                            if (sender != EMessageBoxButtons.OK)
                            {
                                // Without a choice nothing is saved, and OK can be tapped again.
                                isLaunched = false;
                                btnOk.pbEnabled = true;
                                PIWaitingBox.Close();
                                return;
                            }


                            if (args.psText != null)
                            {
                                // Only orders whose psReference equals the chosen text are saved.
                                // This path has no PickupSheet or "-1" handling: every ticked item
                                // that matches a unit of those orders is stored.
                                var checkedOrders = lst.Where(c => c.psReference == args.psText).ToList();
                                checkedSelectedOrders = checkedOrders;

                                foreach (PIListView plv in barcodeViews)
                                {
                                    List<CScanResultItem> resultList = new List<CScanResultItem>();
                                    for (int i = 0; i < plv.pAdapter.Count; i++)
                                        resultList.Add(plv.pAdapter.GetItem(i) as CScanResultItem);


                                    foreach (var item in resultList.Where(it => it.pbChecked))
                                    {
                                        if (checkedSelectedOrders != null || checkedSelectedOrders.Count() > 0)
                                        {
                                            foreach (COrder o in checkedSelectedOrders)
                                            {
                                                CStatus status = new CStatus();

                                                var pu = o.pxlPackageUnits.Where(tpu => tpu.psBarcode == item.psBarcode).FirstOrDefault();
                                                if (pu != null)
                                                {
                                                    status.pi4PUOId = pu.pi4OId;
                                                    status.peStatusType = CStatus.EStatusType.None;
                                                    status.pxtCreatedOn = DateTime.Now;
                                                    status.pi4OIdTranspoDispoServer = o.pi4OIdTranspoDispoServer;
                                                    status.ps4StatusCode = item.psStatusCode;
                                                    if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                                    {
                                                        status.psCoordinateLatitude = data.psLatitude;
                                                        status.psCoordinateLongitude = data.psLongitude;
                                                        status.piProviderType = data.piProviderType;
                                                        status.pfAccuracy = data.pfAccuracy;
                                                    }
                                                    using (CSQL.LockDb())
                                                    {
                                                        CSQL.pDBLocked.Insert(status);
                                                        Logging.AddMessage(new LogMessage(LogLevel.temp, "DB insert new status"));
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }


                                if (!m_bContextSet)
                                {
                                    // Open details form
                                    var frmDetail = CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
                                    frmDetail.FormShown += (sender1, e1) => PIWaitingBox.Close();
                                    if (m_order != null)
                                        frmDetail.pxlOrder = new List<COrder>() { m_order };
                                    else
                                        frmDetail.pxlOrder = checkedSelectedOrders;
                                    // Closing the detail form also closes this form.
                                    frmDetail.FormClosed += (a, b) =>
                                    {
                                        Close(false);
                                        Logging.AddMessage(new LogMessage(LogLevel.temp, "Close view"));
                                    };
                                    frmDetail.Show(false);

                                    Logging.AddMessage(new LogMessage(LogLevel.temp, "Show order details view"));
                                }
                                else
                                {
                                    // Hide window, so header displays in
                                    Close(false);
                                }
                            }
                        }), adresses);
                    }
                }
                else
                {
                    // The orders share a recipient customer, so all of them are saved together.
                    checkedSelectedOrders = lst;
                    List<CStatus> pxlStatus = new List<CStatus>();

                    List<COrder> chcekedorder = new List<COrder>();

                    // An item is matched against every order, not only the order of its own row,
                    // so a code found in two orders gets a status for each of them.
                    foreach (PIListView plv in barcodeViews)
                    {
                        List<CScanResultItem> resultList = new List<CScanResultItem>();
                        for (int i = 0; i < plv.pAdapter.Count; i++)
                            resultList.Add(plv.pAdapter.GetItem(i) as CScanResultItem);

                        // orderAdded lets each nested list record one order in chcekedorder: the
                        // first order that matched a ticked item of that list.
                        bool orderAdded = false;
                        foreach (var item in resultList.Where(it => it.pbChecked))
                        {
                            if (checkedSelectedOrders != null || checkedSelectedOrders.Count() > 0)
                            {
                                foreach (COrder o in checkedSelectedOrders)
                                {
                                    CStatus status = new CStatus();

                                    var pu = o.pxlPackageUnits.Where(tpu => tpu.psBarcode == item.psBarcode).FirstOrDefault();
                                    if (pu != null)
                                    {
                                        if (!orderAdded)
                                        {
                                            chcekedorder.Add(o);
                                            orderAdded = true;
                                        }
                                        status.pi4PUOId = pu.pi4OId;
                                        status.pxtCreatedOn = DateTime.Now;
                                        status.peStatusType = CStatus.EStatusType.None;
                                        status.pi4OIdTranspoDispoServer = o.pi4OIdTranspoDispoServer;
                                        status.ps4StatusCode = item.psStatusCode;
                                        if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                        {
                                            status.psCoordinateLatitude = data.psLatitude;
                                            status.psCoordinateLongitude = data.psLongitude;
                                            status.piProviderType = data.piProviderType;
                                            status.pfAccuracy = data.pfAccuracy;
                                        }
                                        pxlStatus.Add(status);
                                    }
                                }
                            }
                        }
                    }

                    // Orders not recorded in chcekedorder still get statuses for their units that
                    // appear in pbarcodeList, with the scanner's status code. Example: A and B
                    // share a customer and ticked items match only A; B's scanned units are then
                    // saved from pbarcodeList.
                    if (chcekedorder.Count != checkedSelectedOrders.Count)
                    {
                        foreach (COrder or in checkedSelectedOrders)
                        {
                            if (!chcekedorder.Any(s => s.pi4OId == or.pi4OId))
                            {
                                foreach (CPackageUnit pu in or.pxlPackageUnits)
                                {
                                    var barcode = pbarcodeList.Where(b => b.psBarcode == pu.psBarcode).FirstOrDefault();
                                    if(barcode != null)
                                    {
                                        CStatus status = new CStatus();
                                        status.pi4PUOId = pu.pi4OId;
                                        status.pxtCreatedOn = DateTime.Now;
                                        status.peStatusType = CStatus.EStatusType.None;
                                        status.pi4OIdTranspoDispoServer = or.pi4OIdTranspoDispoServer;
                                        status.ps4StatusCode = barcode.psStatusCode;
                                        if (data != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                        {
                                            status.psCoordinateLatitude = data.psLatitude;
                                            status.psCoordinateLongitude = data.psLongitude;
                                            status.piProviderType = data.piProviderType;
                                            status.pfAccuracy = data.pfAccuracy;
                                        }
                                        pxlStatus.Add(status);
                                    }
                                }
                            }

                        }
                    }
                    
                    // All statuses of this path are written to the database in one InsertAll call
                    // under a single lock.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.InsertAll(pxlStatus, true);
                        Logging.AddMessage(new LogMessage(LogLevel.temp, "DB Insert " + pxlStatus.Count +" status"));
                    }

                    if (!m_bContextSet)
                    {
                        // Open details form
                        var frmDetail = CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
                        frmDetail.FormShown += (sender1, e1) => PIWaitingBox.Close();
                        if (m_order != null)
                            frmDetail.pxlOrder = new List<COrder>() { m_order };
                        else
                            frmDetail.pxlOrder = checkedSelectedOrders;

                        frmDetail.FormClosed += (a, b) =>
                        {
                            Close(false);
                            Logging.AddMessage(new LogMessage(LogLevel.temp, "Close view"));
                        };
                        frmDetail.Show(false);

                        Logging.AddMessage(new LogMessage(LogLevel.temp, "Show order details view"));
                    }
                    else
                    {
                        // Hide window, so header displays in
                        Close(false);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new PIResourceStrings for every lookup.
        /// </summary>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }
        /// <summary>
        /// Builds the resource key from section and id, mapping -1 to 0: (3, "Status") reads
        /// "Status3" and (-1, "Status") reads "Status0".
        /// </summary>
        public string GetResourceFromDict(int id, string section)
        {
            string s = "";
            if (id == -1)
            {
                s = GetRes(section + "0");
            }
            else
            {
                s = GetRes(section + id.ToString());
            }
            return s;
        }

        /// <summary>
        /// Adapter for the order rows (layout "orderscanlist"). It remembers the control of the
        /// last scan button tapped in pCurrentControl and the scanner form in frmBar, because the
        /// finish callback needs both to find the row's form afterwards.
        /// </summary>
        class COrderAdapter : PIDataAdapter
        {
            PIControl pCurrentControl;
            frmBarcode frmBar;
            private List<CScanResultItem> resultList = new List<CScanResultItem>();

            /// <summary>
            /// Debounce timestamp for taps on barcode items, kept separately from the form's own
            /// timestamps.
            /// </summary>
            long m_ListLastClickTime = 0;

            public COrderAdapter(PIListView parent)
                : base(parent, "orderscanlist")
            {

            }

            /// <summary>
            /// Each order row registers its nested barcode list in the static barcodeViews, once:
            /// a row filled again replaces the list at its position. SaveScanResults later reads
            /// the checked items from those lists.
            /// </summary>
            public override void FillRow(int i4Position, PIListViewItem row)
            {
                // Rows without CScanOrderItem data are left as they are.
                var ScanOrder = row.pData as CScanOrderItem;
                if (ScanOrder == null)
                    return;

                PIListView lstBarcodes = row.GetControl<PIListView>("lstBarcodes");
                lstBarcodes.SetAdapterType(typeof(CBarcodeAdapter));
                if (i4Position < barcodeViews.Count)
                    barcodeViews[i4Position] = lstBarcodes;
                else
                    barcodeViews.Add(lstBarcodes);

                // lblInfo shows the order's info HTML, or the not-found text for the null-order
                // row that fillOrderList adds when no stored order matches.
                var lblInfo = row.GetControl<PIWebViewTextBox>("lblInfo");
                PIButton imgScanIcon = row.GetControl<PIButton>("imgScanner");
                if (ScanOrder != null)
                {
                    if (ScanOrder.pOrder != null)
                    {
                        lblInfo.pHtmlText = ScanOrder.pOrder.GetInfoString();
                    }
                    else
                    {
                        lblInfo.pText = GetRes("OrderScanDetail_OrderNotFound");
                    }

                    // Set ListenItemClick
                    lstBarcodes.ItemClicked += lstBarcodes_ItemClicked;

                    // pbNew guards the scan button, so a reused row view does not gain a second
                    // click handler.
                    if (row.pbNew)
                    {
                        //Set ListenButtonClick
                        imgScanIcon.Click += imgScanIcon_Click;
                    }

                    // The row's items are computed from the full barcode string and the row's own
                    // order, not taken from m_lItems.
                    List<CScanResultItem> liResult = FillScanList(ScanOrder.sAllBarcodeList, ScanOrder.pOrder, ScanOrder.pcBarcodeList);

                    UpdateList(liResult, lstBarcodes);
                }

            }



            /// <summary>
            /// Lets the user pick a new status for a barcode, behind a 1000 ms tap guard.
            /// </summary>
            private void lstBarcodes_ItemClicked(PIListViewItem item)
            {
                {
                    if (SystemClock.ElapsedRealtime() - m_ListLastClickTime < 1000)
                        return;

                    m_ListLastClickTime = SystemClock.ElapsedRealtime();
                }




                    Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode item is clicked"));
                CScanResultItem clicked = item.pData as CScanResultItem;

                // The picker's options map each position status code to its abbreviation.
                Dictionary<string, string> diStatusMapping = new Dictionary<string, string>();

                foreach (KeyValuePair<string, CStatusCode> pair in CStatusCode.pdicPositionStatusCodes)
                {
                    diStatusMapping.Add(pair.Key, pair.Value.psAbbreviation);
                }

                ((frmScanResult)item.pForm).PickOption(GetRes("OrderScanDetail_SetStatus"), diStatusMapping, (psNewCode =>
                {
                    // A result of "-1" leaves the item as it was. Any other code is stored on the
                    // item, and the list is refilled with its own items so the row redraws;
                    // SaveScanResults reads that code later.
                    if (psNewCode != "-1")
                    {
                        clicked.psStatusCode = psNewCode;

                        var items = item.pParentListView.pDataItems.ToList();

                        List<CScanResultItem> re = new List<CScanResultItem>();
                        foreach(CScanResultItem r in items)
                        {
                            re.Add(r);
                        }

                        UpdateList(re, item.pParentListView);
                    }

                }));
            }


            /// <summary>
            /// Builds the items for one row. With an order, it lists every unit of that order:
            /// scanned units get the scanner's status (Ok if pbarcodeList lacks it), the rest get
            /// their last status or NotScanned, and all start ticked. Example: codes "A:B" and
            /// units A and C give A with its scanner status and C as not scanned, and B is not
            /// listed in this row. Without an order, it returns one Ok item for the first code.
            /// </summary>
            private List<CScanResultItem> FillScanList(string barcodeList, COrder order, List<CBarcode> cbarcodeList)
            {
                List<CScanResultItem> liReturn = new List<CScanResultItem>();

                var lBarcodes = barcodeList.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.StartsWith("=4") ? s.Substring(2) : s).ToList();
                var lPossibleOrders = new List<int>();
                // Package units without a position or order are left out, as fillOrderList does.
                using (CSQL.LockDb()) lPossibleOrders = CSQL.pDBLocked.Table<CPackageUnit>().ToList().Where(pu => lBarcodes.Contains(pu.psBarcode) && pu.pPosition != null && pu.pPosition.pOrder != null).Select(pu => pu.pPosition.pOrder.pi4OId).Distinct().ToList();

                using (CSQL.LockDb())
                    CSQL.pDBLocked.Table<COrder>().Where(c => lPossibleOrders.Contains(c.pi4OId)).ToList();
                string psStatusCode = "-1";

                if (order != null)
                {
                    foreach (var unit in order.pxlPackageUnits)
                    {
                        if (lBarcodes.Distinct().Contains(unit.psBarcode))
                        {
                            var cbar = cbarcodeList.Where(b => b.psBarcode == unit.psBarcode).FirstOrDefault();
                            if (cbar != null)
                            {
                                psStatusCode = cbar.psStatusCode;
                            }
                            else
                            {
                                psStatusCode = CStatusCode.pi4PackageUnitStatusOk;
                            }
                            liReturn.Add(new CScanResultItem(unit.psBarcode, psStatusCode, true));
                        }
                        else
                        {
                            string psCode = CStatusCode.pi4PackageUnitStatusNotScanned;

                            var s = unit.pxlStatus.LastOrDefault();
                            if (s != null)
                                psCode = s.ps4StatusCode;

                            liReturn.Add(new CScanResultItem(unit.psBarcode, psCode, true));
                        }
                    }
                }
                else
                {

                    psStatusCode = CStatusCode.pi4PackageUnitStatusOk;
                    liReturn.Add(new CScanResultItem(lBarcodes.FirstOrDefault(), psStatusCode, true));
                }
                return liReturn;
            }

            /// <summary>
            /// Replaces the nested list's items and sets its height to 55 per item, so four items
            /// give 220. A null list leaves it empty.
            /// </summary>
            public void UpdateList(List<CScanResultItem> lItems, PIListView lstBarcodes)
            {
                Logging.AddMessage(new LogMessage(LogLevel.temp, "Update Barcode list view"));
                if (lstBarcodes != null)
                {
                    lstBarcodes.Clear();

                    if (lItems == null)
                    {
                        return;
                    }

                    int iCount = 0;
                    foreach (CScanResultItem item in lItems)
                    {
                        lstBarcodes.Add(item);
                        iCount++;
                    }

                    lstBarcodes.Height = 55 * iCount;
                }
            }

            /// <summary>
            /// The scan button sits in a container whose parent is the list item. That container is
            /// remembered so the finish callback can find the row again. The scanner opens only for
            /// rows that have an order, and it checks codes against that order alone.
            /// </summary>
            void imgScanIcon_Click(object sender, EventArgs e)
            {
                Logging.AddMessage(new LogMessage(LogLevel.temp, "Scan icon is clicked"));

                pCurrentControl = (sender as PIButton).pParent;
                PIListViewItem lvi = pCurrentControl.pParent as PIListViewItem;
                object data = lvi.pData;
                frmScanResult frm = (frmScanResult)lvi.pForm;

                // Creates the scanner forms through the row's form and uses the static bar field
                // it returns.
                frmBar = frmScanResult.GetBarcodeInstance(frm);

                frmBar.BarcodeReadingFinish = FinishBarcodeRead;

                var a = (data as CScanOrderItem);

                List<COrder> pxlOrders = new List<COrder>();

                if (a.pOrder != null)
                {
                    pxlOrders.Add(a.pOrder);

                    frmBar.pxlOrders = pxlOrders;
                    frmBar.pbCheckOrders = true; // Barcodes need to be checked against orders

                    frmBar.Show(false);
                }

            }

            /// <summary>
            /// Closes the scanner form and then, in finally, forwards the codes with the remembered
            /// row control, so the scan is applied even if the close throws.
            /// </summary>
            public void FinishBarcodeRead(List<CBarcode> barcodes)
            {
                Logging.AddMessage(new LogMessage(LogLevel.temp, "Barcode reader is finish"));
                try
                {
                    if (frmBar != null)
                    {
                        frmBar.Close(false);
                    }
                }
                catch (Exception exc)
                {
                    Logging.AddMessage(new LogMessage(LogLevel.exception, "Exception:" + exc.StackTrace));
                }
                finally
                {
                    BarcodeReadingFinish(barcodes, pCurrentControl);
                }
            }

            /// <summary>
            /// Appends the new codes to the owning form's barcode string and redraws its rows.
            /// </summary>
            private void BarcodeReadingFinish(List<CBarcode> barcodes, PIControl control)
            {
                frmBar.BarcodeReadingFinish = FinishBarcodeRead;

                PIListViewItem lvi = control.pParent as PIListViewItem;
                object data = lvi.pData;
                frmScanResult frm = (frmScanResult)lvi.pForm;

                // Example: with the current string ":A" and codes B and C, the result is ":A:B:C".
                // An empty scan changes nothing and triggers no redraw.
                string barcodesList = "";
                if (barcodes.Count > 0)
                {
                    foreach (CBarcode cBarcode in barcodes.Distinct())
                    {
                        barcodesList = barcodesList + ":" + cBarcode.psBarcode;
                    }

                    // New codes start with ':', so appending them keeps the separator format and
                    // re-runs resolution in the setter; the lists are then drawn again.
                    frm.psBarcodeList = frm.psBarcodeList + barcodesList;
                    // Passing an empty list makes UpdateScanView keep the appended string and only
                    // redraw.
                    frm.UpdateScanView(new List<CBarcode>());
                }
            }

            /// <summary>
            /// Colours ticked items orange and all others white.
            /// </summary>
            private static void SetCheckColor(PIListViewItem lvi)
            {
                if ((lvi.pData as CScanResultItem).pbChecked)
                    lvi.SetBackgroundColor(Color.Orange);
                else
                {
                    lvi.SetBackgroundColor(Color.White);
                }
            }

            public string GetRes(string res)
            {
                return new PIResourceStrings().GetStringResource(res);
            }
            public string GetResourceFromDict(string id, string section)
            {
                string s = "";
                if (id == "-1")
                {
                    s = GetRes(section + "0");
                }
                else
                {
                    s = GetRes(section + id);
                }
                return s;
            }
        }

        /// <summary>
        /// Adapter for the nested barcode rows (layout "scan_listviewitem"), showing the code, the
        /// status description and the tick box.
        /// </summary>
        class CBarcodeAdapter : PIDataAdapter
        {
            public CBarcodeAdapter(PIListView parent)
                : base(parent, "scan_listviewitem")
            {

            }

            public override void FillRow(int i4Position, PIListViewItem row)
            {
                var lvi = row.pData as CScanResultItem;

                PILabel lblBarcode = row.GetControl<PILabel>("lblBarcode");
                PILabel lblStatus = row.GetControl<PILabel>("lblStatus");
                PICheckBox chkSelected = row.GetControl<PICheckBox>("chkSelected");


                lblBarcode.pText = lvi.psBarcode;
                if (!string.IsNullOrEmpty(lvi.psStatusCode))
                {
                    // A non-empty status code has to be a key of pdicPositionStatusCodes, because
                    // the dictionary indexer throws KeyNotFoundException for unknown keys. A null
                    // or empty code leaves the label text unchanged.
                    lblStatus.pText = GetRes("OrderScanDetail_Status") + " " + CStatusCode.pdicPositionStatusCodes[lvi.psStatusCode].psDescription;
                }
                // Green marks only the Ok code; any other code, including an empty one, is shown
                // in red.
                if (lvi.psStatusCode == CStatusCode.pi4PackageUnitStatusOk)
                {
                    lblStatus.pColor = Color.Green;
                }
                else
                {
                    lblStatus.pColor = Color.Red;
                }
                chkSelected.pChecked = lvi.pbChecked;

                if (row.pbNew)
                {
                    // The handler reads row.pData at click time, so on a reused row it writes to
                    // the item shown at that moment. pbChecked is the flag SaveScanResults filters
                    // on.
                    chkSelected.Click += (a, b) => (row.pData as CScanResultItem).pbChecked = chkSelected.pChecked;
                }


            }

            private static void SetCheckColor(PIListViewItem lvi)
            {
                if ((lvi.pData as CScanResultItem).pbChecked)
                    lvi.SetBackgroundColor(Color.Orange);
                else
                {
                    lvi.SetBackgroundColor(Color.White);
                }
            }

            public string GetRes(string res)
            {
                return new PIResourceStrings().GetStringResource(res);
            }

            /// <summary>
            /// Follows the same key rule as the outer GetResourceFromDict, but takes the id as a
            /// string.
            /// </summary>
            public string GetResourceFromDict(string id, string section)
            {
                string s = "";
                if (id == "-1")
                {
                    s = GetRes(section + "0");
                }
                else
                {
                    s = GetRes(section + id);
                }
                return s;
            }
        }

        /// <summary>
        /// Data behind one order row: its order (null for the not-found row), the full barcode
        /// string, its index from fillOrderList, and the scanner results.
        /// </summary>
        class CScanOrderItem : PIListViewItemData
        {
            public COrder pOrder
            {
                get;
                set;
            }

            public string sAllBarcodeList
            {
                get;
                set;
            }

            public int iOrder
            {
                get;
                set;
            }
            public List<CBarcode> pcBarcodeList
            {
                get;
                set;
            }

            public CScanOrderItem(COrder order, string allBarcodeList, int orderID, List<CBarcode> cbarcodeList)
            {
                pcBarcodeList = cbarcodeList;
                pOrder = order;
                sAllBarcodeList = allBarcodeList;
                iOrder = orderID;
            }
        }

        /// <summary>
        /// One barcode row: the code, the status code that is shown and saved, and the tick that
        /// decides whether SaveScanResults stores it. bSave sets the initial tick.
        /// </summary>
        class CScanResultItem : PIListViewItemData
        {
            public string psBarcode
            {
                get;
                set;
            }

            public string psStatusCode
            {
                get;
                set;
            }

            public bool pbChecked
            {
                get;
                set;
            }

            public CScanResultItem(string sBarcode, string sStatusCode, bool bSave)
            {
                psBarcode = sBarcode;
                psStatusCode = sStatusCode;
                pbChecked = bSave;
            }
        }


    }
}
