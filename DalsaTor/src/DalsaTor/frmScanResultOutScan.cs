/*
 * Builds the loading-scan summary screen: it compares scanned package barcodes with the orders
 * stored in the local database, lets the user confirm or re-code each package, and finally writes
 * per-package loading statuses. Scanned barcodes are held in the static m_pxlBarcodes list and in
 * Application.pBarcodeScanned. fillOrderList and UpdateView sort each stored order into a ready
 * list or a missing list, and add one overload row when some barcode matched no package. The
 * nested COrderAdapter draws each order row and, for rows built with pbUpdate set, fills a
 * per-package CScanResultItem list that CBarcodeAdapter shows with a checkbox. UpdateDataStatus
 * and FinishDataStatus turn those rows into CLoadingStatus records: the save button stores them
 * and reopens the scanner, while OK runs FinishAllScanedOrders, clears the shared barcode
 * collections and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GUILayer;
using BaseLib;
using Android.OS;
using DatabaseLib;
using ThreadInterface;
using System.Threading;
using Android.Widget;
using System.Linq.Expressions;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    /// <summary>
    /// m_pxlBarcodes, barcodeViews and pbIsLoading are static, so every instance of this form
    /// shares them and they keep their contents after the form closes. Database access goes through
    /// CSQL.LockDb, taken around single queries or single writes, so the steps inside one method do
    /// not run as one locked unit.
    /// </summary>
    public class frmScanResultOutScan : PIForm
    {
        private PIButton btnOk;
        private PIButton btnCancel;
        private PIButton btnSaveStep;

        private PIListView lstOrdersOverload;
        private PIListView lstOrdersMissing;
        private PIListView lstOrdersReady;
        /// <summary>
        /// Order context. When it is set, psBarcodeList checks each barcode against this one order
        /// and lists its unscanned packages as missing. When it is null, the setter tries to derive
        /// an order or a group of orders from the database.
        /// </summary>
        private COrder m_order;
        /// <summary>
        /// Raw colon-separated barcode string last assigned to psBarcodeList; the getter returns it
        /// unchanged.
        /// </summary>
        private string m_sBarcodeList;
        /// <summary>
        /// Rebuilt on every psBarcodeList assignment: one entry per distinct scanned barcode,
        /// followed by one entry per expected package that was not scanned.
        /// </summary>
        private List<CScanResultItem> m_lItems;
        private PILabel lblInfo;
        private PIButton imgScanIcon;
        private bool m_bContextSet;
        /// <summary>
        /// Filled by the multi-order branch of psBarcodeList, or with every stored order by the
        /// overload branch of UpdateDataStatus when it is still null. Its first entry serves as the
        /// fallback owner of barcodes that belong to no package.
        /// </summary>
        private List<COrder> orders;
        /// <summary>
        /// Main order plus the orders that share its address CID. It stays null until psBarcodeList
        /// takes the multi-order branch or UpdateOrdersInList replaces it. Whether it is null
        /// decides which status rule psBarcodeList applies to each barcode.
        /// </summary>
        private List<COrder> checkedSelectedOrders;

        private List<COrder> m_orders;
        /// <summary>
        /// Inner barcode list views of the missing and overload rows. InitForm replaces the list,
        /// COrderAdapter.FillRow appends to it, and UpdateOrdersInList reads the checked rows from
        /// it.
        /// </summary>
        public static List<PIListView> barcodeViews;

        /// <summary>
        /// Scanner form opened by the save button; BarcodeReadingFinish closes it when it reports
        /// back.
        /// </summary>
        public frmLoadingBarcode bar;
        // Preventing double click on items
        private long mLastClickTime = 0;
        /// <summary>
        /// Shared by the cancel, save and OK buttons, so a tap on any one of them blocks all three
        /// for the next 1000 ms.
        /// </summary>
        private long mLastClickOrderTime = 0;
        /// <summary>
        /// Every barcode reported in this session, each with its pbFound flag. Entries with pbFound
        /// false make the form add the overload row. UpdateScanView appends newly reported barcodes
        /// to it.
        /// </summary>
        public static List<CLoadingBarcode> m_pxlBarcodes;
        private bool isLaunched;
        /// <summary>
        /// Detail form opened from a ready row; FinishChanges closes it and refreshes the lists.
        /// </summary>
        public frmFinishedScanOrders finishScan;
        // Preventing double transmit creating doubled timestamps and calling SAP multiple times
        private bool isDataTransmitting;
        public List<COrder> pxlOrders;
        /// <summary>
        /// Static flag passed on to frmFinishedScanOrders as pbLoadingScan when a ready order is
        /// opened.
        /// </summary>
        public static bool pbIsLoading;

        /// <summary>
        /// Creates the form through the parent and stores the barcodes in the static field, which
        /// also replaces the list seen by any other open instance. It then shows the form and
        /// records whether an order context was given. m_bContextSet is assigned only after Show
        /// has returned.
        /// </summary>
        public static frmScanResultOutScan ShowScannedBarcodesForm(PIForm parent, List<CLoadingBarcode> pxlBarcodes, COrder Context = null)
        {
            frmScanResultOutScan frm = parent.CreateForm(typeof(frmScanResultOutScan)) as frmScanResultOutScan;
            m_pxlBarcodes = pxlBarcodes;
            frm.m_order = Context;
            frm.Show(false);
            frm.m_bContextSet = Context != null;
            return frm;
        }

        // SD-2399
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            // Hands the framework the application's shared worker-thread list rather than a list
            // owned by this form.
            return Application.allWorkerThreads;
        }

        /// <summary>
        /// Assigning this property recomputes m_lItems from the barcode string. The getter only
        /// returns the last assigned string.
        /// </summary>
        public string psBarcodeList
        {
            get { return m_sBarcodeList; }
            set
            {
                m_sBarcodeList = value;
                // The value is split on ':' with empty parts dropped, and a leading "=4" is cut
                // off each part. For example, "=41234567::ABC:1234567" gives ["1234567", "ABC",
                // "1234567"], which later reduces to two distinct barcodes. The result list is
                // replaced before any lookup, so earlier items never survive a new assignment.
                m_lItems = new List<CScanResultItem>();
                // SD-2309 - remove all barcodes with preceding "=4"
                List<String> lBarcodes = m_sBarcodeList.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(s => s = s.StartsWith("=4") ? s.Substring(2) : s)
                    .ToList();
               
                // With no context, the order is inferred from the package units whose barcode was
                // scanned. First() throws InvalidOperationException when the split left no
                // entries, so this branch needs at least one barcode. That first barcode decides
                // which order counts as the main one.
                if (m_order == null)
                {
                    string first = lBarcodes.First();

                    //check if there are possible orders related to the barcodes in the DB
                    List<int> lPossibleOrders = null;
                    // The whole CPackageUnit table is read with ToList before filtering, so the
                    // Contains test and the walk to the owning order id run in memory on every
                    // package unit. Distinct keeps each order id once, even when several of its
                    // packages were scanned.
                    using (CSQL.LockDb())
                        lPossibleOrders = CSQL.pDBLocked.Table<CPackageUnit>()
                            .ToList()
                            .Where(pu => lBarcodes.Contains(pu.psBarcode))                         
                            .Select(pu => pu.pPosition.pOrder.pi4OId)
                            .Distinct().ToList();

                    // ToList returns an empty list rather than null, so a scan that matches no
                    // package still enters here with zero ids and takes the else branch.
                    if (lPossibleOrders != null)
                    {
                        // Exactly one matching order becomes the context. In that case
                        // checkedSelectedOrders is left as it was.
                        if (lPossibleOrders.Count == 1)
                        {
                            using (CSQL.LockDb())
                                m_order = CSQL.pDBLocked.Get<COrder>(lPossibleOrders.First());
                        }
                        else
                        {
                            // Zero or several candidate orders: there is no single context.
                            // checkedSelectedOrders is rebuilt from scratch, and with zero ids it
                            // ends as an empty list.
                            m_order = null;
                            // SD-2264 - filter orders, show all that have barcodes related to the pu barcodes
                            using (CSQL.LockDb())
                            orders = CSQL.pDBLocked.Table<COrder>().Where 
                                (p => lPossibleOrders.Contains(p.pi4OId)).ToList();
                            // Address CID of the main order: the sender's for Pickup orders and
                            // the recipient's for all other order types. Later orders join the
                            // group only when their own CID, chosen the same way, is equal to it.
                            var nameAdress = "";
                            checkedSelectedOrders = new List<COrder>();
                            // Grouping needs at least two loaded orders; otherwise
                            // checkedSelectedOrders stays empty.
                            if(orders != null && orders.Count > 1)
                            {
                                
                                // Position in orders of the first order that owns the first
                                // scanned barcode. If no order owns it, the loop runs to the end,
                                // the index equals orders.Count, nameAdress stays empty and
                                // nothing is selected.
                                int indexOfMainOrder = 0;
                                if(checkedSelectedOrders.Count == 0)
                                {
                                    bool isFind = false;
                                    foreach(var item in orders)
                                    {
                                        // The first package unit that matches selects its order,
                                        // records the CID and breaks out of the package loop;
                                        // isFind then stops the order loop before the index is
                                        // raised. For example, with orders [A, B, C] and the first
                                        // barcode in B, A raises the index to 1 and B stops it
                                        // there.
                                        foreach(var pu in item.pxlPackageUnits)
                                        {
                                            if(pu.psBarcode == first)
                                            {
                                                checkedSelectedOrders.Add(item);
                                                isFind = true;
                                                if(item.peOrderType == COrder.EOrderType.Pickup)
                                                {
                                                    nameAdress = item.pSenderAddress.psCID;
                                                }
                                                else
                                                {
                                                    nameAdress = item.pRecipientAddress.psCID;
                                                }
                                                break;
                                            }
                                        }
                                        if (isFind)
                                            break;

                                        indexOfMainOrder++;
                                    }
                                }
                                
                                //ADD OTHER ORDERS
                                var orderCounter = 0;
                                // Adds the other orders that share the main order's address CID.
                                // orderCounter is raised once per order, so it stays equal to the
                                // outer index and the skip for indexOfMainOrder hits the main order.
                                foreach(var item in orders)
                                {
                                    if(orderCounter == indexOfMainOrder)
                                    {
                                        orderCounter++;
                                        continue;
                                    }
                                    orderCounter++;
                                    // The CID comparison below does not use the loop variable, so
                                    // this loop only repeats the same test once per selected order
                                    // until it matches. With an empty selection no order can be
                                    // added.
                                    foreach (var it in checkedSelectedOrders)
                                    {
                                        var compareNameAdress = "";
                                        if (item.peOrderType == COrder.EOrderType.Pickup)
                                        {
                                            compareNameAdress = item.pSenderAddress.psCID;
                                        }
                                        else
                                        {
                                            compareNameAdress = item.pRecipientAddress.psCID;
                                        }
                                        if (compareNameAdress == nameAdress)
                                        {
                                            // An order whose psReference is already in the group
                                            // is not added a second time.
                                            if (checkedSelectedOrders.Any(c => c.psReference == item.psReference))
                                            {
                                                break;
                                            }
                                            // The break right after Add matters because
                                            // checkedSelectedOrders is the collection being
                                            // enumerated; going on to the next MoveNext after
                                            // changing it would throw InvalidOperationException.
                                            checkedSelectedOrders.Add(item);
                                            break;
                                        }
                                    }
                                }
                            }
                            
                        }
                    }
                }

                // Distinct gives one result row per barcode, even when the same package was
                // scanned several times.
                foreach (string barcode in lBarcodes.Distinct())
                {
                    string sBarcode = barcode;
                    bool save = true;
                    // A barcode shorter than 7 characters, or containing any non-digit, gets save
                    // = false. That value becomes the row's pbChecked, so the row starts unticked
                    // and is left out when statuses are written. For example, "123456" is unticked
                    // and "1234567" is ticked.
                    if ((sBarcode.Length < 7) || (sBarcode.Any(c => c < '0' || c > '9')))
                        save = false;

                    // result applies only when checkedSelectedOrders is null. It is Overcount when
                    // a context order exists and lacks this barcode, and Ok otherwise, including
                    // when there is no context at all.
                    string result;

                    // No existing order to compare scanned packages
                    if (m_order != null && m_order.pxlPackageUnits.Any(pu => pu.psBarcode == sBarcode) == false)
                        result = CStatusCode.pi4PackageUnitStatusOvercount;

                    else
                        result = CStatusCode.pi4PackageUnitStatusOk;

                    string loadingStatus = "";

                    // A non-null selection, even an empty one, overrides result. With an empty
                    // selection every barcode is marked OtherOrder.
                    if (checkedSelectedOrders != null)
                    {

                        bool isIn = false;
                        foreach (var item in checkedSelectedOrders)
                        {
                            foreach (var tpu in item.pxlPackageUnits)
                            {
                                if (tpu.psBarcode == sBarcode)
                                {
                                    // A package's newest loading status is reused only when it has
                                    // one and its status type is still Default. Packages marked
                                    // Scan or Manuell fall back to Ok below.
                                    if (tpu.pbLoadingStatusExists && tpu.pePuStatusType == CPackageUnit.EPUStatusType.Default)
                                    {
                                        loadingStatus = tpu.pxlLoadingStatus.LastOrDefault().ps4StatusCode;
                                    }
                                    isIn = true;
                                    break;
                                }
                            }
                            if (isIn)
                                break;
                        }

                        // A barcode found in a selected order gets the reused status or Ok. A
                        // barcode found in none of them is flagged OtherOrder.
                        if (isIn)
                        {
                            if (!string.IsNullOrEmpty(loadingStatus)) // status im packageunit vorhanden
                            {
                                m_lItems.Add(new CScanResultItem(sBarcode, loadingStatus, save));
                                loadingStatus = "";
                            }
                            else
                                m_lItems.Add(new CScanResultItem(sBarcode, CStatusCode.pi4PackageUnitStatusOk, save));
                        }
                        else
                            m_lItems.Add(new CScanResultItem(sBarcode, CStatusCode.pi4PackageUnitStatusOtherOrder, save));
                    }
                    else

                        m_lItems.Add(new CScanResultItem(sBarcode, result, save));
                }
                List<CPackageUnit> lMissingItems;

               

                // Missing rows are appended after the scanned rows and always start ticked.
                // Example: a context order with packages 1111111 and 2222222, where only 1111111
                // was scanned, yields [1111111 Ok, 2222222 Missing].
                if (m_order != null)
                {
                    foreach ( var ea in m_order.pxlPackageUnits.Where(c => !lBarcodes.Contains(c.psBarcode)))
                        m_lItems.Add(new CScanResultItem(ea.psBarcode, 
                            CStatusCode.pi4PackageUnitStatusMissing, true));
                }
                else if(checkedSelectedOrders != null || checkedSelectedOrders.Count > 0)
                {
                    // Without a context, each selected order adds its own unscanned packages, so a
                    // package is listed once per selected order that holds it.
                    foreach(var item in checkedSelectedOrders)
                    {
                        lMissingItems = item.pxlPackageUnits.Where(c => !lBarcodes.Contains(c.psBarcode)).ToList();
                        foreach (var it in lMissingItems)
                            m_lItems.Add(new CScanResultItem(it.psBarcode,
                            CStatusCode.pi4PackageUnitStatusMissing, true));
                    }
                }


            }
        }


        /// <summary>
        /// Binds the controls by their layout ids, wires the buttons and lists, and ends with
        /// fillOrderList. The adapter types must be set first because fillOrderList adds rows right
        /// away.
        /// </summary>
        public override void InitForm()
        {
            btnOk = GetControl <PIButton>("btnAccept");

            btnSaveStep = GetControl<PIButton>("btnSaveScan");
            btnSaveStep.Click += btnSaveStep_Click;
            
            btnCancel = GetControl<PIButton>("btnCancel");
            btnCancel.Click += (a, b) =>
            {
                // ElapsedRealtime counts milliseconds since boot, so the 1000 ms guard is not
                // affected by changes to the wall clock.
                if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000) { return; }
                mLastClickOrderTime = SystemClock.ElapsedRealtime();
                StandardAlertBox("Scanübersicht beenden", "Wollen Sie die Scanübersicht beenden?\nAlle Änderungen werden verworfen.", 
                    PIAlertBox.EAlertBoxButtons.PIAlertBoxButtonOKCancel, PIAlertBox.EDialogIcons.Question,
                    new Action<AlertBoxEventArgs>(
                delegate (AlertBoxEventArgs args)
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlertBoxButtonOK)
                    {
                        // Confirming clears the application-wide scanned list before the form and
                        // the dialog close, so no scans from this session remain in that
                        // collection.
                        Application.pBarcodeScanned.Clear();
                        Close(false);
                        PIAlertBox.Close();
                            
                    }
                    else
                        PIAlertBox.Close();
  

                }));
            };

            btnOk.Click += btnOk_Click;

            lstOrdersOverload = GetControl<PIListView>("lstOrdersOverload");
            // All three lists share COrderAdapter, which picks each row's layout from the item's
            // pePUStatus.
            lstOrdersOverload.SetAdapterType(typeof(COrderAdapter));

            lstOrdersMissing = GetControl<PIListView>("lstOrdersMissing");
            lstOrdersMissing.SetAdapterType(typeof(COrderAdapter));

            lstOrdersReady = GetControl<PIListView>("lstOrdersReady");
            lstOrdersReady.SetAdapterType(typeof(COrderAdapter));
            // Only the ready list reacts to a tap on the whole order row. Rows in the other lists
            // react to taps on their inner barcode rows instead.
            lstOrdersReady.ItemClicked += readyItem_clicked;

            // A fresh static list is created here; CBarcodeAdapter views are registered into it as
            // the order rows are filled.
            barcodeViews = new List<PIListView>();
  
            fillOrderList();
        }

        /// <summary>
        /// Callback handed to frmFinishedScanOrders. It closes that form and rebuilds the three
        /// lists with UpdateView.
        /// </summary>
        public void FinishChanges(COrder order)
        {
            if (finishScan != null)
                finishScan.Close(false);
            UpdateView();
        }

        /// <summary>
        /// Same layout as fillOrderList, but an order counts as ready when each of its packages has
        /// a newest loading status equal to Ok. Example: three packages whose newest codes are Ok,
        /// Ok, Missing give scanned = 2 ≠ 3, so the order goes to the missing list. An order with
        /// no packages has 0 == 0 and counts as ready.
        /// </summary>
        private void UpdateView()
        {
            lstOrdersReady.Clear();
            lstOrdersMissing.Clear();
            lstOrdersOverload.Clear();


            List<COrder> lOrdersMissing = new List<COrder>();
            List<COrder> lOrdersReady = new List<COrder>();
            List<CPackageUnit> lMissingItems = new List<CPackageUnit>();
            List<COrder> orders = new List<COrder>();
            using (CSQL.LockDb())
            {
                orders = CSQL.pDBLocked.Table<COrder>().ToList();

                
            }
            if(orders != null)
            {
                
                foreach(var item in orders)
                {
                    var pakete = item.pxlPackageUnits.ToList();
                    int scanned = 0;
                    foreach (var pu in pakete)
                    {
                        var status = pu.pxlLoadingStatus.LastOrDefault();
                        if (status != null && status.ps4StatusCode == CStatusCode.pi4PackageUnitStatusOk)
                            scanned++;
                    }
                    if(scanned == pakete.Count)
                    {
                        // The chosen view type is written back to the database, one lock per
                        // order.
                        item.peOrderViewType = COrder.EOrderViewType.NORMAL;
                        using (CSQL.LockDb())
                            CSQL.pDBLocked.Update(item);
                        lOrdersReady.Add(item);
                    }
                    else
                    {
                        item.peOrderViewType = COrder.EOrderViewType.MISSING;
                        using (CSQL.LockDb())
                            CSQL.pDBLocked.Update(item);
                        lOrdersMissing.Add(item);
                    }
                }

                // i becomes the row's iOrder. The overload row always gets 0, and the missing and
                // ready lists each count again from 0.
                int i = 0;

                // The overload row exists only while some entry in m_pxlBarcodes has pbFound
                // false. It carries no order. Rows here are built with pbUpdate true, so FillRow
                // computes their result lists.
                if (m_pxlBarcodes.Where(p => p.pbFound == false).Count() > 0)
                    lstOrdersOverload.Add(new CScanOrderItem(null, Application.pBarcodeScanned, i,
                        CScanOrderItem.EPackagUnitStatus.OVERLOAD, true));

                //add orders with packages missing
                i = 0;
                foreach (COrder o in lOrdersMissing)
                {
                    lstOrdersMissing.Add(new CScanOrderItem(o, Application.pBarcodeScanned, i,
                        CScanOrderItem.EPackagUnitStatus.DMG_MISSING, true));
                    i++;
                }

                //Add orders with all packages scanned 
                i = 0;
                foreach (COrder o in lOrdersReady)
                {
                    lstOrdersReady.Add(new CScanOrderItem(o, Application.pBarcodeScanned, i,
                        CScanOrderItem.EPackagUnitStatus.FULLREADY, true));
                    i++;
                }
                // The parent container of an empty list is hidden so that no blank section
                // appears.
                if (lstOrdersOverload.pDataItems.Count() == 0)
                    lstOrdersOverload.pParent.pbVisible = false;
                else
                    lstOrdersOverload.pParent.pbVisible = true;

                if (lstOrdersMissing.pDataItems.Count() == 0)
                    lstOrdersMissing.pParent.pbVisible = false;
                else
                    lstOrdersMissing.pParent.pbVisible = true;

                if (lstOrdersReady.pDataItems.Count() == 0)
                    lstOrdersReady.pParent.pbVisible = false;
                else
                    lstOrdersReady.pParent.pbVisible = true;
            }
        }


        /// <summary>
        /// Opens the detail form only for orders whose view type is NORMAL. It passes the order,
        /// the FinishChanges callback and the static loading flag, and keeps the form in finishScan
        /// so the callback can close it.
        /// </summary>
        private void readyItem_clicked(PIListViewItem item)
        {
            CScanOrderItem scanner = (CScanOrderItem)item.pData;
            if (scanner.pOrder.peOrderViewType == COrder.EOrderViewType.NORMAL)
            {
                finishScan = (frmFinishedScanOrders)CreateForm(typeof(frmFinishedScanOrders));
                finishScan.pOrder = scanner.pOrder;
                finishScan.FinishChanges = FinishChanges;
                finishScan.pbLoadingScan = pbIsLoading;

                finishScan.Show(false);

            }
        }

        /// <summary>
        /// Reads each row back from the list's adapter by index and appends one CLoadingStatus per
        /// checked result item to statusList; the caller writes the whole list. For rows with an
        /// order it also stores the view type. For the overload row it may insert new package
        /// units.
        /// </summary>
        private void UpdateDataStatus(PIListView orderList, List<CLoadingStatus> statusList, COrder.EOrderViewType type)
        {
            List<CScanOrderItem> orders = new List<CScanOrderItem>();
            for (int i = 0; i < orderList.pAdapter.Count; i++)
            {
                orders.Add(orderList.pAdapter.GetItem(i) as CScanOrderItem);
            }
            for (int i = 0; i < orders.Count; i++)
            {
                COrder item = orders[i].pOrder;
                // The MISSING and NORMAL branches differ only in the view type they write. A
                // checked row gives a status only if its barcode belongs to a package of that
                // order. The timestamp is DateTime.Now, in local time.
                if (item != null && type == COrder.EOrderViewType.MISSING)
                {
                    item.peOrderViewType = type;
                    using (CSQL.LockDb())
                        CSQL.pDBLocked.Update(item);

                    var lResult = orders[i].pResultList;
                    if (lResult != null)
                    {
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            CLoadingStatus l = new CLoadingStatus();

                            var packageUnit = orders[i].pOrder.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).FirstOrDefault();
                            if (packageUnit != null)
                            {
                                l.pxtCreatedOn = DateTime.Now;
                                l.pi4PUOId = packageUnit.pi4OId;
                                l.pi4OrderOId = orders[i].pOrder.pi4OId;
                                l.ps4StatusCode = resultItem.pi4StatusCode;
                                statusList.Add(l);
                            }
                        }
                    }
                }
                else if (item != null && type == COrder.EOrderViewType.NORMAL)
                {
                    item.peOrderViewType = type;
                    using (CSQL.LockDb())
                        CSQL.pDBLocked.Update(item);
                    var lResult = orders[i].pResultList;
                    if (lResult != null)
                    {
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            var packageUnit = orders[i].pOrder.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).FirstOrDefault();
                            if (packageUnit != null)
                            {
                                CLoadingStatus l = new CLoadingStatus();
                                l.pxtCreatedOn = DateTime.Now;
                                l.pi4PUOId = packageUnit.pi4OId;
                                l.pi4OrderOId = orders[i].pOrder.pi4OId;
                                l.ps4StatusCode = resultItem.pi4StatusCode;
                                statusList.Add(l);
                            }
                        }
                    }
                }
                else if (type == COrder.EOrderViewType.OVERLOAD)
                {
                    var lResult = orders[i].pResultList;
                    if (lResult != null)
                    {
                        COrder o = null;
                        CPosition pos = null;
                        if (item != null)
                        {
                            o = item;
                            pos = item.pxlPositions.FirstOrDefault();
                        }
                        else
                        {
                            if (this.orders == null)
                                using (CSQL.LockDb())
                                    this.orders = CSQL.pDBLocked.Table<COrder>().ToList();

                            o = this.orders.FirstOrDefault();
                            pos = o.pxlPositions.FirstOrDefault();
                        }
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            CLoadingStatus l = new CLoadingStatus();
                            if (o != null && pos != null)
                            {
                                // For each checked barcode a new CPackageUnit is inserted under
                                // the chosen position. The status is then tied to the last package
                                // of the owner order that carries this barcode.
                                CPackageUnit p = new CPackageUnit();
                                p.psBarcode = resultItem.psBarcode;
                                p.pi4PositionOId = pos.pi4OId;
                                using (CSQL.LockDb())
                                    CSQL.pDBLocked.Insert(p);
                                CPackageUnit pu = o.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).LastOrDefault();
                                if (pu != null)
                                {
                                    l.pi4PUOId = pu.pi4OId;
                                    l.pxtCreatedOn = DateTime.Now;
                                    l.pi4OrderOId = o.pi4OId;
                                    l.ps4StatusCode = resultItem.pi4StatusCode;
                                    statusList.Add(l);
                                }

                            }
                        }
                    }
                }
                else
                {
                    var lResult = orders[i].pResultList;
                    if (lResult != null)
                    {
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            CPackageUnit pu = null;

                            using (CSQL.LockDb())
                                pu = CSQL.pDBLocked.Table<CPackageUnit>().Where(p => p.psBarcode == resultItem.psBarcode).FirstOrDefault();

                            if (pu == null)
                            {
                                pu = new CPackageUnit();
                                pu.pi4PositionOId = this.orders.FirstOrDefault() != null ? this.orders.FirstOrDefault().pxlPositions.First().pi4OId : 0;
                                pu.psBarcode = resultItem.psBarcode;
                                using (CSQL.LockDb())
                                    CSQL.pDBLocked.Insert(pu);
                            }

                            CLoadingStatus l = new CLoadingStatus();
                            if (pu != null)
                            {
                                l.pxtCreatedOn = DateTime.Now;
                                l.pi4PUOId = pu.pi4OId;
                                l.pi4OrderOId = this.orders.FirstOrDefault().pi4OId;
                                l.ps4StatusCode = resultItem.pi4StatusCode;
                                statusList.Add(l);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like UpdateDataStatus, but also adds each row's order to orders, which the caller
        /// later uses for FinishLoadingScan and the badges. Ready orders here ignore the checkboxes
        /// entirely.
        /// </summary>
        private void FinishDataStatus(PIListView orderList, List<CLoadingStatus> statusList, List<COrder> orders, COrder.EOrderViewType type)
        {
            List<CScanOrderItem> lOrderList = new List<CScanOrderItem>();

            for (int i = 0; i < orderList.pAdapter.Count; i++)
            {
                lOrderList.Add(orderList.pAdapter.GetItem(i) as CScanOrderItem);
            }

            for (int i = 0; i < lOrderList.Count; i++)
            {
                COrder item = lOrderList[i].pOrder;
                if (item != null )
                    orders.Add(item);

                if (item != null && type == COrder.EOrderViewType.MISSING)
                {
                    item.peOrderViewType = type;
                    using (CSQL.LockDb())
                        CSQL.pDBLocked.Update(item);

                    var lResult = lOrderList[i].pResultList;
                    if (lResult != null)
                    {
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            CLoadingStatus l = new CLoadingStatus();

                            var packageUnit = lOrderList[i].pOrder.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).FirstOrDefault();
                            if (packageUnit != null)
                            {
                                l.pi4PUOId = packageUnit.pi4OId;
                                l.pxtCreatedOn = DateTime.Now;
                                l.pi4OrderOId = lOrderList[i].pOrder.pi4OId;
                                l.ps4StatusCode = resultItem.pi4StatusCode;
                                statusList.Add(l);
                            }
                        }
                    }
                }
                else if (type == COrder.EOrderViewType.NORMAL)
                {
                    // Each package whose barcode occurs in the row's sAllBarcodeList gets an Ok
                    // status. Example: packages 1111111 and 2222222, both present among the scans,
                    // give two Ok records, whatever their checkboxes show.
                    item.peOrderViewType = type;
                    using (CSQL.LockDb())
                        CSQL.pDBLocked.Update(item);
                    foreach (var itemPu in lOrderList[i].pOrder.pxlPackageUnits)
                    {
                        var availableBarcode = lOrderList[i].sAllBarcodeList.Where(s => s.psBarcode == itemPu.psBarcode).FirstOrDefault();
                        if(availableBarcode != null)
                        {
                            CLoadingStatus l = new CLoadingStatus();
                            l.pxtCreatedOn = DateTime.Now;
                            l.pi4OrderOId = lOrderList[i].pOrder.pi4OId;
                            l.pi4PUOId = itemPu.pi4OId;
                            l.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                            statusList.Add(l);
                        }
                    }
                }
                else if (item == null && type == COrder.EOrderViewType.OVERLOAD)
                {
                    var lResult = lOrderList[i].pResultList;
                    if (lResult != null)
                    {
                        COrder o = null;
                        CPosition pos = null;
                        if (item != null)
                        {
                            o = item;
                            pos = item.pxlPositions.FirstOrDefault();
                        }
                        else
                        {
                            o = orders.FirstOrDefault();
                            pos = o.pxlPositions.FirstOrDefault();
                        }
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            CLoadingStatus l = new CLoadingStatus();
                            if (o != null && pos != null)
                            {
                                CPackageUnit p = new CPackageUnit();
                                p.psBarcode = resultItem.psBarcode;
                                p.pi4PositionOId = pos.pi4OId;
                                using (CSQL.LockDb())
                                    CSQL.pDBLocked.Insert(p);
                                CPackageUnit pu = o.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).LastOrDefault();
                                if (pu != null)
                                {
                                    l.pi4PUOId = pu.pi4OId;
                                    l.pi4OrderOId = o.pi4OId;
                                    l.pxtCreatedOn = DateTime.Now;
                                    l.ps4StatusCode = resultItem.pi4StatusCode;
                                    statusList.Add(l);
                                }

                            }
                        }
                    }
                }
                else
                {
                    var lResult = lOrderList[i].pResultList;
                    if (lResult != null)
                    {
                        foreach (var resultItem in lResult.Where(it => it.pbChecked))
                        {
                            CPackageUnit pu = null;

                            using (CSQL.LockDb())
                                pu = CSQL.pDBLocked.Table<CPackageUnit>().Where(p => p.psBarcode == resultItem.psBarcode).FirstOrDefault();

                            if (pu == null)
                            {
                                pu = new CPackageUnit();
                                pu.psBarcode = resultItem.psBarcode;
                                using (CSQL.LockDb())
                                    CSQL.pDBLocked.Insert(pu);
                            }

                            CLoadingStatus l = new CLoadingStatus();
                            if (pu != null)
                            {
                                l.pxtCreatedOn = DateTime.Now;
                                l.pi4PUOId = pu.pi4OId;
                                l.pi4OrderOId = pu.pPosition.pi4OrderOId;
                                l.ps4StatusCode = resultItem.pi4StatusCode;
                                statusList.Add(l);
                            }

                        }
                    }
                }
            }
        }



        /// <summary>
        /// The call order Missing, Ready, Overload decides which order receives the overcount
        /// barcodes in FinishDataStatus. All statuses are inserted in one InsertAll call before
        /// FinishLoadingScan and the badge update. Exceptions are only logged, so TransmitData goes
        /// on to clear and close even after a failure here.
        /// </summary>
        private void FinishAllScanedOrders()
        {
            try
            {
                List<CLoadingStatus> statusList = new List<CLoadingStatus>();
                List<COrder> orderList = new List<COrder>();

                FinishDataStatus(lstOrdersMissing, statusList, orderList, COrder.EOrderViewType.MISSING);
                FinishDataStatus(lstOrdersReady, statusList, orderList, COrder.EOrderViewType.NORMAL);
                FinishDataStatus(lstOrdersOverload, statusList, orderList, COrder.EOrderViewType.OVERLOAD);


                using (CSQL.LockDb())
                    CSQL.pDBLocked.InsertAll(statusList, true);

                // Loading Scan-Status aktualisieren.
                COrder transmitProxy = new COrder();
                // A fresh COrder serves only as the receiver for FinishLoadingScan over the
                // collected orders.
                transmitProxy.FinishLoadingScan(orderList);
                UpdateMainViewBadge(orderList);
            }
            catch (Exception e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + e.StackTrace ));
            }
        }
        // Update Badge in Main View ohne vorher zu transmitten
        private void UpdateMainViewBadge(List<COrder> ordersList)
        {
            // Sets the badge state to Scan on each finished order and saves them together; this
            // transmits nothing. A null list skips the save, but the parent badges are still
            // refreshed.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update scanned orders"));
            if (ordersList != null)
            {
                foreach (var order in ordersList)
                {
                    order.peOrderBadgeState = COrder.EOrderBadgeState.Scan;
                }

                using (CSQL.LockDb())
                    CSQL.pDBLocked.UpdateAll(ordersList, true);
            }

            // Badge counters are refreshed only when this form was opened from
            // frmMainMenuWithOverlay.
            if (pParentForm is frmMainMenuWithOverlay)
            {
                var parent = pParentForm as frmMainMenuWithOverlay;
                parent.UpdateOrderBadge();
                parent.UpdateOrderLoadingScanBadge();
            }
        }

        /// <summary>
        /// Alle Datenstatus speichern
        /// </summary>
        private void UpdateAllScanedOrders()
        {
            // Collects statuses from all three lists and inserts them in one call. It runs after
            // every fillOrderList and before the scanner reopens, and each run inserts new rows
            // rather than replacing earlier ones.
            List<CLoadingStatus> statusList = new List<CLoadingStatus>();
            UpdateDataStatus(lstOrdersMissing, statusList, COrder.EOrderViewType.MISSING);
            UpdateDataStatus(lstOrdersReady, statusList, COrder.EOrderViewType.NORMAL);
            UpdateDataStatus(lstOrdersOverload, statusList, COrder.EOrderViewType.OVERLOAD);

            using (CSQL.LockDb())
                CSQL.pDBLocked.InsertAll(statusList, true);
        }

        /// <summary>
        /// Stores the current statuses, then reopens the scanner with isStartScan false, preloaded
        /// with this session's barcodes. New scans come back through BarcodeReadingFinish.
        /// </summary>
        private void btnSaveStep_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000) { return; }
            mLastClickOrderTime = SystemClock.ElapsedRealtime();


            // Speichert die Orders mit alle Packeten
            UpdateAllScanedOrders();

            bar = (frmLoadingBarcode)CreateForm(typeof(frmLoadingBarcode));
                       
            bar.isStartScan = false;
            bar.BarcodeReadingFinish = BarcodeReadingFinish;

            List<COrder> list = null;
            using (CSQL.LockDb())
                list = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Deleted).ToList();
            
            // The scanner's static lists are emptied before being refilled from
            // Application.pBarcodeScanned, so barcodes from earlier sessions do not carry over.
            // One list gets the barcode objects and the other gets their strings.
            frmLoadingBarcode.m_lAlreadyScanned.Clear();
            frmLoadingBarcode.m_pxlBarcodes.Clear();
            
            foreach (CLoadingBarcode barcode in Application.pBarcodeScanned)
            {
                frmLoadingBarcode.m_pxlBarcodes.Add(barcode);
                frmLoadingBarcode.m_lAlreadyScanned.Add(barcode.psBarcode);
            }
            bar.pxlOrders = list;
            bar.FormClosed += BarocdeForm_closed;
            bar.Show(false);
        }

        private void BarocdeForm_closed(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// VISUELL in der Liste die Barcodes als gescannt anzeigen.
        /// </summary>
        /// <param name="barcodes"></param>
        private void UpdateScanView( List<CLoadingBarcode> barcodes)
        {
            // Marks the first stored package unit matching each reported barcode as Scan, one lock
            // per barcode. Reported barcodes not yet in m_pxlBarcodes, as judged by
            // CLoadingBarcode equality, are then appended. Finally the lists are rebuilt.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update Scan View Barcode Count=" + barcodes.Count));

            //get all new scans
            foreach (var barcode in barcodes)
            {
                using (CSQL.LockDb())
                {
                    var packageUnit = CSQL.pDBLocked.Table<CPackageUnit>().Where(p => p.psBarcode == barcode.psBarcode).FirstOrDefault();
                    if(packageUnit!= null)
                    {
                            packageUnit.pePuStatusType = CPackageUnit.EPUStatusType.Scan;
                            CSQL.pDBLocked.Update(packageUnit);
                    }
                }

            }

            List<CLoadingBarcode> item = new List<CLoadingBarcode>();
            foreach (CLoadingBarcode barcode in barcodes)
            {
                if (m_pxlBarcodes.Contains(barcode) == false)
                {
                    item.Add(barcode);
                }
            }
            if (item.Count > 0)
            {
                foreach (CLoadingBarcode b in item)
                {
                    m_pxlBarcodes.Add(b);
                }
            }

            fillOrderList();
        }

       
        // Diese Methode wird nach dem Scannen aufgerufen, um die Scanliste zu aktualisieren
        // VISUEL !!!
        public void BarcodeReadingFinish(List<CLoadingBarcode> barcodes)
        {
            // Has its own 2000 ms guard, separate from the button timer. A second report within
            // that window is dropped entirely, including its barcodes.
            if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000) { return; }
            mLastClickTime = SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode reader finish"));


            try
            {
                // The scanner form is closed before the view is updated. A null barcode list still
                // closes it but changes nothing else.
                if (bar != null)
                    bar.Close(true);


                if (barcodes != null)
                {
                    UpdateScanView(barcodes);
                }


            }
            catch (System.Exception e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Barcode reader finish Exception:" + e.StackTrace));
            }


        }

        /// <summary>
        /// Replaces checkedSelectedOrders with a copy of m_orders, so m_orders must not be null.
        /// Then, for each checked row in every registered barcode view, it adds one CStatus per
        /// selected order holding that barcode; a barcode present in two selected orders gives two
        /// records. These records carry no order id, unlike the CLoadingStatus records elsewhere.
        /// </summary>
        public void UpdateOrdersInList()
        {
            List<COrder> oList = new List<COrder>();

            foreach(var item in m_orders)
            {
                oList.Add(item);
            }

            checkedSelectedOrders = oList;

            List<CStatus> lStatusList = new List<CStatus>();

            foreach(PIListView barcodeView in barcodeViews)
            {
                List<CScanResultItem> lItems = new List<CScanResultItem>();
                for (int i = 0; i < barcodeView.pAdapter.Count; i++)
                {
                    lItems.Add(barcodeView.pAdapter.GetItem(i) as CScanResultItem);
                }
                using (var e = lItems.Where(it => it.pbChecked).GetEnumerator())
                {
                    while (e.MoveNext())
                    {
                        var item = e.Current;

                        if(checkedSelectedOrders != null || checkedSelectedOrders.Count > 0)
                        {
                            foreach(var ite in checkedSelectedOrders)
                            {
                                CStatus s = new CStatus();

                                var packageUnit = ite.pxlPackageUnits.Where(tpu => tpu.psBarcode == item.psBarcode).FirstOrDefault();
                                if (packageUnit != null)
                                {
                                    s.pxtCreatedOn = DateTime.Now;
                                    s.pi4PUOId = packageUnit.pi4OId;
                                    s.ps4StatusCode = item.pi4StatusCode;
                                    lStatusList.Add(s);
                                }
                            }
                        }
                    }
                   
                }
            }
            using (CSQL.LockDb())
                CSQL.pDBLocked.InsertAll(lStatusList, true);
        }

        /// <summary>
        /// The whole rebuild, including its database writes, is posted to the UI thread. An order
        /// counts as ready when each of its package barcodes appears in
        /// Application.pBarcodeScanned. Example: packages 1111111 and 2222222 with only 1111111
        /// scanned give scanned = 1 and the order goes to the missing list.
        /// </summary>
        private void fillOrderList()
        {
            // SD-3018 - This crashes when scanning too many barcodes - fix by running this on the UI thread
            RunOnUiThread(new Action(() =>
            {
                try
                {

                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill Order list"));
                    lstOrdersMissing.Clear();
                lstOrdersOverload.Clear();
                lstOrdersReady.Clear();

             
                    List<COrder> lOrdersMissing = new List<COrder>();
                    List<COrder> lOrdersReady = new List<COrder>();

                 
                    List<CPackageUnit> lMissingItems = new List<CPackageUnit>();
                    List<COrder> orders = new List<COrder>();
                using (CSQL.LockDb())
                {
                    orders = CSQL.pDBLocked.Table<COrder>().ToList();
                }
                if(orders != null)
                {
                    foreach (var item in orders)
                    {
                        if(item != null)
                        {
                            var pakete = item.pxlPackageUnits.ToList();
                            int scanned = 0;
                            foreach (var pu in pakete)
                            {
                                // The test is per package, so scanning one barcode twice still
                                // counts that package once.
                                if (Application.pBarcodeScanned.Where(cp => cp.psBarcode == pu.psBarcode).Count() > 0)
                                    scanned++;
                            }
                            if (scanned == pakete.Count)
                            {
                                item.peOrderViewType = COrder.EOrderViewType.NORMAL;
                                using (CSQL.LockDb())
                                    CSQL.pDBLocked.Update(item);
                                lOrdersReady.Add(item);
                            }
                            else
                            {
                                item.peOrderViewType = COrder.EOrderViewType.MISSING;
                                using (CSQL.LockDb())
                                    CSQL.pDBLocked.Update(item);
                                lOrdersMissing.Add(item);
                            }
                        }
                    }

                    int i = 0;
                    // Rows here are built with pbUpdate false. FillRow then shows the order info
                    // but does not set pResultList, so the UpdateAllScanedOrders call at the end
                    // writes view types and creates no statuses for these rows.
                    if (m_pxlBarcodes.Where(p => p.pbFound == false).Count() > 0)
                        lstOrdersOverload.Add(new CScanOrderItem(null, Application.pBarcodeScanned, i,
                            CScanOrderItem.EPackagUnitStatus.OVERLOAD, false));

                    //add orders with packages missing
                    i = 0;
                    foreach (COrder o in lOrdersMissing)
                    {
                        lstOrdersMissing.Add(new CScanOrderItem(o, Application.pBarcodeScanned, i,
                            CScanOrderItem.EPackagUnitStatus.DMG_MISSING, false));
                        i++;
                    }

                    //Add orders with all packages scanned 
                    i = 0;
                    foreach (COrder o in lOrdersReady)
                    {
                        lstOrdersReady.Add(new CScanOrderItem(o, Application.pBarcodeScanned, i,
                            CScanOrderItem.EPackagUnitStatus.FULLREADY, false));
                        i++;
                    }
                    if (lstOrdersOverload.pDataItems.Count() == 0)
                        lstOrdersOverload.pParent.pbVisible = false;
                    else
                        lstOrdersOverload.pParent.pbVisible = true;

                    if (lstOrdersMissing.pDataItems.Count() == 0)
                        lstOrdersMissing.pParent.pbVisible = false;
                    else
                        lstOrdersMissing.pParent.pbVisible = true;

                    if (lstOrdersReady.pDataItems.Count() == 0)
                        lstOrdersReady.pParent.pbVisible = false;
                    else
                        lstOrdersReady.pParent.pbVisible = true;
                }
                // Runs only after all three lists and their visibility are set. Any exception
                // inside the posted action is logged with its stack trace and then dropped.
                UpdateAllScanedOrders();
            }
            catch (System.Exception e)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Fill Order list Exception:" + e.StackTrace));
                }
            }));
        }


        /// <summary>
        /// Two-line summary of the selected orders: the address of the first one, then total gross
        /// weight and package count. Example: weights 10.5 and 2.25 with 2 and 1 packages give
        /// "Name, Street, City\n&lt;weight label&gt; 12.75 &lt;unit&gt;, 3 &lt;packages&gt;". The
        /// "0.##" format keeps at most two decimals, so 3.0 prints as "3". checkedSelectedOrders
        /// must not be null.
        /// </summary>
        public string GetMultiOrdersString()
        {
            
            string sResult = "";
            string adress = "";
            float w = 0;
            int pack = 0;

            foreach (var obj in checkedSelectedOrders)
            {
               w += obj.pr4GrossWeight;
                pack += obj.pxlPackageUnits.Count;
            }
            if (checkedSelectedOrders.Count <= 0)
                adress = GetRes("OrderScanDetail_NoAddress");
            else
            {
                CAddress a;

                // The address is the sender's for Pickup orders and the recipient's for all other
                // order types, the same rule psBarcodeList uses for grouping.
                if (checkedSelectedOrders.First().peOrderType == COrder.EOrderType.Pickup)
                    a = checkedSelectedOrders.FirstOrDefault().pSenderAddress;
                else
                    a = checkedSelectedOrders.FirstOrDefault().pRecipientAddress;

                if (a == null)
                    adress = GetRes("OrderScanDetail_NoAddress");
                else
                {
                    // Name and street are always joined; the city is appended only when it is not
                    // blank.
                    adress = a.psName1 + ", " + a.psStreet1;
                    if (!String.IsNullOrWhiteSpace(a.psCity))
                        adress += ", " + a.psCity;
                }
            }

            sResult += adress + "\n" + GetRes("OrderScanDetail_Weight") + " " + w.ToString("0.##") + " " + GetRes("OrderScanDetail_WeightMeasure") + ", " +
                GetPositionCountString(pack);

            return sResult;
        }

        /// <summary>
        /// 1 gives the singular resource, and a count above 1 gives the number plus the plural
        /// resource, such as "4 " plus that text. Zero or a negative count gives the no-packages
        /// resource.
        /// </summary>
        public string GetPositionCountString(int pack)
        {
            string sResult = "";
            if (pack == 1)
                sResult = GetRes("OrderScanDetail_Package");
            else if (pack > 1)
                sResult = pack.ToString() + " " + GetRes("OrderScanDetail_MorePackages");
            else
                sResult = GetRes("OrderScanDetail_NoPackages");

            return sResult;
        }

        /// <summary>
        /// Clearing the context means the next psBarcodeList assignment infers its orders from the
        /// database again.
        /// </summary>
        private void imgScanIcon_Click(object sender, EventArgs e)
        {
            m_order = null;
        }


        /// <summary>
        /// Wenn Nicht ganze Aufträge Gescannt wurden, kommt diese Methode zum Einsatz
        /// </summary>
        private void TransmitData(bool check)
        {
            // Both paths finish the orders, clear both application barcode collections, set
            // pbRollcardIsFinish and close the form. With check set, isDataTransmitting blocks a
            // second run while one is in progress and only logs a warning. Without it there is no
            // guard, but any exception is caught and logged.
            if(check)
            {
                if (!isDataTransmitting)
                {
                    isDataTransmitting = true;
                    
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Finish All scanned orders and Transmit data"));
                    FinishAllScanedOrders();
                    Application.pScannedBarcodes.Clear();
                    Application.pBarcodeScanned.Clear();
                    Application.pbRollcardIsFinish = true;
                    Close(false);
                    isDataTransmitting = false;

                }
                else
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Cannot Transmit data is allready running"));
            }
            else
            {
                try
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Finish All scanned orders and Transmit data"));
                    FinishAllScanedOrders();
                    Application.pScannedBarcodes.Clear();
                    Application.pBarcodeScanned.Clear();
                    Application.pbRollcardIsFinish = true;
                    Close(false);

                }
                catch(Exception)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception  Transmit data"));
                }
            }
        }
        /// <summary>
        /// Both branches show the same confirmation dialog. The only difference is that a non-empty
        /// missing list leads to the guarded TransmitData(true).
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000) { return; }
            mLastClickOrderTime = SystemClock.ElapsedRealtime();

            if(lstOrdersMissing.pDataItems.Count() != 0)
            {
                StandardAlertBox(GetRes("OrderFinishRollcardLabel"), GetRes("OrderFinishRollcard"),
                PIAlertBox.EAlertBoxButtons.PIAlertBoxButtonOKCancel, PIAlertBox.EDialogIcons.Warning,
                new Action<AlertBoxEventArgs>(
                    delegate (AlertBoxEventArgs args)
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlertBoxButtonOK)
                        {
                            TransmitData(true);
                            PIAlertBox.Close();

                        }
                        else
                            PIAlertBox.Close();
                    }));
                
            }
            else
            {

                StandardAlertBox(GetRes("OrderFinishRollcardLabel"), GetRes("OrderFinishRollcard"),
                PIAlertBox.EAlertBoxButtons.PIAlertBoxButtonOKCancel, PIAlertBox.EDialogIcons.Warning,
                new Action<AlertBoxEventArgs>(
                delegate (AlertBoxEventArgs args)
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlertBoxButtonOK)
                    {
                        TransmitData(false);
                        PIAlertBox.Close();

                    }
                    else
                        PIAlertBox.Close();
                }));
            }
        }

        /// <summary>
        /// A new PIResourceStrings is created for each lookup; the key is passed unchanged.
        /// </summary>
        public string GetRes(string res)
        {
            PIResourceStrings s = new PIResourceStrings();
            return s.GetStringResource(res);
        }

        /// <summary>
        /// Liefert für den numerischen Wert einer ID einen Resourcetext der dazugehörigen Nummerierung aus der Resource.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public string GetResourceFromDict(int id, string section)
        {
            // Example: id 3 with section "X" looks up "X3", and id -1 looks up "X0".
            string sResult = "";
            if (id == -1) // alse Sonderzeichen für 0 statt in den Nummern -.
                sResult = GetRes(section + "0");
            else
                sResult = GetRes(section + id.ToString());

            return sResult;
        }


        public override int FormTag { get { return 141; } }

        #region dataobject

       
        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }
        #endregion

        /// <summary>
        /// Row adapter for the three order lists, built on the "orderloadingscanlist" layout. It
        /// reaches the owning form through the list view and writes into the outer class's static
        /// barcodeViews.
        /// </summary>
        private class COrderAdapter : PIDataAdapter
        {
            public List<CScanResultItem> resultList = new List<CScanResultItem>();
            public COrderAdapter(PIListView parent)
                : base(parent, "orderloadingscanlist")
            {}

            /// <summary>
            /// FULLREADY rows get the short order info and no inner list. Every other row gets an
            /// inner barcode list that is filled from the item's result list when pbUpdate is set.
            /// </summary>
            public override void FillRow(int i4Position, PIListViewItem row)
            {
                CScanOrderItem item = row.pData as CScanOrderItem;
              
                if (item != null)
                {
                    PIWebViewTextBox lblInfo = row.GetControl<PIWebViewTextBox>("lblInfo");
                    
                    PIListView lstBarcodes = row.GetControl<PIListView>("lstBarcodes");

                    if(item.pePUStatus == CScanOrderItem.EPackagUnitStatus.FULLREADY)
                    {
                        // Ready rows are filled only when the row is new and has an order.
                        if (row.pbNew && item.pOrder != null )
                        {
                            lblInfo.pHtmlText = item.pOrder.GetShortInfoString(true);
                            lstBarcodes.pbVisible = false;

                            if (item.pbUpdate)
                            {
                                // The result list is stored on the item so that UpdateDataStatus
                                // can later read which rows are checked.
                                List<CScanResultItem> lResult = FillScanListFromUpdate(item.sAllBarcodeList, item.pOrder);
                                item.pResultList = lResult;
                            }
                        }
                    }
                    else // add new orders with packages missing
                    {
                        // The barcode adapter is set, and the view is registered in barcodeViews,
                        // on every call for a missing or overload row.
                        lstBarcodes.SetAdapterType(typeof(CBarcodeAdapter));
                        barcodeViews.Add(lstBarcodes);

                        PIButton icon = row.GetControl<PIButton>("imgScanner");
                        
                        if (item.pOrder != null)
                        {
                            lblInfo.pHtmlText = item.pOrder.GetInfoString();
                        }
                        else
                            lblInfo.pbVisible = false;
                        
                        if (row.pbNew)
                        {
                            // The item handler is attached only on a new row, so filling the same
                            // row again does not add a second handler.
                            lstBarcodes.ItemClicked += lstBarcodes_ItemClicked;
                        }                        
                        // Inside this nested class the name resolves to the adapter's own
                        // imgScanIcon_Click, not the form's.
                        icon.Click += imgScanIcon_Click;

                        if (item.pbUpdate)
                        {
                            
                            List<CScanResultItem> lResult = FillScanListFromUpdate(item.sAllBarcodeList, item.pOrder);
                            item.pResultList = lResult;
                            UpdateList(lResult, lstBarcodes);
                        }
                    }

                    
                }
            }

            /// <summary>
            /// With an order, one row per package, using its newest loading status code or Missing
            /// when it has none. Without an order, one Overcount row per barcode whose pbFound is
            /// false. Every row starts ticked. Example: packages A (newest Ok) and B (no status)
            /// give [A Ok, B Missing].
            /// </summary>
            private List<CScanResultItem> FillScanListFromUpdate(List<CLoadingBarcode> barcodeList, COrder pOrder)
            {
                List<CScanResultItem> lResult = new List<CScanResultItem>();
                if (pOrder != null)
                {
                    foreach (var pu in pOrder.pxlPackageUnits)
                    {
                        var loadingStatus = pu.pxlLoadingStatus.LastOrDefault();
                        if(loadingStatus != null)
                            lResult.Add(new CScanResultItem(pu.psBarcode, loadingStatus.ps4StatusCode, true));
                        else
                            lResult.Add(new CScanResultItem(pu.psBarcode, CStatusCode.pi4PackageUnitStatusMissing, true));
                    }
                }
                else // put overloaded barcode here
                {
                    foreach (CLoadingBarcode barcode in barcodeList.Where(b => !b.pbFound))
                    {                       
                        lResult.Add(new CScanResultItem(barcode.psBarcode,
                            CStatusCode.pi4PackageUnitStatusOvercount, true));
                    }
                }
                return lResult;
            }

            /// <summary>
            /// Tapping a barcode row opens a status picker. The package unit is looked up by
            /// barcode before the dialog opens, so the callback works on that loaded object.
            /// </summary>
            private void lstBarcodes_ItemClicked(PIListViewItem item)
            {
                CScanResultItem clicked = item.pData as CScanResultItem;
                List<string> lStrings = new List<string>();
                CPackageUnit packageUnit = null;
                using (CSQL.LockDb())
                {
                    packageUnit = CSQL.pDBLocked.Table<CPackageUnit>().Where(p => p.psBarcode == clicked.psBarcode).FirstOrDefault();                  
                }

                Dictionary<string, string> Items = new Dictionary<string, string>();
                // The options are keyed by status code and labelled by description. The source is
                // itself a dictionary, so its keys are unique and Add cannot hit a duplicate.
                foreach (var item2 in CStatusCode.pdicPositionStatusCodes)
                {
                    Items.Add(item2.Key, item2.Value.psDescription);
                }

                (item.pParentListView.pForm as frmScanResultOutScan).PickOption(GetRes("OrderScanDetail_SetStatus"), Items,
                    delegate (string i4NewCode)
                {

                    // A returned "-1" leaves everything unchanged. Any other code is stored on the
                    // row item even when no package unit exists, so later status passes use the
                    // chosen code.
                    if (i4NewCode != "-1")
                    {
                        clicked.pi4StatusCode = i4NewCode;

                        // Neuen Status speichern
                        if (packageUnit != null)
                        {
                            // The manual CStatus is flagged pbIsManuelAdded, and the package type
                            // becomes Manuell. After that, psBarcodeList and FillScanList no
                            // longer reuse its last loading status, because they require the
                            // Default type.
                            CStatus pustatus = new CStatus();
                            pustatus.pxtCreatedOn = DateTime.Now;
                            pustatus.pi4PUOId = packageUnit.pi4OId;
                            pustatus.pbIsManuelAdded = true;
                            
                            packageUnit.pePuStatusType = CPackageUnit.EPUStatusType.Manuell;
                            pustatus.ps4StatusCode = clicked.pi4StatusCode;

                            // The barcode is added to both application collections as found, so
                            // the next fillOrderList counts this package as scanned.
                            CLoadingBarcode bar = new CLoadingBarcode();
                            bar.psBarcode = packageUnit.psBarcode;
                            bar.pbFound = true;
                            Application.pScannedBarcodes.Add(bar.psBarcode);
                            Application.pBarcodeScanned.Add(bar);
                            // The package update and the status insert are done under the same
                            // lock.
                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(packageUnit);
                                CSQL.pDBLocked.Insert(pustatus);
                            }

                        }
                        
                        // The rows are copied out before UpdateList clears the view. Re-adding
                        // them redraws the changed status.
                        var packlock = item.pParentListView.pDataItems.ToList();

                        List<CScanResultItem> scannerList = new List<CScanResultItem>();
                        foreach (var o in packlock)
                        {
                            scannerList.Add((CScanResultItem)o);
                        }
                        UpdateList(scannerList, item.pParentListView);

                    }
                 
                });
            }

            /// <summary>
            /// Without an order, one Overcount row per unfound barcode. With an order, one row per
            /// package. A scanned package reuses its newest loading status only when its type is
            /// Default, and an unscanned package does the same; otherwise they fall back to Ok and
            /// Missing. Example: a scanned Default package with newest code X gives X, while the
            /// same package marked Scan gives Ok.
            /// </summary>
            private List<CScanResultItem> FillScanList(List<CLoadingBarcode> barcodeList, COrder order)
            {
                List<CScanResultItem> lResult = new List<CScanResultItem>();
                List<int> lPossibleOrders = null;

                using (CSQL.LockDb())
                    lPossibleOrders = CSQL.pDBLocked.Table<CPackageUnit>()
                    .ToList()
                    .Where(pu => barcodeList
                        .Where(b => b.pbFound)
                        .Select(bl => bl.psBarcode).Contains(pu.psBarcode))
                    .Select(pu => pu.pPosition.pOrder.pi4OId)
                    .Distinct().ToList();

                if (lPossibleOrders != null)
                {
                    using (CSQL.LockDb())
                        CSQL.pDBLocked.Table<COrder>().Where(c => lPossibleOrders.Contains(c.pi4OId)).ToList();
                }

                // The initial "-1" is overwritten before every Add, so it never reaches a row.
                string result = "-1";

                if (order == null)
                {
                    foreach(CLoadingBarcode l in barcodeList.Where(b => !b.pbFound))
                    {
                        result = CStatusCode.pi4PackageUnitStatusOvercount;
                        lResult.Add(new CScanResultItem(l.psBarcode, result, true));
                    }

                }
                else
                {
                    foreach (CPackageUnit pu in order.pxlPackageUnits)
                    {
                        // Only barcodes with pbFound true count as scanned for the order's
                        // packages.
                        if (barcodeList.Where(b => b.pbFound).Select(bl => bl.psBarcode).Distinct().Contains(pu.psBarcode) == true)
                        {
                            if (pu.pbLoadingStatusExists)
                            {
                                CLoadingStatus LastLoadingStatus = pu.pxlLoadingStatus.LastOrDefault();
                                if (LastLoadingStatus != null)
                                {
                                    if (pu.pePuStatusType == CPackageUnit.EPUStatusType.Default)
                                    {

                                        result = LastLoadingStatus.ps4StatusCode;
                                    }
                                    else
                                        result = CStatusCode.pi4PackageUnitStatusOk;
                                }
                                else
                                    result = CStatusCode.pi4PackageUnitStatusOk;
                            }
                            else
                                result = CStatusCode.pi4PackageUnitStatusOk;

                            lResult.Add(new CScanResultItem(pu.psBarcode, result, true));
                        }
                        else
                        {
                            if (pu.pbLoadingStatusExists)
                            {
                                CLoadingStatus LastLoadingStatus = pu.pxlLoadingStatus.LastOrDefault();
                                if (LastLoadingStatus != null)
                                {
                                    if (pu.pePuStatusType == CPackageUnit.EPUStatusType.Default)
                                    {

                                        result = LastLoadingStatus.ps4StatusCode;
                                    }
                                    else
                                        result = CStatusCode.pi4PackageUnitStatusMissing;
                                }
                                else
                                    result = CStatusCode.pi4PackageUnitStatusMissing;
                            }
                            else
                                result = CStatusCode.pi4PackageUnitStatusMissing;
                            lResult.Add(new CScanResultItem(pu.psBarcode, result, true));

                        }
                    }
                }

                return lResult;
            }

            /// <summary>
            /// Clears the view and re-adds each item, then sets the height to 55 per row, so four
            /// rows give 220. A null list leaves the view empty and keeps its old height.
            /// </summary>
            private void UpdateList(List<CScanResultItem> lItems,PIListView lstBarcodes)
            {
                if (lstBarcodes != null)
                {
                    lstBarcodes.Clear();

                    if (lItems == null)
                        return;


                    int i = 0;
                    foreach (CScanResultItem item in lItems)
                    {

                        lstBarcodes.Add(item);
                        i++;
                    }
                    lstBarcodes.Height = 55 * i;
                }
            }

           

            private void imgScanIcon_Click(object sender, EventArgs e)
            {
                var p = (((PIButton)sender).pParent.pParent as PIListViewItem).pData;
                frmScanResult r = new frmScanResult();
                
            }

            /// <summary>
            /// Checked rows get an orange background and unchecked rows get white.
            /// </summary>
            private static void SetCheckColor(PIListViewItem lvi)
            {
                var wrapper = lvi.pData as CScanResultItem;
                if (wrapper.pbChecked)
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.Orange);
                }
                else
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.White);
                }
            }

            public string GetRes(string res)
            {
                PIResourceStrings s = new PIResourceStrings();
                return s.GetStringResource(res);
            }

            /// <summary>
            /// Liefert für den numerischen Wert einer ID einen Resourcetext der dazugehörigen Nummerierung aus der Resource.
            /// </summary>
            /// <param name="id"></param>
            /// <param name="section"></param>
            /// <returns></returns>
            public string GetResourceFromDict(string id, string section)
            {
                string sResult = "";
                if (id == "-1") // alse Sonderzeichen für 0 statt in den Nummern -.
                    sResult = GetRes(section + "0");
                else
                    sResult = GetRes(section + id);

                return sResult;
            }
        }

        /// <summary>
        /// Row adapter for the inner barcode lists, built on the "scanloading_listviewitem" layout.
        /// Each row shows a barcode, its status and a checkbox.
        /// </summary>
        private class CBarcodeAdapter : PIDataAdapter
        {
            public CBarcodeAdapter(PIListView parent)
                : base(parent, "scanloading_listviewitem")
            {}

            public override void FillRow(int i4Position, PIListViewItem row)
            {
                CScanResultItem item = row.pData as CScanResultItem;
                
                PILabel lblBarcode = row.GetControl<PILabel>("lblBarcode");
                PILabel lblStatus = row.GetControl<PILabel>("lblStatus");
                PICheckBox chkSelected = row.GetControl<PICheckBox>("chkSelected");

                lblBarcode.pText = item.psBarcode;
                // The dictionary indexer throws KeyNotFoundException for an unknown code, so each
                // row's code, including Overcount, OtherOrder and Missing, must be a key there.
                // Only Ok is shown green; every other code is red.
                lblStatus.pText = GetRes("OrderScanDetail_Status") + " " + CStatusCode.pdicPositionStatusCodes[item.pi4StatusCode].psDescription;

                if (item.pi4StatusCode == CStatusCode.pi4PackageUnitStatusOk)
                {
                    lblStatus.pColor = System.Drawing.Color.Green;
                }
                else
                {
                    lblStatus.pColor = System.Drawing.Color.Red;
                }

                chkSelected.pChecked = item.pbChecked;

                if (row.pbNew)
                {
                    // Attached once per new row. The handler reads row.pData when it is clicked,
                    // so the tick goes to whichever item the row holds at that moment.
                    chkSelected.Click += (a, b) => { ((CScanResultItem)row.pData).pbChecked = chkSelected.pChecked; };
                }
            }

            /// <summary>
            /// Checked rows get an orange background and unchecked rows get white.
            /// </summary>
            private static void SetCheckColor(PIListViewItem lvi)
            {
                var wrapper = lvi.pData as CScanResultItem;
                if (wrapper.pbChecked)
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.Orange);
                }
                else
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.White);
                }
            }

            public string GetRes(string res)
            {
                PIResourceStrings s = new PIResourceStrings();
                return s.GetStringResource(res);
            }

            /// <summary>
            /// Liefert für den numerischen Wert einer ID einen Resourcetext der dazugehörigen Nummerierung aus der Resource.
            /// </summary>
            /// <param name="id"></param>
            /// <param name="section"></param>
            /// <returns></returns>
            public string GetResourceFromDict(string id, string section)
            {
                string sResult = "";
                if (id == "-1") // alse Sonderzeichen für 0 statt in den Nummern -.
                    sResult = GetRes(section + "0");
                else
                    sResult = GetRes(section + id);

                return sResult;
            }
        }

        /// <summary>
        /// One row in an order list; a null pOrder marks the overload row. sAllBarcodeList holds
        /// the list object it was given, which callers pass as Application.pBarcodeScanned, so
        /// later additions to it are seen here. pbUpdate decides whether FillRow builds
        /// pResultList.
        /// </summary>
        private class CScanOrderItem : PIListViewItemData
        {
            /// <summary>
            /// FULLREADY rows get the compact layout without an inner barcode list; OVERLOAD and
            /// DMG_MISSING rows get the expandable one.
            /// </summary>
            public enum EPackagUnitStatus { OVERLOAD = 1, DMG_MISSING = 2, FULLREADY = 3 }
            public EPackagUnitStatus pePUStatus { get; set;}

            public COrder pOrder { get; set; }
            
            public List<CLoadingBarcode> sAllBarcodeList { get; set; }

            public List<CScanResultItem> pResultList { get; set; }
            public bool pbUpdate { get; set; } = false;
            public int iOrder { get; set; }

            public CScanOrderItem(COrder order, List<CLoadingBarcode> allBarcodeList, int orderID, EPackagUnitStatus status, bool update)
            {
                pOrder = order;
                sAllBarcodeList = allBarcodeList;
                iOrder = orderID;
                pePUStatus = status;
                pbUpdate = update;
            }
        }

        /// <summary>
        /// One barcode row. pi4StatusCode holds a string code used as a key into
        /// CStatusCode.pdicPositionStatusCodes. pbChecked starts from the constructor's bSave and
        /// then follows the checkbox; only checked rows become statuses.
        /// </summary>
        private class CScanResultItem : PIListViewItemData
        {
            public string psBarcode { get; set; }
            public string pi4StatusCode { get; set; }
            public bool pbChecked { get; set; }

            public CScanResultItem(string sBarcode, string i4StatusCode, bool bSave)
            {
                psBarcode = sBarcode;
                pi4StatusCode = i4StatusCode;
                pbChecked = bSave;
            }
        }




    }
}
