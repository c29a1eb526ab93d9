/*
 * Shows which package-unit barcodes of a set of orders are still unscanned after a loading scan
 * and, once the user confirms, records a loading status for each package unit.
 * ShowScannedBarcodesForm stores the orders and the scanned CLoadingBarcode list, flattens the
 * orders' package units and shows the form. InitForm wires the buttons and calls UpdateScanView,
 * which compares the scanned barcodes with the package-unit barcodes and lists the missing ones.
 * The Save button reopens frmLoadingBarcode seeded with the application's scanned barcodes, and
 * its callback feeds the new list back into UpdateScanView. Ok starts a background thread that
 * writes the statuses, finishes the orders and refreshes the main menu badges, then clears the
 * application's scan lists and closes the form.
 */
using Android.OS;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using ThreadInterface;

namespace DalsaTor
{
    public class frmScanResultShortLoading : PIForm
    {
        /// <summary>
        /// List adapter for lstNotScanned that binds each row to the layout named
        /// "scan_listviewitem_short"; InitForm registers it by type through SetAdapterType.
        /// </summary>
        private class CBarcodeAdapter : PIDataAdapter
        {
            public CBarcodeAdapter(PIListView parent) : base(parent, "scan_listviewitem_short")
            {
            }

            public override void FillRow(int i4Position, PIListViewItem row)
            {
                // Each row's data is a CScanResultShortItem added by UpdateScanView; the as-cast
                // yields null for any other data type.
                CScanResultShortItem item = row.pData as CScanResultShortItem;
                row.GetControl<PILabel>("lblBarcode").pText = item.psBarcode;
            }

            private static void SetCheckColor(PIListViewItem lvi)
            {
                lvi.SetBackgroundColor(Color.White);
            }

            public string GetRes(string res)
            {
                PIResourceStrings strings = new PIResourceStrings();
                return strings.GetStringResource(res);
            }

            /// <summary>
            /// Builds a resource key by appending id to section, with "-1" mapped to the suffix
            /// "0": section "X" with id "-1" gives "X0", and id "7" gives "X7".
            /// </summary>
            public string GetResourceFromDict(string id, string section)
            {
                string ername = "";
                if (id == "-1")
                {
                    ername = GetRes(section + "0");
                }
                else
                {
                    ername = GetRes(section + id);
                }

                return ername;
            }
        }

        /// <summary>
        /// Row data carrying one unscanned package-unit barcode.
        /// </summary>
        private class CScanResultShortItem : PIListViewItemData
        {
            public string psBarcode { get; set; }

            public CScanResultShortItem(string sBarcode)
            {
                this.psBarcode = sBarcode;
            }
        }

        public List<CPackageUnit> pxlPackageUnits { get; set; }

        private PIButton btnOk;
        private PIButton btnCancel;
        private PIButton btnSaveStep;
        private PIListView lstNotScanned;

        /// <summary>
        /// Number of entries in the last barcode list passed to UpdateScanView; btnOk_Click treats
        /// zero as nothing scanned and closes without writing statuses.
        /// </summary>
        private int i4ScannedCount;
        private COrder m_order;
        private string m_sBarcodeList;
        private List<CScanResultShortItem> m_lItems;
        private PILabel lblInfo;
        private PILabel lblCurrentScan;
        private PIButton imgScanIcon = null;
        private bool m_bContextSet;
        private List<COrder> orders = null;
        private List<COrder> checkedSelectedOrders;
        private List<COrder> m_orders;
        public static List<PIListView> barcodeViews = null;
        /// <summary>
        /// Static, so each call to ShowScannedBarcodesForm replaces the list for every instance;
        /// InitForm reads it for the first fill of the list.
        /// </summary>
        public static List<CLoadingBarcode> m_pxlLoadingBarcodes;

        /// <summary>
        /// notScannedBarcodes is static, so it is replaced with a new list first; otherwise it
        /// would still hold entries from an earlier form. pxlPackageUnits becomes the flattened
        /// package units of all orders, so an order with three units and one with two give five
        /// entries.
        /// </summary>
        public static frmScanResultShortLoading ShowScannedBarcodesForm(
            PIForm parent,
            List<CLoadingBarcode> pxlBarcodes,
            List<COrder> orderList, COrder Context = null)
        {
            notScannedBarcodes = new List<string>();
            List<string> barcodes = new List<string>();
            frmScanResultShortLoading form = parent.CreateForm(typeof(frmScanResultShortLoading)) as frmScanResultShortLoading;
            form.pxlOrders = orderList;
            m_pxlLoadingBarcodes = pxlBarcodes;
            foreach (var item in m_pxlLoadingBarcodes)
            {
                barcodes.Add(item.psBarcode);
            }

            form.pxlPackageUnits = form.pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();

            form.m_order = Context;
            form.Show();
            form.m_bContextSet = (Context != null);
            return form;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override void InitForm()
        {
            lblCurrentScan = this.GetControl<PILabel>("lblCurrentScan");
            lblCurrentScan.pText = pScannedCount;

            btnOk = this.GetControl<PIButton>("btnAccept");

            btnSaveStep = this.GetControl<PIButton>("btnSaveScan");
            btnSaveStep.Click += new EventHandler(btnSaveStep_Click);

            btnCancel = this.GetControl<PIButton>("btnCancel");
            // Cancel, Ok and Save share mLastClickOrderTime, so a tap on any of them within 1000
            // ms of an accepted tap on another is ignored.
            btnCancel.Click += delegate (object s, EventArgs e)
            {
                if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000)
                {
                    return;
                }

                mLastClickOrderTime = SystemClock.ElapsedRealtime();
                this.StandardAlertBox("Scanübersicht beenden", "Wollen Sie die Scanübersicht beenden?\nAlle Änderungen werden verworfen.", PIAlertBox.EAlertBoxButtons.OkCancel, PIAlertBox.EDialogIcons.Information, delegate (AlertBoxEventArgs args)
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
                    {
                        // Cancelling clears only the application's pBarcodeScanned list and writes
                        // no status rows.
                        Application.pBarcodeScanned.Clear();
                        base.Close(false);
                        PIAlertBox.Close();
                    }
                    else
                    {
                        PIAlertBox.Close();
                    }
                }, -1);
            };

            btnOk.Click += new EventHandler(btnOk_Click);
            lstNotScanned = this.GetControl<PIListView>("lstNotScanned");
            lstNotScanned.SetAdapterType(typeof(CBarcodeAdapter));
            // The first fill uses the static list given to ShowScannedBarcodesForm.
            fillBarcodeList();
        }
        private void fillBarcodeList()
        {
            UpdateScanView(m_pxlLoadingBarcodes);
        }
        /// <summary>
        /// Empties the visible unscanned list without rebuilding it.
        /// </summary>
        public void FinishChanges(DatabaseLib.COrder order)
        {
            UpdateView();
        }

        private void UpdateView()
        {
            this.lstNotScanned.Clear();
        }

        /// <summary>
        /// Appends one CLoadingStatus per entry of pxlPackageUnits. A unit is marked
        /// pi4PackageUnitStatusMissing when its barcode is in notScannedBarcodes and OK otherwise.
        /// The order id is read through pu.pPosition.pOrder, so every unit needs its position and
        /// order loaded.
        /// </summary>
        private void FinishDataStatus(List<CLoadingStatus> statusList)
        {
            foreach (var pu in pxlPackageUnits)
            {
                CLoadingStatus Status = new CLoadingStatus();
                Status.pi4PUOId = pu.pi4OId;
                Status.pxtCreatedOn = DateTime.Now;
                Status.pi4OrderOId = pu.pPosition.pOrder.pi4OId;
                if (notScannedBarcodes.Contains(pu.psBarcode))
                {
                    Status.ps4StatusCode = CStatusCode.pi4PackageUnitStatusMissing;
                }
                else
                {
                    Status.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                }

                statusList.Add(Status);
            }
        }

        /// <summary>
        /// TransmitData calls this just before the form closes. The thread reads this form's
        /// pxlPackageUnits and pxlOrders and the static notScannedBarcodes, not the Application
        /// lists that TransmitData clears afterwards. The outer catch only sees failures in
        /// creating or starting the thread.
        /// </summary>
        private void FinishAllScanedOrders()
        {
            try
            {
                // The database work runs on a background thread, so the form closes before the
                // inserts finish. An exception thrown inside the thread is caught and logged there.
                new Thread(new ThreadStart(() =>
               {
                   try
                   {
                       var statusList = new List<CLoadingStatus>();
                       var kommisionierte = new List<COrder>();
                       FinishDataStatus(statusList);

                       // All statuses go in with one InsertAll under the database lock, before
                       // FinishLoadingScan runs on the orders.
                       using (CSQL.LockDb())
                       {
                           CSQL.pDBLocked.InsertAll(statusList);
                       }

                       COrder order = new COrder();
                       order.FinishLoadingScan(this.pxlOrders);

                       // This also runs on the background thread, after the database writes.
                       UpdateMainViewBadge(pxlOrders);
                   }
                   catch (Exception ex)
                   {
                       Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
                   }
               })).Start();
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
            }
        }

        public string pScannedCount;
        private long mLastClickTime;
        private long mLastClickOrderTime;

        /// <summary>
        /// Sets every order's badge state to Scan and writes them back with one UpdateAll under the
        /// database lock. It then asks the main menu to refresh both badges. A null list skips the
        /// database step but still refreshes the menu.
        /// </summary>
        private void UpdateMainViewBadge(List<COrder> ordersList)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Update scanned orders"));

            if (ordersList != null)
            {
                foreach (var order in ordersList)
                {
                    order.peOrderBadgeState = COrder.EOrderBadgeState.Scan;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.UpdateAll(ordersList);
                }
            }

            if (pParentForm is frmMainMenuWithOverlay)
            {
                var menu = pParentForm as frmMainMenuWithOverlay;
                menu.UpdateOrderBadge();
                menu.UpdateOrderLoadingScanBadge();
            }
            else
            {
                // When the parent is not the main menu, the menu is searched among all forms by
                // exact type, so a subclass would not match; if none is found, no badge is
                // refreshed.
                var menu = (frmMainMenuWithOverlay)this.pParentForm.AllForms().Where(f => f.GetType() == typeof(frmMainMenuWithOverlay)).FirstOrDefault();
                if (menu != null)
                {
                    menu.UpdateOrderBadge();
                    menu.UpdateOrderLoadingScanBadge();
                }
            }
        }

        private void UpdateAllScanedOrders()
        {
        }

        /// <summary>
        /// Opens frmLoadingBarcode to continue scanning. Its static m_pxlBarcodes and
        /// m_lAlreadyScanned are cleared and refilled from Application.pBarcodeScanned, so the
        /// scanner starts with every barcode scanned so far. It receives every order whose record
        /// state is not Deleted, not only this form's pxlOrders.
        /// </summary>
        private void btnSaveStep_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000)
            {
                return;
            }

            mLastClickOrderTime = SystemClock.ElapsedRealtime();
            UpdateAllScanedOrders();
            bar = (frmLoadingBarcode)this.CreateForm(typeof(frmLoadingBarcode));
            bar.isStartScan = false;
            // The scanner reports back through BarcodeReadingFinish, which closes it and refreshes
            // this view.
            bar.BarcodeReadingFinish = new Action<List<CLoadingBarcode>>(BarcodeReadingFinish);
            List<COrder> orders = null;
            using (CSQL.LockDb())
            {
                orders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
            }

            frmLoadingBarcode.m_lAlreadyScanned.Clear();
            frmLoadingBarcode.m_pxlBarcodes.Clear();

            foreach (var barvue in Application.pBarcodeScanned)
            {
                frmLoadingBarcode.m_pxlBarcodes.Add(barvue);
                frmLoadingBarcode.m_lAlreadyScanned.Add(barvue.psBarcode);
            }

            bar.pxlOrders = orders;
            bar.Show();
        }

        /// <summary>
        /// Uses its own 2000 ms guard on mLastClickTime, so a second report within two seconds of
        /// an accepted one is dropped. The scanner form is closed even when the list is null; only
        /// a non-null list refreshes the view. Exceptions are logged and not rethrown.
        /// </summary>
        private void BarcodeReadingFinish(List<CLoadingBarcode> lvxlIDs)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000)
            {
                return;
            }

            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Barcode reader finish"));
            try
            {
                if (bar != null)
                {
                    bar.Close(true);
                }

                if (lvxlIDs != null)
                {
                    UpdateScanView(lvxlIDs);
                }
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Barcode reader finish Exception:" + ex.StackTrace));
            }
        }
        /// <summary>
        /// Recomputes the unscanned list from a full scanned list, adding each package-unit barcode
        /// that is not in barcodes only once. Example: units A, B, B, C with scans A and X give the
        /// rows B and C and the label "2 / 4". The first number counts scan entries, including ones
        /// that match no unit, and the second counts package units.
        /// </summary>
        private void UpdateScanView(List<CLoadingBarcode> barcodes)
        {
            notScannedBarcodes.Clear();

            List<string> scannedBarcodes = new List<string>();
            foreach (var barcode in barcodes)
            {
                scannedBarcodes.Add(barcode.psBarcode);
            }

            if (pxlPackageUnits != null)
            {
            }
            else
            {
                // pxlPackageUnits is built here only when it is null. It is rebuilt from pxlOrders
                // below in every case, so the label and FinishDataStatus use the orders' current
                // units.
                pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
            }

            foreach (var pack in pxlPackageUnits)
            {
                if (!scannedBarcodes.Contains(pack.psBarcode) && !notScannedBarcodes.Contains(pack.psBarcode))
                {
                    notScannedBarcodes.Add(pack.psBarcode);
                }
            }

            this.pxlPackageUnits = pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList();
            // notScannedBarcodes is filled on the calling thread; only the count, the label and
            // the rows are set on the UI thread.
            this.RunOnUiThread(delegate
            {
                i4ScannedCount = barcodes.Count;
                lblCurrentScan.pText = barcodes.Count + " / " + pxlPackageUnits.Count;
                this.lstNotScanned.Clear();

                foreach (var pack in notScannedBarcodes)
                {
                    this.lstNotScanned.Add(new CScanResultShortItem(pack));
                }
            });
        }

        /// <summary>
        /// Returns a package count text. 1 gives the OrderScanDetail_Package text, 4 gives "4 "
        /// followed by the OrderScanDetail_MorePackages text, and 0 or any negative value gives the
        /// OrderScanDetail_NoPackages text.
        /// </summary>
        public string GetPositionCountString(int pack)
        {
            string erg = "";

            if (pack == 1)
            {
                erg = GetRes("OrderScanDetail_Package");
            }
            else if (pack > 1)
            {
                erg = pack.ToString() + " " + GetRes("OrderScanDetail_MorePackages");
            }
            else
            {
                erg = GetRes("OrderScanDetail_NoPackages");
            }

            return erg;
        }

        /// <summary>
        /// Static and shared by all instances: ShowScannedBarcodesForm resets it, UpdateScanView
        /// rebuilds it and FinishDataStatus reads it on the background thread.
        /// </summary>
        public static List<string> notScannedBarcodes;

        private void imgScanIcon_Click(object sender, EventArgs e)
        {
            this.m_order = null;
        }

        public List<COrder> pxlOrders;
        public bool isLoadingBarcode = false;

        private bool isLaunched = false;
        private bool isDataTransmitting = false;
        /// <summary>
        /// Both branches run the same sequence: start the status thread, clear the application's
        /// scanned-barcode lists, set pbRollcardIsFinish and close. With check true,
        /// isDataTransmitting is set and no exception is caught. With false, an exception is logged
        /// and the form can stay open.
        /// </summary>
        private void TransmitData(bool check)
        {
            if (check)
            {
                isDataTransmitting = true;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Finish All scanned orders and Transmit data"));
                this.FinishAllScanedOrders();
                Application.pScannedBarcodes.Clear();
                Application.pBarcodeScanned.Clear();
                Application.pbRollcardIsFinish = true;
                base.Close(false);
            }
            else
            {
                try
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Finish All scanned orders and Transmit data"));
                    this.FinishAllScanedOrders();
                    Application.pScannedBarcodes.Clear();
                    Application.pBarcodeScanned.Clear();
                    Application.pbRollcardIsFinish = true;
                    base.Close(false);
                }
                catch (Exception)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception  Transmit data"));
                }
            }
        }

        /// <summary>
        /// With at least one scan, a confirmation is shown with the same text either way.
        /// TransmitData gets true when rows for unscanned units remain and false when all units are
        /// scanned. With no scans, the application's lists are cleared and the form closes without
        /// writing any status.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000)
            {
                return;
            }

            mLastClickOrderTime = SystemClock.ElapsedRealtime();

            if (i4ScannedCount > 0)
            {
                if (this.lstNotScanned.pDataItems.Count() != 0)
                {
                    this.StandardAlertBox(GetRes("OrderFinishRollcardLabel"), GetRes("OrderFinishRollcard"), PIAlertBox.EAlertBoxButtons.OkCancel, PIAlertBox.EDialogIcons.Warning,
                        delegate (AlertBoxEventArgs args)
                        {
                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
                            {
                                this.TransmitData(true);
                                PIAlertBox.Close();
                            }
                            else
                            {
                                PIAlertBox.Close();
                            }
                        }, -1);
                }
                else
                {
                    this.StandardAlertBox(GetRes("OrderFinishRollcardLabel"), GetRes("OrderFinishRollcard"), PIAlertBox.EAlertBoxButtons.OkCancel, PIAlertBox.EDialogIcons.Warning,
                        delegate (AlertBoxEventArgs args)
                        {
                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Ok)
                            {
                                this.TransmitData(false);
                                PIAlertBox.Close();
                            }
                            else
                            {
                                PIAlertBox.Close();
                            }
                        }, -1);
                }
            }
            else
            {
                Application.pScannedBarcodes.Clear();
                Application.pBarcodeScanned.Clear();
                base.Close(false);
            }
        }

        public string GetRes(string res)
        {
            PIResourceStrings ressource = new PIResourceStrings();
            return ressource.GetStringResource(res);
        }

        /// <summary>
        /// Same key rule as the adapter's version, but with an int id: -1 gives section plus "0",
        /// and any other value is appended as is.
        /// </summary>
        public string GetResourceFromDict(int id, string section)
        {
            string ername = "";
            if (id == -1)
            {
                ername = GetRes(section + "0");
            }
            else
            {
                ername = GetRes(section + id.ToString());
            }

            return ername;
        }

        public override int FormTag
        {
            get { return 181; }
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        /// <summary>
        /// Scanner form opened by btnSaveStep_Click and closed in BarcodeReadingFinish.
        /// </summary>
        public frmLoadingBarcode bar;
        public static bool pbIsLoading;
    }
}
