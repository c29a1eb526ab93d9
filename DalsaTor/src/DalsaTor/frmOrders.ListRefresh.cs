/*
 * Loads orders from the local SQLite database for the active tab of the order form and fills the
 * visible list with them. UpdateList logs and calls UpdateView, which picks a filter from the
 * active tab page, queries COrder rows under the database lock into the shared field m_xlOrders,
 * and then hands off to LoadingReady. LoadingReady sorts m_xlOrders, clears the list in use and
 * adds one item per order. Clone orders are left out on every tab.
 */
using System;
using System.Linq;
using System.Timers; 

using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Runtime;
using Android.Media;

using SQLite;

using GUILayer;
using BaseLib;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;  
using ZXing.Mobile;

namespace DalsaTor
{
    /// <summary>
    /// Abholaufträge hinzufügen / bearbeiten.
    /// </summary>
    public partial class frmOrders : FormWithHeader
    {      
        #region private void UpdateView()

        /// <summary>
        /// UpdateView
        /// </summary>
        private void UpdateView()
        {
            // LoadingReady runs on success and in the catch block, so the list is rebuilt even
            // when a query fails; it then shows whatever m_xlOrders held before.
            try
            {
			//get the correct orders depending on the selected tab filter
			int selTab = m_tabControl.pi4ActivePage;
			// Tab pages 0 to 3 each set m_xlOrders. Any other page index leaves the previous
			// result in place, and it is shown again.
			switch(selTab){
				case 0:
                                            // The lock is held only for the query and is released
                                            // at the end of the using block, before the list is
                                            // rebuilt.
                                            using (CSQL.LockDb())
                                            {
                    // With manual tours allowed, the filter does not exclude ArchivedDone. A
                    // shipment order in state ArchivedDone therefore appears on this tab only when
                    // pbAllowManuallTour is true. Sent orders are hidden either way.
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                    {
                        //all open shipment orders
                        m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Shipment
                                                                            && o.peRecordState != COrder.ERecordState.Done
                                                                            && o.peRecordState != COrder.ERecordState.Sent
                                                                            && o.pbIsClone == false).ToList();
                    }
                    else
                    {
                        //all open shipment orders
                        m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Shipment
                                                                            && o.peRecordState != COrder.ERecordState.Done
                                                                            && o.peRecordState != COrder.ERecordState.ArchivedDone
                                                                            && o.peRecordState != COrder.ERecordState.Sent
                                                                            && o.pbIsClone == false).ToList();
                    }

                    
                                            } 
					break;
				case 1:
                    using (CSQL.LockDb())
                    {
                        // Both filters here list pickup orders that are neither Done nor
                        // ArchivedDone. Unlike on tab 0, Sent orders are not filtered out.
                        if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                        {
                            //all open pickup orders
                            m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Pickup     
                                                                            && o.peRecordState != COrder.ERecordState.Done
                                                                            && o.peRecordState != COrder.ERecordState.ArchivedDone 
                                                                            && o.pbIsClone == false).ToList();
                        }
                        else
                        {
                            //all open pickup orders
                            m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderType == COrder.EOrderType.Pickup     
                                                                            && o.peRecordState != COrder.ERecordState.Done
                                                                            && o.peRecordState != COrder.ERecordState.ArchivedDone 
                                                                            && o.pbIsClone == false).ToList();
                        } 
                    }
					break;
				case 2:
                                            // Open orders of every type are listed here, Sent ones
                                            // included, so an order can show both here and on tab
                                            // 0 or 1.
                                            using (CSQL.LockDb())
                                            {
                    //all open orders
                    m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done
                                                                         && o.peRecordState != COrder.ERecordState.ArchivedDone 
                                                                         && o.pbIsClone == false).ToList();
                                            }
					break;
				case 3:
                                            using (CSQL.LockDb())
                                            {
                    // The two filters here are the same. Any order type that is Done or
                    // ArchivedDone is listed.
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
                    {
                        //all done or ArchivedDone orders
                        m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (o.peRecordState == COrder.ERecordState.Done ||
                            o.peRecordState == COrder.ERecordState.ArchivedDone)
                                                                            && o.pbIsClone == false).ToList();
                    }
                    else
                    {
                        //all done or ArchivedDone orders
                        m_xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => (o.peRecordState == COrder.ERecordState.Done ||
                            o.peRecordState == COrder.ERecordState.ArchivedDone)                                      
                                                                            && o.pbIsClone == false).ToList();
                    }
            
                                            } 

                    // The delete button is updated only on this tab, from the result just queried.
                    // For example, if the query returns three finished orders, the button shows;
                    // if it returns none, the button hides. The other tabs leave the button as it
                    // was.
                    RunOnUiThread(
                        () =>
                        {
                            if (m_xlOrders.Count > 0)
                            {
                                btnDeleteDoneOrders.pbVisible = true;
                            }
                            else
                            {
                                btnDeleteDoneOrders.pbVisible = false;
                            }
                        }
                    );
					break;
			}
          
                LoadingReady();
               
            }
            catch (Exception ex)
            {
                LoadingReady();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warn0, "Update list view:" + ex.StackTrace));
            }
        }
        #endregion private void UpdateView()

        /// <summary>
        /// Reloads the orders of the active tab and shows them.
        /// </summary>
        public void UpdateList()
        {
            // Logs the refresh before reloading.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update list view"));
            UpdateView();
        }

        /// <summary>
        /// Shows m_xlOrders, sorted, in the list in use, with the item kind its adapter reads.
        /// </summary>
        private void LoadingReady()
        {
            // Sorting happens before clearing and adding, so items go into the list in sorted
            // order.
            SortActiveOrder();
            ClearList();
            foreach (COrder order in m_xlOrders)
            {
                // The item kind follows the list in use. The linear layout gets only the order id
                // and a Normal view type. The ListView gets a direct-load item when its adapter is
                // an OrderDirectLoadAdapter, and a standard order item otherwise.
                if (pbShowLinearLayout)
                    lstOrderNew.Add(new DataItemOrderView(order.pi4OId, DataItemOrderView.EOrderViewType.Normal));
                else if (lstOrders.pAdapter is OrderDirectLoadAdapter)
                    lstOrders.Add(new COrderDirectLoadListViewItem(order));
                else
                    lstOrders.Add(new COrderListViewItem(order));
            }
        }


        #region private void UpdateDeleteButtonVisibility()
        /// <summary>
        /// Applies the same rule as tab 3: the button is visible only while m_xlOrders holds at
        /// least one order.
        /// </summary>
        private void UpdateDeleteButtonVisibility()
        {
            if (m_xlOrders.Count > 0)
            {
                btnDeleteDoneOrders.pbVisible = true;
            }
            else
            {
                btnDeleteDoneOrders.pbVisible = false;
            }
        }
        #endregion

        #region private void ClearList()
        private void ClearList()
        {
            // Only the list that LoadingReady fills for the current layout is cleared. This keeps
            // a rebuild from adding the same orders twice.
            if (pbShowLinearLayout)
            {
                lstOrderNew.Clear();
            }
            else
            {
                lstOrders.Clear();
            }
        }
        #endregion private void ClearList()
        
        #region private void OrderSelection_SelectionChanged()
        /// <summary>
        /// User changed order selection.
        /// </summary>
        private void OrderSelection_SelectionChanged()
        {
            // Forwards the selection event to SelectionChanged.
            SelectionChanged();
        }
        #endregion private void OrderSelection_SelectionChanged()
    }
}
