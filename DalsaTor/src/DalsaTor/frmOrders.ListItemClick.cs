/*
 * Handles taps on the order list and opens, confirms or refuses each order according to its record
 * state. A tap is ignored if it falls on a direct-load item or comes within a second of the last
 * accepted tap. Before a new or sleeping order is started, the handler looks for an order already
 * in Work and, depending on that order's type and its mandatory fields, leaves it, finishes it or
 * puts it to sleep. Database reads and the status insert run inside CSQL.LockDb(). OpenDetails
 * shows the detail form and hooks its closing to UpdateList, so the list reflects changes made
 * there; SaveAndBack returns to the main menu that is the grandparent form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Android.Text;
using Android.Graphics;
using Java.Lang;
using DatabaseLib;
using SQLite;
using DalsaTor.NonGUI;

namespace DalsaTor
{
    public partial class frmOrders : FormWithHeader
    {
        #region methods


        #region event handler

        /// <summary>
        /// Picks one path from the order's peRecordState. Each path either opens the detail form at
        /// once, opens it from a Yes/No dialog callback, or only shows a warning. Paths that open a
        /// dialog return right away, and the work happens later in the callback.
        /// </summary>
        private void listView_ItemClicked(PIListViewItem item)
        {
            // Items wrapped as COrderDirectLoadListViewItem are not handled here and end the
            // handler before the debounce timestamp is touched.
            if (item.pData is COrderDirectLoadListViewItem) return;

            // ElapsedRealtime counts milliseconds since boot, so it is not affected by wall-clock
            // changes. Example: with the last accepted tap at 5000, a tap at 5800 gives 800 < 1000
            // and is dropped. A tap at 6100 gives 1100 and is accepted.
            if (SystemClock.ElapsedRealtime() - mLastOrderListFieldClickTime < 1000)
            {
                return;
            }

            // The timestamp is only updated for accepted taps, so a steady stream of quick taps
            // still lets one through each second.
            mLastOrderListFieldClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order item is clicked"));

            // The location is read once at tap time, so a status written later in a dialog
            // callback carries the position from the tap, not from when Yes was pressed.
            var geoLocation = PIDevice.GetLocation();

            XLog.DebugLog(XLog.EDebugLogLevel.Info, "List view item clicked");

            COrder clickedOrder;

            // The wrapper class of the item depends on which adapter backs the list; both wrappers
            // expose the order through pOrder.
            if (lstOrders.pAdapter is OrderDirectLoadAdapter) clickedOrder = (item.pData as COrderDirectLoadListViewItem).pOrder;
            else clickedOrder = (item.pData as COrderListViewItem).pOrder;



            // An order already in Work opens directly unless its address is still in the wait-time
            // state.
            if (clickedOrder.peRecordState == COrder.ERecordState.Work)
            {
                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order is shipment");

                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Check for wait time status code");
                // The wait-time check is per address: only statuses of the address returned by
                // GetVisitedAddress are considered.
                int i4CurrentAddressOid = clickedOrder.GetVisitedAddress().pi4OId;

                CStatus lastStatus = null;

                using (CSQL.LockDb())
                {
                    // This gives the newest status for that address by pxtCreatedOn, or null when
                    // the address has no status rows yet.
                    lastStatus = CSQL.pDBLocked.Table<CStatus>().Where(st => st.pi4AddressOId == i4CurrentAddressOid).OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault();
                }

                // If the newest status is the configured wait-time code, the waiting period is
                // still open and the user is asked to end it first. Answering No only closes the
                // dialog, and the order is not opened.
                if (lastStatus != null && lastStatus.ps4StatusCode == CConfig.pCurrent.psWaitTimeStatusCode)
                {
                    StandardAlertBox(GetRes("Order_WaitTimeEnd"), GetRes("Order_WaitTimeEndMsg"),
                                PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Information,
                                a =>
                                {
                                    if (PIAlertBox.EAlertBoxButtons.Yes == a.peButton)
                                    {
                                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Set wait time to end");
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Set wait time to end"));
                                        // The end-of-wait status is linked to the same dispo
                                        // server id, address, local order id and server order id
                                        // as the clicked order.
                                        CStatus st = new CStatus();
                                        st.peStatusType = CStatus.EStatusType.None;

                                        st.pi4OIdTranspoDispoServer = clickedOrder.pi4OIdTranspoDispoServer;
                                        st.pi4AddressOId = clickedOrder.GetVisitedAddress().pi4OId;
                                        st.pi4OrderOId = clickedOrder.pi4OId;
                                        st.pi4OIdMTC = clickedOrder.pi4OIdServer;
                                        st.ps4StatusCode = CConfig.pCurrent.psWaitTimeStatusCodeEnd;
                                        st.psComment = "";
                                        st.pxtCreatedOn = DateTime.Now;

                                        // Coordinates are only filled when a location was
                                        // available at tap time and the config flag is exactly 1;
                                        // otherwise the four fields keep their defaults.
                                        if (geoLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                        {
                                            st.psCoordinateLatitude = geoLocation.psLatitude;
                                            st.psCoordinateLongitude = geoLocation.psLongitude;
                                            st.piProviderType = geoLocation.piProviderType;
                                            st.pfAccuracy = geoLocation.pfAccuracy;
                                        }
                                        // The row is inserted before CreateMessage is called and
                                        // before the details open, so the detail form already
                                        // finds the closing status in the database.
                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Insert(st);
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "DB insert new status"));
                                        }

                                        CAppDB.CreateMessage(st, CAppDB.EMasterDataType.StatusCodeOrder, false);

                                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                                        OpenDetails(clickedOrder);
                                    }

                                    PIAlertBox.Close();
                                });
                    // Without this return, execution would fall through to the OpenDetails call
                    // below and open the order without waiting for the dialog answer.
                    return;
                }

                // This path is reached when there is no status for the address or the last status
                // is some other code.
                OpenDetails(clickedOrder);
                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                return;
            }

            else if (clickedOrder.peRecordState == COrder.ERecordState.Accept)
            {

                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order status is accepted");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order is accepted"));
                // WorkOrder is called before OpenDetails, so the detail form receives the order
                // after it has been started.
                clickedOrder.WorkOrder();

                OpenDetails(clickedOrder);


                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Show order details"));

                return;
            }

            else if (clickedOrder.peRecordState == COrder.ERecordState.Sent || clickedOrder.peRecordState == COrder.ERecordState.Done)
            {
                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order status is done or sent");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order status is finsih or sent"));
                // Sent or Done orders open only when pbReadOnly is set, and then only after a Yes.
                // Otherwise a warning is shown and nothing opens.
                if (clickedOrder.pbReadOnly)
                {
                    StandardAlertBox(GetRes("Order_OpenReadOnly"), GetRes("Order_OpenReadOnlyMsg"),
                        PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Information,
                        a =>
                        {
                            if (PIAlertBox.EAlertBoxButtons.Yes == a.peButton)
                            {
                                OpenDetails(clickedOrder);
                                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details read only");
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details read only"));
                            }

                            PIAlertBox.Close();
                        });
                }

                else
                {

                    StandardAlertBox(GetRes("Order_OrderFinished"), GetRes("Order_OrderReadOnly"),
PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Show read only warning"));
                }

                return;
            }

            else if (clickedOrder.peRecordState == COrder.ERecordState.New)
            {
                // A new pickup order cannot be started by a tap here. The user only gets the
                // accept hint.
                if (clickedOrder.peOrderType == COrder.EOrderType.Pickup)
                {
                    StandardAlertBox(GetRes("Order_OrderNotAccept"), GetRes("Order_OrderAccepTip"),
PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning);
                    return;
                }

                //Pruefen ob aktuell ein anderer Auftrag gearbeitet wird

                XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order status is new");
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order status is new"));
                COrder workingOrder = null;

                using (CSQL.LockDb())
                {
                    // All orders in Work are loaded, but only the first one is used below. The
                    // null check is defensive, since ToList returns a list.
                    List<COrder> list = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState == COrder.ERecordState.Work).ToList();

                    if (list != null && list.Count > 0)
                    {
                        workingOrder = list.FirstOrDefault();
                    }
                }

                if (workingOrder != null)
                {
                    // If the running order is a pickup, it is left untouched and the clicked order
                    // is started and opened without any dialog.
                    if (workingOrder.peOrderType == COrder.EOrderType.Pickup)
                    {
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order is pickup");
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order type is pickup"));
                        clickedOrder.WorkOrder();
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                        OpenDetails(clickedOrder);
                        return;
                    }

                    else
                    {
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order is shipment");
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order is shipment"));
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Check for manatory fields");
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Check for mandatory fields"));
                        // An empty string means the working order's mandatory fields are complete.
                        // Any other text is appended to the error message shown to the user.
                        string mandatory = CheckMandatoryFieldsForOrder(workingOrder);
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Mandatory fields status= " + mandatory);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Mandatory fields = " + mandatory));
                        // If fields are missing, only the error is shown; neither order changes
                        // state and nothing opens.
                        if (mandatory != "")
                        {
                            StandardAlertBox(GetRes("OrderWorkStatusError"), GetRes("OrderWorkStatusErrorMsg") + mandatory, PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Mandatory fields are not filled"));
                        }
                        else
                        {


                            // If the fields are complete, Yes finishes the running order, wrapped
                            // in a one-element list, before the clicked order is started. The
                            // order matters: the clicked order only goes to Work once the other
                            // has been finished.
                            StandardAlertBox(GetRes("Order_SaveWork"), GetRes("Order_SaveCurrentWorkMsg"),
                               PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Information,
                               a =>
                               {
                                   if (PIAlertBox.EAlertBoxButtons.Yes == a.peButton)
                                   {
                                       List<COrder> orders = new List<COrder>();
                                       orders.Add(workingOrder);
                                       workingOrder.FinishOrder(orders);
                                       clickedOrder.WorkOrder();

                                       OpenDetails(clickedOrder);
                                       XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                                       Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                                   }

                                   PIAlertBox.Close();
                               });
                        }
                    }

                }
                else
                {
                    // With no order in Work, the new order is started and opened without asking.
                    clickedOrder.WorkOrder();
                    XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                    OpenDetails(clickedOrder);
                }

            }

            else if (clickedOrder.peRecordState == COrder.ERecordState.Sleep)
            {
                COrder workingOrder = null;

                using (CSQL.LockDb())
                {
                    // If several orders are in Work, only the first one returned is handled. It
                    // returns null when none is.
                    workingOrder = CSQL.pDBLocked.Table<COrder>()
                    .Where(o => o.peRecordState == COrder.ERecordState.Work)
                    .FirstOrDefault();
                }

                // The sleeping order is resumed following the same pattern as a new one, but it
                // also records its current state through SetLastStatus before WorkOrder.
                if (workingOrder != null)
                {
                    // If the running order is a pickup, the sleeping order is only opened: neither
                    // SetLastStatus nor WorkOrder is called, so its state is not changed here.
                    if (workingOrder.peOrderType == COrder.EOrderType.Pickup)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order type is pickup"));
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order is pickup");
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                        OpenDetails(clickedOrder);
                        return;
                    }
                    else
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order type is shipment"));
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Check for mandatory fields"));
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Order is shipment");
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Check for manatory fields");
                        string mandatory = CheckMandatoryFieldsForOrder(workingOrder);
                        XLog.DebugLog(XLog.EDebugLogLevel.Info, "Mandatory fields status= " + mandatory);
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Mandatory fields=" + mandatory));
                        // This is the reverse of the New branch: when the running order's
                        // mandatory fields are incomplete, the user is offered to put that order
                        // to sleep instead of finishing it.
                        if (mandatory != "")
                        {
                            StandardAlertBox(GetRes("Order_Sleep"), GetRes("Order_SleepMsg"),
                              PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Information,
                              a =>
                              {
                                  if (PIAlertBox.EAlertBoxButtons.Yes == a.peButton)
                                  {
                                      workingOrder.SleepOrder();
                                      // The state passed here is the one read at the tap, which in
                                      // this branch is Sleep, and it is recorded before WorkOrder
                                      // runs.
                                      clickedOrder.SetLastStatus(clickedOrder.peRecordState);
                                      clickedOrder.WorkOrder();
                                      OpenDetails(clickedOrder);
                                      XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                                      Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                                  }

                                  PIAlertBox.Close();
                              });
                        }

                        else
                        {
                            // With complete fields, Yes finishes the running order and then
                            // resumes the sleeping one. This dialog uses MessageBox with a string
                            // icon name rather than StandardAlertBox.
                            MessageBox(GetRes("Order_SaveWork"), GetRes("Order_SaveCurrentWorkMsg"), EMessageBoxButtons.YesNo,
                                "question",
                             a =>
                             {
                                 if (EMessageBoxButtons.Yes == a.peButton)
                                 {
                                     List<COrder> orders = new List<COrder>();
                                     orders.Add(workingOrder);
                                     workingOrder.FinishOrder(orders);
                                     clickedOrder.SetLastStatus(clickedOrder.peRecordState);
                                     clickedOrder.WorkOrder();
                                     OpenDetails(clickedOrder);
                                     XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                                     Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));

                                 }
                             });
                        }
                    }
                }
                else
                {

                    // If no order is in Work, the sleeping order is resumed and opened without
                    // asking, keeping the SetLastStatus-then-WorkOrder order.
                    clickedOrder.SetLastStatus(clickedOrder.peRecordState);
                    clickedOrder.WorkOrder();
                    XLog.DebugLog(XLog.EDebugLogLevel.Info, "Open order details");
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details"));
                    OpenDetails(clickedOrder);
                }
            }

            else
            {
                // Any record state not handled above only produces the accept hint. No order is
                // opened or changed.
                StandardAlertBox(GetRes("Order_OrderNotAccept"), GetRes("Order_TipOrderAccept"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Order not accepted"));

            }
        }

        #endregion

        #region View Creation

        /// <summary>
        /// Chooses the return target from the type of the grandparent form. The new menu's back,
        /// info and settings actions are wired to its own handlers before Show, and this form is
        /// closed after the menu is shown.
        /// </summary>
        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Save an go back"));
            // This branch has no return, so after it runs the frmMainMenu check and the final
            // Close below are still reached.
            if (this.pParentForm.pParentForm is frmMainMenuWithOverlay)
            {
                var frm = ((frmMainMenuWithOverlay)CreateForm(typeof(frmMainMenuWithOverlay)));
                frm.BackAction = frm.BackAction_Click;
                frm.InfoAction = frm.OptionInfoAction_Click;
                frm.SettingsAction = frm.OptionSettingsAction_Click;
                frm.Show();
                Close();

                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Close orders view"));
            }

            if (this.pParentForm.pParentForm is frmMainMenu)
            {
                var frm = ((frmMainMenu)CreateForm(typeof(frmMainMenu)));
                frm.BackAction = frm.BackAction_Click;
                frm.InfoAction = frm.OptionInfoAction_Click;
                frm.SettingsAction = frm.OptionSettingsAction_Click;
                frm.Show();
                Close();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Close orders view"));
                return;
            }

            // When the grandparent is neither menu type, the form is simply closed. An exception
            // from Close is logged with its stack trace and not rethrown.
            try
            {
                Close();
            }
            catch (System.Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Exception Save and Back:" + ex.StackTrace));
            }

            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Close orders view"));
        }

        /// <summary>
        /// The detail form always receives the order as a single-element list in pxlOrder.
        /// UpdateStatusCmbFromExt runs in FormShown, so it only fires once the form has been
        /// displayed. BeforeClose is hooked to f_FormClosed so this list is refreshed when the
        /// details close.
        /// </summary>
        public void OpenDetails(COrder order)
        {
            var detailsView = CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
            detailsView.pxlOrder = new List<COrder>() { order };
            detailsView.BackAction = detailsView.SaveAndBackDetails;
            detailsView.FormShown += (a, b) =>
            {
                detailsView.UpdateStatusCmbFromExt();
            };
            detailsView.BeforeClose += f_FormClosed;
            detailsView.Show();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.DEBUG, "Open order details view"));
        }

        /// <summary>
        /// Rebuilds the order list so that state changes made in the detail form, such as finishing
        /// or sleeping an order, show up on return.
        /// </summary>
        private void f_FormClosed(object sender, EventArgs e)
        {
            UpdateList();
        }


        #endregion


        #endregion
    }
}
