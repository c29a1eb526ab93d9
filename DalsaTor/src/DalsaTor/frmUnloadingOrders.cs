/*
 * Lists unloading orders from the local database and lets the user check one, so the scanned
 * barcode in psBarcode is stored as a package unit for that order. UpdateList loads the orders,
 * chooses the active tab and toggles the tab buttons, then SortActiveOrder reorders them before
 * the list view is rebuilt. The list is reloaded when the tab changes and when the message worker
 * thread reports imported data; that handler is moved onto the UI thread and is removed in
 * BeforeClose. Confirming inserts the package unit and hands control back through the
 * CloseUnloadingOrders callback, which the caller must assign before any button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseLib;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using ThreadInterface;
using Android.OS;

namespace DalsaTor
{
    public class frmUnloadingOrders : PIForm
    {
        /// <summary>
        /// Copied into each package unit that the confirm handler inserts, so the caller sets it
        /// before the user confirms.
        /// </summary>
        public string psBarcode { set; get; }

        public override int FormTag => 110;

        /// <summary>
        /// Orders currently shown. UpdateList replaces the list, SortActiveOrder swaps in a
        /// reordered copy, and the confirm handler reads the pbChecked flag of each entry.
        /// </summary>
        private List<COrder> m_xlOrders;

        private PIListView lstOrders;

        private PITabControl m_tabControl;

        private PIButton btnDeleteDoneOrders;

        /// <summary>
        /// Time in milliseconds from SystemClock.ElapsedRealtime of the last accepted list click,
        /// used to drop clicks that come within 1000 ms of it.
        /// </summary>
        private long mLastOrderListFieldClickTime;
        public PIButton btnCancelSelection;
        public PIButton btnConfirmSelectionAndScanAgain;
        private PIButton tabButtonShipment;
        private PIButton tabButtonPickup;

        /// <summary>
        /// Invoked with false only when the sending button's tag is "btnConfirmSelection". Cancel
        /// and any other confirm tag invoke it with true. If it is unassigned, invoking it throws a
        /// NullReferenceException.
        /// </summary>
        public Action<bool> CloseUnloadingOrders;
        /// <summary>
        /// Wiring order matters: the tab buttons, the tab control and the list view are all looked
        /// up before UpdateList runs, because UpdateList calls RefreshLayout on the tab control,
        /// toggles both tab buttons and fills the list.
        /// </summary>
        public override void InitForm()
        {
            tabButtonShipment = GetControl<PIButton>("tabButtonShipment");
            tabButtonPickup = GetControl<PIButton>("tabButtonPickup");

            // A setting of 1 hides the pickup tab button, and any other value shows the shipment
            // button. Outside PickupSheet mode, UpdateList can override both of these when the
            // order lists are empty.
            if (CDriver.GetCurrentDriver().pGeneralSettings.pi4ShowOrderDetails == 1)
            {
                tabButtonPickup.pbVisible = false;
            }
            else
            {
                tabButtonShipment.pbVisible = true;
            }
            m_tabControl = GetControl<PITabControl>("tabControl");
            m_tabControl.ActivePageChanged += new EventHandler(m_tabControl_ActivePageChanged);
            CMTGeneralSettings pset = CDriver.GetCurrentDriver().pGeneralSettings;

            lstOrders = GetControl<PIListView>("auftragslist");

            try
            {
                // If setting the adapter throws, the stack trace is logged and the same adapter
                // type is set again.
                lstOrders.SetAdapterType(typeof(UnloadingOrderAdapter));
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Adapter set go to default " + ex.StackTrace));

                lstOrders.SetAdapterType(typeof(UnloadingOrderAdapter));
            }


            // First fill of the list. Later refreshes come from tab changes and data imports.
            UpdateList();

            lstOrders.ItemClicked += new ItemEventHandler(listView_ItemClicked);

						// Musste hier eingefügt werden damit PITabcontrol mögliche Dimensionen ermittelt, ansonster nicht der ganze screen wird verwendet
            PIContainer verticalLayout1 = GetControl<PIContainer>("verticalLayout1");

            BeforeClose += frmOrders_BeforeClose;
            // Paired with the removal in frmOrders_BeforeClose, so import events stop refreshing
            // this form once it closes.
            Application.pMessageWorkerThread.pOnDataImported += pTXNetThread_pOnDataImported;

            btnConfirmSelectionAndScanAgain = GetControl<PIButton>("btnConfirmSelectionAndScanAgain");
            // The confirm handler reads this tag to pick the callback argument. With this value it
            // passes true.
            btnConfirmSelectionAndScanAgain.pTag = "btnConfirmSelectionAndScanAgain";
            btnConfirmSelectionAndScanAgain.Click += btnConfirmSelection_Click;

            btnCancelSelection = GetControl<PIButton>("btnCancelSelection");
            // Cancel closes through the callback without writing anything to the database.
            btnCancelSelection.Click += (a, b) => {
                CloseUnloadingOrders(true);
            };
        }

        /// <summary>
        /// Uses the first checked order in the current sorted list. If it has positions, the
        /// package points at the first position. Otherwise a new position linked to the order is
        /// inserted first, so the package can reference that position's pi4OId, and the package is
        /// marked UnloadingAdd. If no order is checked, a warning alert is shown instead.
        /// </summary>
        private void btnConfirmSelection_Click(object sender, EventArgs e)
        {
            var selectedOrder = m_xlOrders.Where(o => o.pbChecked).FirstOrDefault();
            if (selectedOrder != null)
            {
                CPackageUnit package = new CPackageUnit();
                if (selectedOrder.pxlPositions != null && selectedOrder.pxlPositions.Count > 0)
                {
                    package.pi4PositionOId = selectedOrder.pxlPositions.First().pi4OId;
                }
                else
                {
                    var pos = new CPosition();
                    pos.pi4OrderOId = selectedOrder.pi4OId;
                    // Each insert runs inside its own database lock scope.
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Insert(pos);
                    }
                    package.pePuStatusType = CPackageUnit.EPUStatusType.UnloadingAdd;
                    package.pi4PositionOId = pos.pi4OId;
                }
                package.psBarcode = psBarcode;
                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(package);
                }
                // The tag distinguishes the two possible confirm buttons. InitForm attaches this
                // handler only to the button tagged "btnConfirmSelectionAndScanAgain".
                if ((string)((PIButton)sender).pTag == "btnConfirmSelection")
                {
                    CloseUnloadingOrders(false);
                }
                else
                {
                    CloseUnloadingOrders(true);
                }
                return;
            }
            else
            {
                // The alert has only an OK button, and pressing it just closes the alert. The
                // selection stays as it was.
                StandardAlertBox(GetRes("UnloadingNoSelectionTitle"), GetRes("UnloadingNoSelectionText"),
                                 PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, (AlertBoxEventArgs args) =>
                                 {
                                     if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                                     {
                                         PIAlertBox.Close();
                                     }
                                 });
            }
        }

        /// <summary>
        /// Rebuilds m_xlOrders in four groups: Work first, then waiting orders (any state except
        /// Done, Work or Sent) by pi4SequenceOnTransportOrder, then Sent, then Done. The four
        /// filters cover every state exactly once, and within a group the original order is kept.
        /// Example: [Done, Work, waiting seq 5, Sent, waiting seq 2] becomes [Work, seq 2, seq 5,
        /// Sent, Done]. An empty list is left as it is.
        /// </summary>
        public void SortActiveOrder()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Sort active order"));

            XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "Sort active order");

            if (m_xlOrders.Count > 0)
            {
                List<COrder> newOrders = new List<COrder>();

                List<COrder> ordersWorking = m_xlOrders.Where(o => o.peRecordState == COrder.ERecordState.Work).ToList();

                List<COrder> ordersWaiting = m_xlOrders.Where(o => o.peRecordState != COrder.ERecordState.Done && o.peRecordState != COrder.ERecordState.Work && o.peRecordState != COrder.ERecordState.Sent).OrderBy(ob => ob.pi4SequenceOnTransportOrder).ToList();
                List<COrder> ordersSent = m_xlOrders.Where(o => o.peRecordState == COrder.ERecordState.Sent).ToList();
                List<COrder> ordersDone = m_xlOrders.Where(o => o.peRecordState == COrder.ERecordState.Done).ToList();

                foreach (COrder or in ordersWorking)
                {
                    newOrders.Add(or);
                }
                foreach (COrder or in ordersWaiting)
                {
                    newOrders.Add(or);
                }
                foreach (COrder or in ordersSent)
                {
                    newOrders.Add(or);
                }
                foreach (COrder or in ordersDone)
                {
                    newOrders.Add(or);
                }

                m_xlOrders = newOrders;
            }
        }

        /// <summary>
        /// Hides the delete button if it exists, then reloads, because each tab shows a different
        /// subset of orders.
        /// </summary>
        private void m_tabControl_ActivePageChanged(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Activew view is changed"));
            XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "Active page changed");

            if (btnDeleteDoneOrders != null)
            {
                btnDeleteDoneOrders.pbVisible = false;
            }
            UpdateList();
        }

        private void AddStatusForSelectedOrders()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Add status for selecetd order"));

            XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "Add status for selected order");

            List<COrder> orders = m_xlOrders.Where(o => o.pbChecked).ToList();

            List<COrder> order = new List<COrder>();
            if (orders.Count > 1)
            {
                foreach (COrder o in orders)
                {
                    if (order.Count == 0)
                    {
                        order.Add(o);
                    }
                    else
                    {
                        foreach (COrder or in order)
                        {
                            order.Add(o);
                            break;
                        }
                    }

                }
            }
            else if (orders.Count == 1)
            {
                order.Add(orders.FirstOrDefault());
            }
        }

        /// <summary>
        /// Detaches from the worker thread's import event before the form closes.
        /// </summary>
        private void frmOrders_BeforeClose(object sender, EventArgs e)
        {
            Application.pMessageWorkerThread.pOnDataImported -= pTXNetThread_pOnDataImported;
        }

        /// <summary>
        /// Raised on the message worker thread. The list view may only be changed on the UI thread,
        /// so the reload is posted there.
        /// </summary>
        private void pTXNetThread_pOnDataImported(object sender, EventArgs e)
        {

            RunOnUiThread(delegate ()
            {
                UpdateList();
            });

        }

        /// <summary>
        /// In PickupSheet mode it shows every unloading order and leaves the tabs untouched.
        /// Otherwise it builds two lists: remaining orders, meaning those with no status or whose
        /// last status code is not a delivered category code, and in-work orders, meaning every
        /// order the same query returns. It then chooses a tab and shows one list. In every mode
        /// the result is sorted, and the list view is rebuilt.
        /// </summary>
        public void UpdateList()
        {
            XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "Update listview in frmOrders");
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update list view"));
            m_tabControl.RefreshLayout();

            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
            {
                using (CSQL.LockDb())
                {
                    m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading).ToList();
                }
            }
            else
            {
                List<COrder> ordersInWork = new List<COrder>();
                List<COrder> remainOrders = new List<COrder>();
                int remainOrderExist = 0;
                int orderInWorkExist = 0;

                List<string> categoryStatus = new List<string>();
                // The codes of the delivered category statuses. If there are none, the database is
                // not queried, both lists stay empty and the active tab is not changed.
                foreach (CStatusCode c in CStatusCode.DeliveredCategoryStatus())
                {
                    categoryStatus.Add(c.ps4StatusCode);
                }
                if (categoryStatus.Count > 0)
                {
                    using (CSQL.LockDb())
                    {
                        // With manual tours allowed, both queries leave out WorkDone and Done
                        // orders. Without them, all unloading orders are read.
                        if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                        {
                            foreach (COrder order in CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading
                                                        && o.peRecordState != COrder.ERecordState.WorkDone
                                                        && o.peRecordState != COrder.ERecordState.Done).ToList())
                            {
                                if (order.pxlStatus == null || order.pxlStatus.Count == 0)
                                {
                                    remainOrders.Add(order);
                                }
                                else
                                {
                                    //if last status is not category status save in list of orders that are in process.
                                    if (!categoryStatus.Contains(order.pxlStatus.Last().ps4StatusCode))
                                    {
                                        remainOrders.Add(order);
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (COrder order in CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading).ToList())
                            {
                                if (order.pxlStatus == null || order.pxlStatus.Count == 0)
                                {
                                    remainOrders.Add(order);
                                }
                                else
                                {
                                    //if last status is not category status save in list of orders that are in process.
                                    if (!categoryStatus.Contains(order.pxlStatus.Last().ps4StatusCode))
                                    {
                                        remainOrders.Add(order);
                                    }
                                }
                            }
                        }

                        // This query matches the one used for remaining orders, so every remaining
                        // order is also an in-work order, and remainOrderExist can only be above 0
                        // when orderInWorkExist is too.
                        if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                        {
                            foreach (COrder order in CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading
                                                                                        && o.peRecordState != COrder.ERecordState.WorkDone
                                                                                        && o.peRecordState != COrder.ERecordState.Done).ToList())
                            {
                                ordersInWork.Add(order);
                            }
                        }
                        else
                        {
                            foreach (COrder order in CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading).ToList())
                            {
                                ordersInWork.Add(order);
                            }
                        }


                        orderInWorkExist = ordersInWork.Count;

                        remainOrderExist = remainOrders.Count;

                        // When both lists have orders, both buttons are shown and the active page
                        // is kept. Otherwise the later orderInWorkExist check decides the page.
                        // For 0 remaining and 4 in work, page 1 is set twice and the shipment
                        // button is hidden. If both lists are empty, page 1 and then page 0 are
                        // set, and both buttons are hidden.
                        if (orderInWorkExist > 0 && remainOrderExist > 0)
                        {

                            tabButtonPickup.pbVisible = true;
                            tabButtonShipment.pbVisible = true;
                        }
                        else
                        {
                           if (remainOrderExist == 0)
                            {
                                m_tabControl.pi4ActivePage = 1;
                                tabButtonShipment.pbVisible = false;
                            }
                            else
                            {
                                m_tabControl.pi4ActivePage = 0;
                                tabButtonShipment.pbVisible = true;
                            }
                            if (orderInWorkExist == 0)
                            {
                                m_tabControl.pi4ActivePage = 0;
                                tabButtonPickup.pbVisible = false;
                            }
                            else
                            {
                                m_tabControl.pi4ActivePage = 1;
                                tabButtonPickup.pbVisible = true;
                            }
                        }
                        m_tabControl.RefreshLayout();

                    }
                }

                try
                {
                    // Page 0 shows the remaining orders and page 1 the in-work orders. Page 2
                    // loads Done unloading orders again from the database and shows the delete
                    // button only when there are any. Any other page value keeps the previous
                    // m_xlOrders.
                    switch (m_tabControl.pi4ActivePage)
                    {
                        case 0:
                            using (CSQL.LockDb())
                            {
                                if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                                {
                                    m_xlOrders = remainOrders;
                        }
                                else
                                {
                                    m_xlOrders = remainOrders;
                                }
                            }
                            break;
                        case 1:
                            using (CSQL.LockDb())
                            {
                                if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                                {
                                    m_xlOrders = ordersInWork;
                                }
                                else
                                {
                                    m_xlOrders = ordersInWork;
                                }
                            }
                            break;
                        case 2:
                            using (CSQL.LockDb())
                            {
                                if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                                {
                                    m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading
                                                                                        && o.peRecordState == COrder.ERecordState.Done).ToList();
                                }
                                else
                                {
                                    m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Unloading
                                                                                        && o.peRecordState == COrder.ERecordState.Done).ToList();
                                }
                            }
                            if (m_xlOrders.Count > 0)
                            {
                                btnDeleteDoneOrders.pbVisible = true;
                            }
                            else
                            {
                                btnDeleteDoneOrders.pbVisible = false;
                            }
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Errors are only logged, and the list below is still rebuilt from whatever
                    // m_xlOrders holds.
                    XLog.DebugLog(XLog.EDebugLogLevel.Error, e.GetType().ToString() + " " + e.Message);
                }
            }
            SortActiveOrder();

            lstOrders.Clear();

            foreach (COrder order in m_xlOrders)
            {
                // A Done order that is still checked is unchecked and saved, so after a refresh no
                // Done order shows as checked.
                if (order.peRecordState == COrder.ERecordState.Done && order.pbChecked == true)
                {
                    using (CSQL.LockDb())
                    {
                        order.pbChecked = false;
                        CSQL.pDBLocked.Update(order);
                    }
                }
                lstOrders.Add(new CUnloadingOrderListViewItem(order));
            }
        }

        /// <summary>
        /// Ignores clicks that come within 1000 ms of the last accepted one. For example, with a
        /// click accepted at 5000 ms, one at 5600 ms is dropped and one at 6100 ms is accepted. An
        /// accepted click requests the device location and reads the order from the item's pData.
        /// </summary>
        private void listView_ItemClicked(PIListViewItem item)
        {
            if (SystemClock.ElapsedRealtime() - mLastOrderListFieldClickTime < 1000)
            {
                return;
            }
            mLastOrderListFieldClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order item is clicked"));

            PIDevice.GetLocation();
            XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "List view item clicked");

            COrder order = ((CUnloadingOrderListViewItem)item.pData).pOrder;
        }

        
        /// <summary>
        /// Tells the adapter to redraw first, so the rows show the changed pbChecked flags, then
        /// scans the adapter's items for a checked order.
        /// </summary>
        public void SelectionChanged()
        {
            ((Android.Widget.BaseAdapter)lstOrders.pAdapter).NotifyDataSetChanged();

            XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "Order tab selection changed method");
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order tab selection is changed"));

            if (m_xlOrders != null)
            {
                bool oneOrderPicked = false;
                // Reads the order of each item up to the adapter's count, cast to
                // CUnloadingOrderListViewItem as UpdateList added them.
                for (int i = 0; i < ((Android.Widget.BaseAdapter)lstOrders.pAdapter).Count; i++)
                {
                    if (((CUnloadingOrderListViewItem)lstOrders.Get(i)).pOrder.pbChecked == true)
                    {
                        oneOrderPicked = true;
                        break;
                    }
                }


            }
            else
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order list is null"));

                XLog.DebugLog(XLog.EDebugLogLevel.Detail_2, "Order tab selection changed m_xlOrders is null");
            }
        }

        /// <summary>
        /// Reloads the list from the database.
        /// </summary>
        private void f_FormClosed(object sender, EventArgs e)
        {
            UpdateList();
        }

        /// <summary>
        /// Looks up a localized text by key, using a new PIResourceStrings instance on each call.
        /// </summary>
        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// Returns the application-wide thread list rather than threads owned by this form.
        /// </summary>
        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        /// <summary>
        /// Returns the application-wide list of worker threads.
        /// </summary>
        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }
    }
}
