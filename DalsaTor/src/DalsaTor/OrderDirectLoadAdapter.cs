/*
 * Renders rows of a list view for direct-load orders and handles the buttons on those rows.
 * FillRow takes the order from each row's data, and FillListViewItem and SetOrderItems set the
 * row's HTML summary, action buttons and pickup/delivery status labels. Buttons carry their order
 * in pTag and route to static handlers. These handlers ask for confirmation in an alert box, call
 * methods on the order, then refresh through frmOrders.UpdateList and NotifyDataSetChanged. The
 * handlers reach the form and adapter through static fields, so the constructor must have run
 * before any row is clicked, and pPickupDetails and pDeliveryDetails must be assigned.
 */
using Android.OS;
using Android.Views;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using GUILayer;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DalsaTor
{
    /// <summary>
    /// The base constructor gets the list view and the row layout name "order_type_directload".
    /// Every member except the constructor and FillRow is static, so all instances share one set of
    /// state and the most recently built adapter is the one the handlers use.
    /// </summary>
    public class OrderDirectLoadAdapter : PIDataAdapter
    {
        /// <summary>
        /// Set by the constructor to the newest instance; the confirm callbacks call
        /// NotifyDataSetChanged on it.
        /// </summary>
        public static OrderDirectLoadAdapter _pOrderAdapter;
        /// <summary>
        /// Invoked by a row's pickup-details button with that row's pickup order; it is called
        /// without a null check, so it must be assigned before any click, and its argument can be
        /// null when no pickup order was found.
        /// </summary>
        public static System.Action<COrder> pPickupDetails { get; set; }
        /// <summary>
        /// Invoked by a row's delivery-details button after the matching pickup order has been
        /// finished without status; the argument can be null when the row has no delivery order.
        /// </summary>
        public static System.Action<COrder> pDeliveryDetails { get; set; }
        /// <summary>
        /// Replaced with an empty list only by the constructor; FillRow appends to it on every call
        /// and does not check for duplicates.
        /// </summary>
        public static List<COrder> _pCOrders;

        private static PIImage imgWait;
        /// <summary>
        /// Written by SetAdvancedStatusLabel, which makes it visible and assigns the assembled text
        /// to it.
        /// </summary>
        private static PILabel lblAdvancedStatus;
        private static PIImage imgInfo;

        /// <summary>
        /// Kept from the constructor; handlers use its pForm as the parent for alert boxes and for
        /// creating the handling-instructions form.
        /// </summary>
        public static PIListView _listView;

        /// <summary>
        /// Holds the handling-instructions form opened most recently; each click on an info button
        /// replaces it.
        /// </summary>
        public static frmHandlingInstructions instructions;

        /// <summary>
        /// Time of the last accepted click in SystemClock.ElapsedRealtime milliseconds. Save,
        /// reject and remove all share it, so an accepted click on any one of them blocks all three
        /// for one second.
        /// </summary>
        private static long mLastButtonMenuClickTime = 0;
        /// <summary>
        /// Debounce time for the pickup-details buttons, shared by every row; field 32 does the
        /// same for the delivery-details buttons.
        /// </summary>
        private static long mLastOrderListFieldClickTime1 = 0;
        private static long mLastOrderListFieldClickTime2 = 0;

        public OrderDirectLoadAdapter(PIListView listView)
            : base(listView, "order_type_directload")
        {
            _pCOrders = new List<COrder>();
            _listView = listView;
            _pOrderAdapter = this;
        }

        /// <summary>
        /// Rows whose item has no data are left as they are. pData is cast directly to
        /// COrderDirectLoadListViewItem, so any other data type throws InvalidCastException.
        /// </summary>
        public override void FillRow(int position, PIListViewItem item)
        {
            COrder Order;

            if (item.pData != null)
            {
                Order = (((COrderDirectLoadListViewItem)item.pData).pOrder);

                if (Order != null)
                {
                    // The order is recorded before the row is filled, so it stays in the list even
                    // if filling throws.
                    _pCOrders.Add(Order);
                    FillListViewItem(item, Order);
                }

            }
        }

        /// <summary>
        /// Builds multi-line text in this order: time slot, latest customer status at the visited
        /// address, signatory and signature state, whether any package has a picture, and the
        /// order's last status. btnSave is enabled only when the order has status entries. Any
        /// exception is logged and swallowed. Because the label text is set only at the end, a
        /// failure leaves the previous text in place.
        /// </summary>
        private static void SetAdvancedStatusLabel(DatabaseLib.COrder Order, PIButton btnSave)
        {
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set advanced status label"));
                lblAdvancedStatus.pbVisible = true;

                StringBuilder sText = new StringBuilder();

                if (Order.psTimeSlot != null && Order.psTimeSlot != "")
                    sText.AppendLine(Order.psTimeSlot);

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get AddressOid"));
                // The visited address is dereferenced directly, so a missing address throws and
                // ends up in the catch block.
                int i4CurrentAddressOid = Order.GetVisitedAddress().pi4OId;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "AddressOId=" + i4CurrentAddressOid.ToString()));
                DatabaseLib.CStatus Status = null;
                // The database lock is held only for the query. The query returns the newest
                // status row for this address, ordered by pxtCreatedOn, or null if there is none.
                using (CSQL.LockDb())
                {
                    Status = CSQL.pDBLocked.Table<DatabaseLib.CStatus>().
                        Where(st => st.pi4AddressOId == i4CurrentAddressOid).
                        OrderByDescending(x => x.pxtCreatedOn).
                        FirstOrDefault();
                }

                if (Status != null)
                {
                    DatabaseLib.CStatusCode code = DatabaseLib.CStatusCode.GetStatusForCode(Status.ps4StatusCode, DatabaseLib.CStatusCode.EStatusType.CustomerStatus);
                    // An unknown code or a null description both produce an empty string, so the
                    // line still shows its label.
                    string sStatus = (code == null) ? "" : code.psDescription ?? "";
                    string sStatusCode = "";
                    if (Status.ps4StatusCode == "-1")
                    {
                        sStatusCode = sStatus;
                    }
                    else
                    {
                        sStatusCode = sStatus;
                    }
                    sText.AppendLine(GetRes("OrderWorkStatus_YesOrderStatus") + " " + sStatusCode);
                }
                else
                {
                    sText.AppendLine(GetRes("OrderWorkStatus_NoOrderStatus"));
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature info"));
                sText.AppendLine(GetRes("OrderWorkStatus_SignatoryLabel") + " " + Order.psSignatureAsText);
                // The paper-signature flag takes priority. With a paper image path the text is the
                // photo variant, and without one it is the plain paper variant. Only when nothing
                // is on paper does the captured signature decide between yes and no.
                if (Order.pbSignatureBon && !string.IsNullOrEmpty(Order.psSignaturePaperImage))
                {
                    sText.AppendLine(GetRes("SignatureOnPaperWithPhoto"));
                }
                else if (Order.pbSignatureBon)
                {
                    sText.AppendLine(GetRes("SignatureOnPaper"));
                }
                else
                {
                    sText.AppendLine((Order.psSignature == "" || Order.psSignature == null) ? GetRes("OrderWorkStatus_SignatureNo") : GetRes("OrderWorkStatus_SignatureYes"));
                }
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature info sucess"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set picture infos"));
                bool bPictureExists = false;
                // The loop stops at the first package unit whose picture GUID is neither null nor
                // empty.
                foreach (DatabaseLib.CPackageUnit pu in Order.pxlPackageUnits)
                {
                    if (pu.psPictureGuid != "" && pu.psPictureGuid != null)
                    {
                        bPictureExists = true;
                        break;
                    }
                }
                sText.AppendLine((bPictureExists) ? GetRes("OrderWorkStatus_PictureYes") : GetRes("OrderWorkStatus_PictureNo"));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set picture infos success"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Get status for Order"));
                // The last element of pxlStatus counts as the order's current status.
                if (Order.pxlStatus.Count > 0)
                {
                    btnSave.pbEnabled = true;
                    string s4StatusCode = Order.pxlStatus.Last().ps4StatusCode;
                    string sStatusCode = "";

                    // In PickupSheet mode the code is resolved against the customer status codes;
                    // otherwise it is resolved against the shipment status codes. In both cases an
                    // unknown code falls back to the "-1" entry. The fallback indexer is evaluated
                    // before the call, so a dictionary without a "-1" key throws even when the
                    // code is known.
                    if (DatabaseLib.CConfig.pCurrent.peAppMode == DatabaseLib.CConfig.EApplicationMode.PickupSheet)
                    {
                        DatabaseLib.CStatusCode v_stat = DatabaseLib.CStatusCode.pDicCustomerStatusCodes.TryGetValue(s4StatusCode, DatabaseLib.CStatusCode.pDicCustomerStatusCodes["-1"]);
                        DatabaseLib.CStatusCode code = DatabaseLib.CStatusCode.GetStatusForCode(v_stat.ps4StatusCode, DatabaseLib.CStatusCode.EStatusType.CustomerStatus);
                        string sStatus = (code == null) ? "" : code.psDescription;
                        if (v_stat.ps4StatusCode == "-1")
                        {
                            sStatusCode = sStatus;
                        }
                        else
                        {
                            sStatusCode = sStatus;
                        }
                    }
                    else
                    {
                        DatabaseLib.CStatusCode v_stat = DatabaseLib.CStatusCode.pdicShipmentStatusCodes.TryGetValue(s4StatusCode, DatabaseLib.CStatusCode.pdicShipmentStatusCodes["-1"]);
                        DatabaseLib.CStatusCode code = DatabaseLib.CStatusCode.GetStatusForCode(v_stat.ps4StatusCode, DatabaseLib.CStatusCode.EStatusType.OrderStatus);
                        string sStatus = (code == null) ? "" : code.psDescription;
                        if (v_stat.ps4StatusCode == "-1")
                        {
                            sStatusCode = sStatus;
                        }
                        else
                        {
                            sStatusCode = sStatus;
                        }
                    }

                    sText.AppendLine(GetRes("OrderDetail_StatusLabel") + " " + sStatusCode);
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order status is nort available"));
                    btnSave.pbEnabled = false;
                    sText.AppendLine(GetRes("OrderWorkStatus_NoShipStatus"));
                }
                lblAdvancedStatus.pText = sText.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Set advanced label:" + ex.StackTrace);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Set Advanced label:" + ex.StackTrace));
            }
        }

        /// <summary>
        /// Static, so it can fill a row without an adapter instance. Controls are found by ID
        /// inside the row. Only orders in the Work state get the three action handlers and have the
        /// order stored in each button's pTag.
        /// </summary>
        public static void FillListViewItem(PIListViewItem lvi, COrder Order)
        {
            PIImage symbolPickup = lvi.GetControl<PIImage>("symbolPickup");            
            PIWebViewTextBox lblInfo = lvi.GetControl<PIWebViewTextBox>("lblInfo");
            
            PIButton btnSaveOrder = lvi.GetControl<PIButton>("btnSaveCurrentOrder");
            PIButton btnRemoveOrder = lvi.GetControl<PIButton>("btnRemoveOrder");
            PIButton btnSave = lvi.GetControl<PIButton>("btnSaveWorkOrder");

            if (Order.peRecordState == COrder.ERecordState.Work)
            {
                // Removing before adding leaves exactly one subscription on a row that is filled
                // again. A newly created delegate for a static method compares equal to the one
                // already attached, so the removal matches it.
                btnRemoveOrder.Click -= new EventHandler(btnRemoveOrder_click);
                btnRemoveOrder.Click += new EventHandler(btnRemoveOrder_click);

                // The control with ID btnSaveCurrentOrder gets the reject handler, and
                // btnSaveWorkOrder gets the save handler.
                btnSaveOrder.Click -= new EventHandler(btnRejectWorkOrder_click);
                btnSaveOrder.Click += new EventHandler(btnRejectWorkOrder_click);

                btnSave.Click -= new EventHandler(btnSaveCurrentOrder_click);
                btnSave.Click += new EventHandler(btnSaveCurrentOrder_click);

                btnRemoveOrder.pTag = Order;
                btnSaveOrder.pTag = Order;
                btnSave.pTag = Order;
            }

            // Show Multiple Status Buttom if Order Have Multiple Post Code
            if (Order.pTransportOrderType != CTransportOrder.ETransportOrderType.DirectLoad && Order.pbChecked)
            {

                // The row's form is cast with as and dereferenced immediately, so this branch
                // requires the row to live on a frmOrders.
                PIButton btnStatusMultiple = (lvi.pForm as frmOrders).btnStatusMultiple;
                if (btnStatusMultiple != null)
                {
                    btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
                    btnStatusMultiple.pbVisible = true;
                }
            }
            // The summary is set on every fill, whatever the record state.
            lblInfo.pHtmlText = Order.GetShortStringForDirectLoad();

            // The info handler is attached only when the row is newly created, so a recycled row
            // keeps its single subscription. Visibility and pTag of the info button are updated
            // only in this branch as well.
            if (lvi.pbNew)
            {
                PIButton btnShowAdditionalFile = lvi.GetControl<PIButton>("btnShowAdditionalFile");

                if (lvi.pbNew)
                {
                    btnShowAdditionalFile.Click += new EventHandler(btnShowAdditionalDialog_click);
                }

                var addOrder = Order;
                // The button is shown only when the order has cash-on-delivery data, free text or
                // handling instructions. pTag gives the handler the order to display.
                if (addOrder.isCODAvailable || addOrder.isFreeTextAvailable || addOrder.hasInstructions)
                {
                    btnShowAdditionalFile.pTag = addOrder;
                    btnShowAdditionalFile.Click -= new EventHandler(btnRemoveOrder_click);
                    btnShowAdditionalFile.SetImageResource("imginfo");
                    btnShowAdditionalFile.pbVisible = true;
                }
                else
                {
                    btnShowAdditionalFile.pbVisible = false;
                }
            }

            SetOrderItems(Order, lvi);
        }

        /// <summary>
        /// The passed order fills either the pickup slot or the delivery slot according to its
        /// type. The other slot is the first clone whose pi4MasterOrderId equals this order's
        /// pi4OId. For example, a pickup order with OId 42 is paired with the first clone that has
        /// master 42, or with null.
        /// </summary>
        private static void SetOrderItems(COrder Order, PIListViewItem lvi)
        {
            COrder pickupOrder = null;
            COrder deliveryOrder = null;

            using (CSQL.LockDb())
            {
                if (Order.peOrderType == COrder.EOrderType.Pickup)
                {
                    pickupOrder = Order;
                    // Check if a DirectLoad order exist
                    deliveryOrder = CSQL.pDBLocked.Table<COrder>().Where(o => o.pbIsClone == true && o.pi4MasterOrderId == Order.pi4OId).FirstOrDefault();
                }
                else
                {
                    deliveryOrder = Order;
                    // Check if a DirectLoad order exist
                    pickupOrder = CSQL.pDBLocked.Table<COrder>().Where(o => o.pbIsClone == true && o.pi4MasterOrderId == Order.pi4OId).FirstOrDefault();
                }
            }

            PILabel lblPickupStatus = lvi.GetControl<PILabel>("lblPickupStatus");
            PILabel lblDeliveryStatus = lvi.GetControl<PILabel>("lblDeliveryStatus");
            PIButton btnDetailsPickup = lvi.GetControl<PIButton>("btnDetailsPickup");
            PIButton btnDetailsDelivery = lvi.GetControl<PIButton>("btnDetailsDelivery");

            if (deliveryOrder != null)
            {
                // Check if the last status is from type terminalstatus (not customer status)
                var lastStatusEntry = deliveryOrder.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
                CStatusCode lastStatus = null;
                if (lastStatusEntry == null)
                {
                    lastStatus = null;
                }
                else
                {
                    // An unknown code leaves lastStatus null and the button enabled, as in the
                    // pickup branch.
                    if (CStatusCode.pdicShipmentStatusCodes.TryGetValue(lastStatusEntry.ps4StatusCode, out lastStatus))
                    {
                        btnDetailsDelivery.SetImageResource("accept_grau");
                        btnDetailsDelivery.pbEnabled = false;
                    }
                }
                lblDeliveryStatus.pText = lastStatus == null ? "Kein Status gesetzt" : lastStatus.psAbbreviation;
            }

            if (pickupOrder != null)
            {
                // Check if the last status is from type terminalstatus (not customer status)
                string statusAcceptCode = CStatusCode.AcceptPickupShipmentStatus().ps4StatusCode;
                var lastStatusEntry = pickupOrder.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus && c.ps4StatusCode != statusAcceptCode).LastOrDefault();
                CStatusCode lastStatus = null;
                if (lastStatusEntry == null)
                {
                    // Without a qualifying status, the button is still disabled when the pickup is
                    // already marked DirectLoadDone.
                    if (pickupOrder.peRecordState == COrder.ERecordState.DirectLoadDone)
                    {
                        btnDetailsPickup.SetImageResource("accept_grau");
                        btnDetailsPickup.pbEnabled = false;
                    }
                    lastStatus = null;
                }
                else
                {
                    try
                    {
                        // The indexer throws on an unknown code. The button is disabled only after
                        // a successful lookup, so an unknown code leaves it enabled and the label
                        // shows the fallback text.
                        lastStatus = CStatusCode.pdicShipmentStatusCodes[lastStatusEntry.ps4StatusCode];
                        btnDetailsPickup.SetImageResource("accept_grau");
                        btnDetailsPickup.pbEnabled = false;
                    }
                    catch (KeyNotFoundException)
                    {
                        lastStatus = null;
                    }
                }
                
                
                lblPickupStatus.pText = lastStatus == null ? "Kein Status gesetzt" : lastStatus.psAbbreviation;
            }

            // pickupOrder and deliveryOrder are captured locals. Both click lambdas share the same
            // variables, so an assignment made inside one of them is seen by the other.
            btnDetailsPickup.Click += (a, b) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastOrderListFieldClickTime1 < 1000)
                {
                    return;
                }
                mLastOrderListFieldClickTime1 = SystemClock.ElapsedRealtime();

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "btnDetailsPickup is clicked"));

                pPickupDetails(pickupOrder);
            };

            btnDetailsDelivery.Click += (a, b) =>
            {
                if (SystemClock.ElapsedRealtime() - mLastOrderListFieldClickTime2 < 1000)
                {
                    return;
                }
                mLastOrderListFieldClickTime2 = SystemClock.ElapsedRealtime();

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "btnDetailsDelivery is clicked"));

                // Before opening delivery details, the paired pickup is finished without a status
                // and its button is disabled. If no pickup was found while filling the row, the
                // clone lookup runs again against the row's order.
                if (pickupOrder != null)
                {
                    pickupOrder.FinishOrderWithoutStatus();
                    btnDetailsPickup.SetImageResource("accept_grau");
                    btnDetailsPickup.pbEnabled = false;
                }
                else
                {
                    // The lock stays held through FinishOrderWithoutStatus and the button updates,
                    // not just the query.
                    using (CSQL.LockDb())
                    {
                        // Assigning the captured variable here means that later clicks on this
                        // row's pickup button pass the order found here instead of null.
                        pickupOrder = CSQL.pDBLocked.Table<COrder>().Where(o => o.pbIsClone == true && o.pi4MasterOrderId == Order.pi4OId).FirstOrDefault();
                        if (pickupOrder != null)
                        {
                            pickupOrder.FinishOrderWithoutStatus();
                            btnDetailsPickup.SetImageResource("accept_grau");
                            btnDetailsPickup.pbEnabled = false;
                        }
                    }

                }

                pDeliveryDetails(deliveryOrder);
            };
        }

        /// <summary>
        /// Opens the handling-instructions form for the order in the clicked button's pTag. The
        /// list view's form must be a FormWithHeader. The FormClosed handler only writes to the
        /// console.
        /// </summary>
        public static void btnShowAdditionalDialog_click(object sender, EventArgs e)
        {
            COrder order = (COrder)(sender as PIButton).pTag;
            instructions = (frmHandlingInstructions)((FormWithHeader)_listView.pForm).CreateForm(typeof(frmHandlingInstructions));
            instructions.pOrder = order;
            instructions.FormClosed += (se, es) =>
            {
                Console.WriteLine("test");
            };
            instructions.Show();
        }

        /// <summary>
        /// Debounced, then acts only on orders in the Work state. Pickups go straight to a
        /// confirmation. For other orders the advanced config key ChkStatusClosedAllowed decides
        /// what happens, and Single throws if that key is missing or appears more than once.
        /// </summary>
        public static void btnSaveCurrentOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save current order"));
            PIButton btn = sender as PIButton;
            DatabaseLib.COrder order = (COrder)btn.pTag;


            if (order.peRecordState == COrder.ERecordState.Work)
            {
                if (order.peOrderType == COrder.EOrderType.Pickup)
                {
                    PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
                    {
                        // The right button of the YesNo box is treated as confirmation. pbChecked
                        // is cleared before FinishOrder receives a one-element list, and then the
                        // form list and the adapter are refreshed in that order.
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.Right)
                        {
                            frmOrders frm = PIForm.pTopForm as frmOrders;
                            order.pbChecked = false;
                            List<COrder> lclPickupOrders = new List<COrder>();
                            lclPickupOrders.Add(order);
                            order.FinishOrder(lclPickupOrders);
                            frm.UpdateList();
                            _pOrderAdapter.NotifyDataSetChanged();
                        }

                        // The box is closed whatever the answer.
                        PIAlertBox.Close();
                    }, -1);
                }
                else
                {
                    string sStatClosedNA = CConfig.pAdvancedConfigList().Single(c => c.psKey == "ChkStatusClosedAllowed").psValue;
                    // With the value "0", any missing mandatory field blocks saving and shows the
                    // list of missing fields. With no missing fields, the normal confirmation
                    // appears.
                    if (sStatClosedNA == "0")
                    {
                        string messageForMissingFields;
                        messageForMissingFields = CheckMandatoryFieldsForOrder(order);
                        if (messageForMissingFields != "")
                        {
                            PIExtraMessageBox.StatusClosedAllowedMessage(_listView.pForm, messageForMissingFields);
                            return;
                        }
                        PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
                        {
                            if (args.peButton == PIAlertBox.EAlertBoxButtons.Right)
                            {
                                frmOrders frm = PIForm.pTopForm as frmOrders;
                                order.pbChecked = false;
                                List<COrder> lclOrders = new List<COrder>();
                                lclOrders.Add(order);
                                order.FinishOrder(lclOrders);
                                frm.UpdateList();
                                _pOrderAdapter.NotifyDataSetChanged();
                            }

                            PIAlertBox.Close();
                        }, -1);
                    }
                    else
                    {
                        // With any other config value, missing fields do not block. The text
                        // entered in the dialog becomes the order's status description, and the
                        // order is finished anyway.
                        string sPermStatNotClosed = CheckMandatoryFieldsForOrder(order);

                        if (sPermStatNotClosed != "")
                        {
                            PIExtraMessageBox.StatusClosedNotAllowedMessage(_listView.pForm, delegate (string text)
                            {
                                order.pbChecked = false;
                                order.psStatusDescription = text;
                                List<COrder> lclOrders = new List<COrder>();
                                lclOrders.Add(order);
                                order.FinishOrder(lclOrders);

                                frmOrders frm = PIForm.pTopForm as frmOrders;
                                // This path refreshes only through UpdateList and does not call
                                // NotifyDataSetChanged.
                                frm.UpdateList();
                            }, sPermStatNotClosed
                            );
                        }

                        else
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.Right)
                                {
                                    frmOrders frm = PIForm.pTopForm as frmOrders;
                                    order.pbChecked = false;
                                    List<COrder> lclOrders = new List<COrder>();
                                    lclOrders.Add(order);
                                    order.FinishOrder(lclOrders);
                                    frm.UpdateList();
                                    _pOrderAdapter.NotifyDataSetChanged();
                                }

                                PIAlertBox.Close();
                            }, -1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Debounced with the same timestamp as save and remove. After confirmation, a Work order
        /// is put to sleep, unchecked and the adapter is refreshed.
        /// </summary>
        public static void btnRejectWorkOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Reject working order"));
            PIButton btn = sender as PIButton;
            COrder order = (COrder)btn.pTag;
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(_listView.pForm, GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Right)
                    {
                        frmOrders frm = PIForm.pTopForm as frmOrders;
                        order.SleepOrder();
                        order.pbChecked = false;
                        _pOrderAdapter.NotifyDataSetChanged();
                    }

                    PIAlertBox.Close();
                }, -1);
            }
        }

        /// <summary>
        /// Debounced like save and reject. After confirmation, a Work order is reset with
        /// SetDefaultOrder, unchecked, and both the form list and the adapter are refreshed.
        /// </summary>
        public static void btnRemoveOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Remove order"));
            PIButton btn = sender as PIButton;
            COrder order = (COrder)btn.pTag;
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(_listView.pForm, GetRes("Order_Remove"), GetRes("Order_RemoveMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Right)
                    {
                        frmOrders frm = PIForm.pTopForm as frmOrders;
                        order.SetDefaultOrder();
                        order.pbChecked = false;
                        frm.UpdateList();
                        _pOrderAdapter.NotifyDataSetChanged();
                    }

                    PIAlertBox.Close();
                }, -1);
            }
        }

        /// <summary>
        /// Returns one line per missing item, or an empty string when nothing is missing. Signature
        /// and signatory are required only when the signature is not on paper. Shipment state
        /// counts as missing when there are no status entries or when the last code is "-1" or "0".
        /// Example: with signatory and shipment state required, a signatory present and a last code
        /// of "0", exactly one line is returned.
        /// </summary>
        private static string CheckMandatoryFieldsForOrder(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for mandatory fields"));
            StringBuilder missingFields = new StringBuilder();
            // Requires the order's transport order and its setting to be non-null.
            CMTSettings Setting = order.pTransportOrder.pSetting;
            CMTGeneralSettings DriverSettings = CDriver.GetCurrentDriver().pGeneralSettings;

            if (!order.pbSignatureBon)
            {
                if (Setting.pbPVSignature)
                {
                    if (order.psSignature == "" || order.psSignature == null)
                    {
                        missingFields.AppendLine(GetRes("OrderWorkStatus_Signature"));
                    }
                }
                if (Setting.pbPVSignatory)
                {
                    if (order.psSignatureAsText == "" || order.psSignatureAsText == null)
                    {
                        missingFields.AppendLine(GetRes("OrderWorkStatus_Signatory"));
                    }
                }
            }
            if (Setting.pbPVShipmentState)
            {
                if (order.pxlStatus.Count == 0)
                {
                    missingFields.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
                else
                {
                    if (order.pxlStatus.LastOrDefault().ps4StatusCode == "-1" || order.pxlStatus.LastOrDefault().ps4StatusCode == "0")
                        missingFields.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
            }

            return missingFields.ToString();
        }

        /// <summary>
        /// Returns true only when piChkDamagePattern is 1, the order is not null, and some package
        /// unit without a picture has a last status code contained in the damage list of the first
        /// CDamageCode row. Example: if that list contains "D1" and a unit without a picture ends
        /// with status "D1", the result is true.
        /// </summary>
        private static bool CheckForDamageStatus(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for damage status"));
            bool damagePicture = false;
            if (CConfig.pCurrent.piChkDamagePattern == 1 && order != null)
            {
                foreach (DatabaseLib.CPackageUnit pu in order.pxlPackageUnits)
                {
                    if (pu.psPictureGuid == null || pu.psPictureGuid == "")
                    {
                        DatabaseLib.CDamageCode damageCode = null;
                        using (CSQL.LockDb())
                        {

                            damageCode = CSQL.pDBLocked.Table<DatabaseLib.CDamageCode>().FirstOrDefault();
                        }
                        if (damageCode != null)
                        {
                            List<string> damages = damageCode.pilDmgStatus;
                            if (pu.pxlStatus.Count() > 0)
                            {
                                if (damages.Contains(pu.pxlStatus.LastOrDefault().ps4StatusCode))
                                {
                                    damagePicture = true;
                                }
                            }
                        }

                    }
                }
            }
            return damagePicture;
        }

        /// <summary>
        /// Checked orders get an orange background and all others white. pData must be a
        /// COrderDirectLoadListViewItem.
        /// </summary>
        private static void SetCheckColor(GUILayer.PIListViewItem lvi)
        {
            if (((COrderDirectLoadListViewItem)lvi.pData).pOrder.pbChecked)
            {
                lvi.SetBackgroundColor(System.Drawing.Color.Orange);
            }
            else
            {
                lvi.SetBackgroundColor(System.Drawing.Color.White);
            }
        }

        /// <summary>
        /// Builds a new PIResourceStrings on each call and returns the string stored for the given
        /// key.
        /// </summary>
        public static string GetRes(string res)
        {
            PIResourceStrings r = new PIResourceStrings();
            return r.GetStringResource(res);
        }
    }
}
