/*
 * Binds order records to the rows of a list view and wires up the row buttons that accept, cancel,
 * pause, finish or reset an order. The base adapter calls FillRow for each row, which passes the
 * row's order to FillListViewItem. That method fills labels, icons and visibility from the order's
 * record state and the application mode, and attaches click handlers to the row's controls. Static
 * fields are shared by every row and by the static click handlers: the list view and adapter of
 * the most recently constructed instance, the status label of the row being filled, and the time
 * of the last accepted button click. Handlers confirm through alert boxes, change the order, write
 * to the database under CSQL.LockDb, and then refresh the list.
 */
using Android.Runtime;
using Android.Widget;
using BaseLib;
using DatabaseLib;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using Android.OS;

namespace DalsaTor
{
    /// <summary>
    /// Adapter whose row layout comes from CConfig.pCurrent.psOrderCellType. The click handlers are
    /// static, so they reach the list and the adapter only through the static fields that the
    /// constructor sets.
    /// </summary>
    public class OrderAdapter : PIDataAdapter
    {
        /// <summary>
        /// Set by the constructor to the newest instance. The finish, sleep and remove handlers
        /// call NotifyDataSetChanged on it after changing an order, so it must be constructed
        /// before any of those buttons can be clicked.
        /// </summary>
        public static OrderAdapter _pOrderAdapter;
        /// <summary>
        /// Collects every order passed to FillRow. It is replaced with an empty list by each
        /// constructor call and is only appended to in this class.
        /// </summary>
        public static List<COrder> _pCOrders;

        private static PIImage imgWait;
        /// <summary>
        /// Points at the "lblAdvancedStatus" control of the row most recently filled.
        /// FillListViewItem assigns it before calling SetAdvancedStatusLabel, which writes to it,
        /// so those two steps must stay in that order.
        /// </summary>
        private static PILabel lblAdvancedStatus;
        private static PIImage imgInfo;
        /// <summary>
        /// The list view given to the latest constructor. The handlers use its form as the parent
        /// for alert boxes and to create the handling-instructions form.
        /// </summary>
        public static PIListView _listView;
        /// <summary>
        /// Holds the handling-instructions form opened most recently by
        /// btnShowAdditionalDialog_click. Each open replaces the previous reference.
        /// </summary>
        public static frmHandlingInstructions instructions;

        /// <summary>
        /// Overwrites all three shared statics. If a second adapter is created, handlers wired by
        /// the first one act on the second one's list, form and order collection.
        /// </summary>
        public OrderAdapter(PIListView listView)
            : base(listView, CConfig.pCurrent.psOrderCellType)
        {
            _pCOrders=new List<COrder>();
            _listView =listView;
            _pOrderAdapter = this;
        }

        //erzeugt Inhalt(DATA) für jeden LI 
        public override void FillRow(int position, PIListViewItem item)
        {      
            //Überprüft ob dort auch wirklich ein Objekt ist
            if(item.pData !=null)
            {
                // pData must be a COrderListViewItem. Any other non-null type makes this cast
                // throw InvalidCastException before the order is read.
                COrder order = ((COrderListViewItem)item.pData).pOrder;    
            
                // A row whose wrapper carries no order is left unfilled, and nothing is added to
                // _pCOrders for it.
                if(order!=null)
                {
                    //Methode zum ausfüllen der einzelnen ListViewItems
                    _pCOrders.Add(order);
                    // Repeated calls for the same order append it again, because no check for an
                    // existing entry is made. _pCOrders therefore grows with each fill rather than
                    // holding one entry per order.
                    FillListViewItem(item,order);
                }
            }
        }

        /// <summary>
        /// Builds the multi-line text of the shared lblAdvancedStatus label. It appends, in order,
        /// the time slot, the latest customer status stored for the visited address, signatory and
        /// signature facts, whether any package picture exists, and the latest shipment or customer
        /// status. It also enables btnSave only when the order has at least one status.
        /// lblAdvancedStatus must already point at the current row's label.
        /// </summary>
        private static void SetAdvancedStatusLabel(COrder Order, PIButton btnSave)
        {
            // All failures are caught and logged. Because the text is assigned only on the last
            // line of the try block, a failure leaves the label visible but still showing its
            // previous text.
            try
            {
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Set advanced status label"));
                lblAdvancedStatus.pbVisible = true;
                StringBuilder strBuilder = new StringBuilder();
                // An empty or null time slot adds no line, so the first line is then the address
                // status.
                if (Order.psTimeSlot != null && Order.psTimeSlot != "")
                {
                    strBuilder.AppendLine(Order.psTimeSlot);
                }

                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Get AddressOid"));

                // The visited address decides which stored status rows are read below. If
                // GetVisitedAddress returns null, this throws and the catch block logs it.
                int i4CurrentAddressOid = Order.GetVisitedAddress().pi4OId;

                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "AddressOId=" + i4CurrentAddressOid.ToString()));

                CStatus xStatus = null;
                // Reads happen only while holding the database lock. The lock is released at the
                // end of the using block, before the result is used.
                using (CSQL.LockDb())
                {
                    // Takes the newest status row for the address, ordered by pxtCreatedOn
                    // descending. For example, rows created at 09:00 and 11:30 yield the 11:30
                    // row. With no rows the result is null.
                    xStatus = (CSQL.pDBLocked.Table<CStatus>().Where(st => st.pi4AddressOId == i4CurrentAddressOid)
                                                               .OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault());
                }
                if (xStatus != null)
                {
                    // Resolves the code to its customer-status description. A missing code or an
                    // empty description both become "", so the line then ends with the label text
                    // and a space.
                    CStatusCode id = CStatusCode.GetStatusForCode(xStatus.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                    string text = (id == null) ? "" : string.IsNullOrEmpty(id.psDescription) ? "" : id.psDescription;
                    string txt = "";
                    if (xStatus.ps4StatusCode == "-1")
                    {
                      
                        txt = text;
                     
                    }
                    else
                    {
                      
                         txt = text;
                    }
                    strBuilder.AppendLine(GetRes("OrderWorkStatus_YesOrderStatus") + " " + txt);
                }
                else
                {
                    // No stored status for the address produces the "no order status" resource
                    // line instead of a description.
                    strBuilder.AppendLine(GetRes("OrderWorkStatus_NoOrderStatus"));
                }
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Set signature info"));

                // psSignatureAsText is concatenated as is; a null value adds nothing after the
                // label text.
                strBuilder.AppendLine(GetRes("OrderWorkStatus_SignatoryLabel") + " " + Order.psSignatureAsText);
                // Paper signature with a stored photo path takes priority. A paper signature
                // without a photo comes next. Only when there is no paper signature does the
                // digital psSignature decide between the yes and no texts.
                if (Order.pbSignatureBon && !string.IsNullOrEmpty(Order.psSignaturePaperImage))
                {
                    strBuilder.AppendLine(GetRes("SignatureOnPaperWithPhoto"));
                }
                else if (Order.pbSignatureBon)
                {
                    strBuilder.AppendLine(GetRes("SignatureOnPaper"));
                }
                else
                {
                    strBuilder.AppendLine(Order.psSignature == "" || Order.psSignature == null ? GetRes("OrderWorkStatus_SignatureNo") : GetRes("OrderWorkStatus_SignatureYes"));
                }
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Set signature info sucess"));

                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Set picture infos"));
                bool bPictureAvailable = false;
                // Stops at the first package unit with a non-empty picture GUID. An order with no
                // package units reports no picture.
                foreach (CPackageUnit pu in Order.pxlPackageUnits)
                {
                    if (pu.psPictureGuid != "" && pu.psPictureGuid != null)
                    {
                        bPictureAvailable = true;
                        break;
                    }
                }
                strBuilder.AppendLine(bPictureAvailable ? GetRes("OrderWorkStatus_PictureYes") : GetRes("OrderWorkStatus_PictureNo"));
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Set picture infos success"));
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Get status for Order"));
                
                // The save-work button is enabled only when the order itself has statuses. The
                // text shown uses the last entry in pxlStatus, not the newest by time.
                if (Order.pxlStatus.Count > 0)
                {
                    btnSave.pbEnabled = true;
                    string statusCode = Order.pxlStatus.Last().ps4StatusCode;
                    string txt = "";
                    // In pickup-sheet mode the code is looked up among the customer status codes;
                    // in every other mode it is looked up among the shipment status codes. The
                    // entry under "-1" is passed as the second argument of the lookup.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        CStatusCode id = CStatusCode.pDicCustomerStatusCodes.TryGetValue(statusCode, CStatusCode.pDicCustomerStatusCodes["-1"]);
                        // Looks up the description again by the found entry's own code with the
                        // customer-status type. A null result yields an empty text.
                        CStatusCode st = CStatusCode.GetStatusForCode(id.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                        string textState = (st == null) ? "" : st.psDescription;
                        if (id.ps4StatusCode == "-1")
                        {

                            txt = textState;

                        }
                        else
                        {

                            txt = textState; 
                        }
                    }
                    else
                    {
                        // Same lookup as the pickup-sheet branch, but using the shipment
                        // dictionary and the order-status type.
                        CStatusCode id = CStatusCode.pdicShipmentStatusCodes.TryGetValue(statusCode, CStatusCode.pdicShipmentStatusCodes["-1"]);
                        CStatusCode st = CStatusCode.GetStatusForCode(id.ps4StatusCode, CStatusCode.EStatusType.OrderStatus);
                        string textState = (st == null) ? "" : st.psDescription;
                        if (id.ps4StatusCode == "-1")
                        {
                       
                            txt = textState;
                        
                        }
                        else
                        {
                      
                            txt = textState;
                        }
                    }
                    strBuilder.AppendLine(GetRes("OrderDetail_StatusLabel") + " " + txt);
                }
                else
                {
                    Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Order status is nort available"));
                    btnSave.pbEnabled = false;
                    // Without any order status the save button stays disabled and the label says
                    // no shipment status exists.
                    strBuilder.AppendLine(GetRes("OrderWorkStatus_NoShipStatus"));
                }
                // The label text is replaced as a whole here, so a reused row never mixes old and
                // new lines.
                lblAdvancedStatus.pText = strBuilder.ToString();                   
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception Set advanced label:" + ex.StackTrace);
                // Logs the file name and line of the current method's frame, which come from the
                // debug information available at run time.
                string fileName=new StackTrace(true).GetFrame(0).GetFileName();
                int fileLine = new StackTrace(true).GetFrame(0).GetFileLineNumber();
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Error, "Exception Set Advanced label:" + ex.StackTrace));
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Error, "Line="+fileLine+"File="+fileName));
            }
        }

        /// <summary>
        /// Fills one row's controls from an order and attaches event handlers. Controls are found
        /// by their names in the row layout. Handlers that must exist once per row are attached
        /// only when lvi.pbNew is true. The Work-state buttons are instead detached and reattached
        /// on every fill, so a reused row never holds the same handler twice.
        /// </summary>
        public static void FillListViewItem(PIListViewItem lvi, COrder Order)
        {
            PIImage img=lvi.GetControl<PIImage>("symbol");

            PILabel lblTitle=lvi.GetControl<PILabel>("txtTitle");            
            PILabel lblCompany=lvi.GetControl<PILabel>("lblCompany");
            PILabel lblAddress=lvi.GetControl<PILabel>("lblAddress");
            PILabel lblPlace=lvi.GetControl<PILabel>("lblPlace");            
            PILabel lblWeight=lvi.GetControl<PILabel>("lblWeight");
            // lblDescription stays null in pickup-sheet mode. Every later use is inside the same
            // mode check, and that check must stay paired with this one.
            PILabel lblDescription = null;
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                lblDescription = lvi.GetControl<PILabel>("lblDescription");
            }           
            PIButton btnSaveCurrentOrder = lvi.GetControl<PIButton>("btnSaveCurrentOrder");
            // The control names do not match the variable names. "btnRemoveOrder" is held in
            // btnSaveCustomerOrder and "btnSaveCurrentOrder" in btnSaveCurrentOrder, and the
            // handler attached to each below decides what the button does.
            PIButton btnSaveCustomerOrder = lvi.GetControl<PIButton>("btnRemoveOrder");
            PIButton btnSaveWorkOrder = lvi.GetControl<PIButton>("btnSaveWorkOrder");
            PILabel lblCod = lvi.GetControl<PILabel>("lblCOD");
            PILabel lblPremiumOrder = lvi.GetControl<PILabel>("lblPremiumText");
            // The recipient labels stay null in pickup-sheet mode. They are only touched later
            // behind a check that excludes that mode.
            PILabel lblRecipientLabel = null, lblRecipientCompany = null, lblRecipientAddress=null,lblRecipientPlace = null;
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                lblRecipientLabel = lvi.GetControl<PILabel>("lblRecipientLabel");
                lblRecipientCompany = lvi.GetControl<PILabel>("lblRecipientCompany");
                lblRecipientAddress = lvi.GetControl<PILabel>("lblRecipientAddress");
                lblRecipientPlace = lvi.GetControl<PILabel>("lblRecipientPlace");
            }
            PIButton btnShowAdditionalFile = lvi.GetControl<PIButton>("btnShowAdditionalFile");
                
            // Collects handling instructions that have a picture and shows their icons in up to
            // four slots, "hi_1" to "hi_4". With 2 pictured instructions, hi_1 and hi_2 get icons,
            // i ends at 3, and hi_3 and hi_4 are hidden. With 5 or more, no slot is changed.
            if (Order.hasInstructions && Order.pxlInstructions != null)
            {
                List<CHandlingInstruction> images = new List<CHandlingInstruction>();
                foreach (CInstruction inst in Order.pxlInstructions)
                {
                    if (inst.pHandlingInstractions != null && inst.pHandlingInstractions.pbHasPicture)
                    {
                        images.Add(inst.pHandlingInstractions);
                    }
                }
                if (images != null)
                {
                    int i = 1;
                    if (images.Count < 5)
                    {
                        foreach (CHandlingInstruction hi in images)
                        {
                            // Slot names are 1-based, so the first instruction goes to "hi_1".
                            PIImage imgHi = lvi.GetControl<PIImage>("hi_" + i);
                            // An instruction whose image or icon bytes are missing still uses up a
                            // slot; that slot is hidden rather than skipped.
                            if (hi.pHIImage != null && hi.pHIImage.paIcon != null)
                            {
                                imgHi.SetImageFromByteArray(hi.pHIImage.paIcon);
                                imgHi.pbVisible = true;
                            }
                            else
                            {
                                imgHi.pbVisible = false;
                            }
                            i++;
                        }
                        // Hides the slots left over after the last shown icon. With no pictured
                        // instructions, i is still 1 and all four slots are hidden.
                        if (i < 5)
                        {
                            for (int j = i; j < 5; j++)
                            {
                                lvi.GetControl<PIImage>("hi_" + j).pbVisible = false;
                            }
                        }
                    }
                }
            }

            // Each key of the premium dictionary becomes one line, read from the resource named
            // "StatusCodePremium_" plus the key. For example, key 3 reads "StatusCodePremium_3".
            // The dictionary values are not shown.
            if (Order.pDictPremiumOrder != null && Order.pDictPremiumOrder.Count > 0)
            {
                StringBuilder strBuilder = new StringBuilder();
                foreach (KeyValuePair<int,string> item in Order.pDictPremiumOrder)
                {
                    strBuilder.AppendLine(GetRes("StatusCodePremium_" + item.Key));
                }
                lblPremiumOrder.pText = strBuilder.ToString();
                lblPremiumOrder.pbVisible = true;
            }
            else
            {
                lblPremiumOrder.pbVisible = false;
            }

            // Only orders in the Work state get the COD flag and the three action handlers. Each
            // handler is removed before it is added so that refilling a recycled row keeps exactly
            // one subscription. pTag carries the order the handler will act on.
            if (Order.peRecordState == COrder.ERecordState.Work)
            {
                if (Order.pr4COD > 0)
                {
                    lblCod.pbVisible = true;
                }
                else
                {
                    lblCod.pbVisible = false;
                }
                // The button found as "btnRemoveOrder" resets the order through
                // btnRemoveOrder_click.
                btnSaveCustomerOrder.Click -= new EventHandler(btnRemoveOrder_click);
                btnSaveCustomerOrder.Click += new EventHandler(btnRemoveOrder_click);
                // The button found as "btnSaveCurrentOrder" puts the order to sleep through
                // btnRejectWorkOrder_click.
                btnSaveCurrentOrder.Click -= new EventHandler(btnRejectWorkOrder_click);
                btnSaveCurrentOrder.Click += new EventHandler(btnRejectWorkOrder_click);
                // The button found as "btnSaveWorkOrder" finishes the order through
                // btnSaveCurrentOrder_click.
                btnSaveWorkOrder.Click -= new EventHandler(btnSaveCurrentOrder_click);
                btnSaveWorkOrder.Click += new EventHandler(btnSaveCurrentOrder_click);
                btnSaveCustomerOrder.pTag = Order;
                btnSaveCurrentOrder.pTag = Order;
                btnSaveWorkOrder.pTag = Order;
            }
            // A checked order makes the overview form's multi-status button visible with the
            // "Order_MarkOrders" text. This only happens when the row belongs to a frmOrders;
            // nothing here hides the button again.
            if (Order.pbChecked)
            {
               
                if (lvi.pForm is frmOrders frmOrder)
                {
                    PIButton btn = frmOrder.btnStatusMultiple;
                    if (btn != null)
                    {
                        btn.pLocalizeText = "Order_MarkOrders";
                        btn.pbVisible = true;
                    }
                }
            }

            lblTitle.pText = Order.psReference;
        
            // The pickup-sheet branch shows weight, load units, load date, deviation, address and
            // a status icon. The other branch shows weight with position count, COD, address,
            // recipient and the clickable status button.
            if (CConfig.pCurrent.peAppMode== CConfig.EApplicationMode.PickupSheet)
            {
                PILabel lblLoadUnits = lvi.GetControl<PILabel>("lblLoadUnits");
                PILabel lblLoadDate = lvi.GetControl<PILabel>("lblLoadDate");
                PILabel lblDeviation = lvi.GetControl<PILabel>("lblDeviation");
               
                // "0.##" drops trailing zeros. 12.5 shows as "12.5" and 12.0 as "12".
                lblWeight.pHtmlText = "<b>" + GetRes("OrderDetail_Weight") + "</b> " + Order.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure");
                int count = 0;
                // Load units are the sum of pi4Amount over all positions. For example, positions
                // with amounts 3 and 4 show 7.
                foreach(var item in Order.pxlPositions)
                {
                    count = count + item.pi4Amount;
                }
                lblLoadUnits.pHtmlText = "<b>Ladeeinheiten</b>: " + count;
                // Dates more than ten years before now are shown as N/A instead of a date.
                if (Order.pxtLoadDate > DateTime.Now.AddYears(-10))
                {
                    lblLoadDate.pHtmlText = "<b>Verladetermin: " + Order.pxtLoadDate.ToString("MM/dd/yyyy");
                }
                else
                {
                    lblLoadDate.pHtmlText = "<b>Verladetermin: N/A";
                }
                //Abweichung Anzeigen
                foreach (var item in Order.pxlPositions)
                {
                    // The deviation label is only ever made visible here, as soon as one position
                    // is an adjustment; this code never hides it.
                    if (item.pbIsAdjustment)
                    {
                        lblDeviation.pbVisible = true;
                        break;
                    }
                }
                //Order adress
                CAddress address = Order.peOrderType == COrder.EOrderType.Shipment ? Order.pRecipientAddress : Order.pSenderAddress;
                if (address != null)
                {
                    lblCompany.pText = address.psName1;
                    lblAddress.pText = address.psStreet1;
                    // The country is appended after a comma only when it is non-empty. For
                    // example, "12345 City" becomes "12345 City, DE".
                    if (string.IsNullOrEmpty(address.psCountry))
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity;
                    }
                    else
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity + ", " + address.psCountry;
                    }
                }
                
                PIButton btnOrderStatus = lvi.GetControl<PIButton>("btnRecStatus");
                // Sets the status button image and the order-type icon per record state. The icon
                // is set again after both branches for most states.
                switch (Order.peRecordState)
                {
                    case COrder.ERecordState.Accept:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Cancel:
                        btnOrderStatus.SetImageResource("btnorderrejected");
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        break;
                    case COrder.ERecordState.Done:
                        btnOrderStatus.SetImageResource("btnorderclosed");
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        break;
                    // A New delivery first gets "btnordernew" and is then overwritten with
                    // "btnorderaccepted", so only pickups keep the new-order image.
                    case COrder.ERecordState.New:
                        btnOrderStatus.SetImageResource("btnordernew");
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sent:
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        btnOrderStatus.SetImageResource("btnordertransmitted");
                        break;
                    case COrder.ERecordState.Work:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sleep:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_yellow");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_yellow");
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // For the non-pickup-sheet layout, weight and the order's position count string
                // share one line, separated by a comma.
                float weight = Order.pr4GrossWeight;
                //Text drüber setzen            
                lblWeight.pText = GetRes("OrderDetail_Weight") + " " + weight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + Order.GetPositionCountString();
                // COD is shown with two decimals followed by the currency resource. For example, 5
                // shows as "5.00". A value of 0 or less clears the label.
                if (Order.pr4COD > 0)
                {
                    lblCod.pText = GetRes("OrderDetail_COD") + " " + Order.pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat");
                }
                else
                {
                    lblCod.pText = "";
                }
               
                PIButton btnOrderStatus = lvi.GetControl<PIButton>("btnRecStatus");
                // Same state-to-image mapping as in the pickup-sheet branch. A Cancel delivery
                // leaves its type icon unchanged here.
                switch (Order.peRecordState)
                {
                    case COrder.ERecordState.Accept:
                        btnOrderStatus.SetImageResource("btnorderaccepted");                         
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Cancel:
                        btnOrderStatus.SetImageResource("btnorderrejected");                        
                        if(Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }                        
                        break;
                    case COrder.ERecordState.Done:
                        btnOrderStatus.SetImageResource("btnorderclosed");                      
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        break;
                    case COrder.ERecordState.New:
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            btnOrderStatus.SetImageResource("btnordernew");
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            btnOrderStatus.SetImageResource("btnorderaccepted");
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sent:
                        
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {                         
                            img.SetImageResource("pickupicon_green");                           
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        btnOrderStatus.SetImageResource("btnordertransmitted");                        
                        break;
                    case COrder.ERecordState.Work:
                        btnOrderStatus.SetImageResource("btnorderaccepted");                        
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;
                    case COrder.ERecordState.Sleep:
                        btnOrderStatus.SetImageResource("btnorderaccepted");                                             
                        if (Order.peOrderType == COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_yellow");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_yellow");
                        }
                        break;
                    default:
                        break;
                }

                //Set Orderadress on Layout
                CAddress address = Order.peOrderType == COrder.EOrderType.Shipment ? Order.pRecipientAddress : Order.pSenderAddress;
                if (address != null)
                {
                    lblCompany.pText = address.psName1;
                    lblAddress.pText = address.psStreet1;
                    if (string.IsNullOrEmpty(address.psCountry))
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity;
                    }
                    else
                    {
                        lblPlace.pText = address.psZip + " " + address.psCity + ", " + address.psCountry;
                    }
                }
                //Set receiver info in orderview
                if (Order.peOrderType == COrder.EOrderType.Pickup && CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
                {
                    lblRecipientLabel.pbVisible = true;
                    lblRecipientCompany.pbVisible = true;
                    lblRecipientAddress.pbVisible = true;
                    lblRecipientPlace.pbVisible = true;
                    lblRecipientLabel.pText = GetRes("OrderDetail_Recipient");
                    CAddress rec = Order.pRecipientAddress;
                    lblRecipientCompany.pText = rec.psName1;
                    lblRecipientAddress.pText = rec.psStreet1;
                    // Unlike the sender address above, the recipient place never includes the
                    // country.
                    lblRecipientPlace.pText = rec.psZip + " " + rec.psCity;
                }
                else
                {
                    lblRecipientLabel.pbVisible = false;
                    lblRecipientCompany.pbVisible = false;
                    lblRecipientAddress.pbVisible = false;
                    lblRecipientPlace.pbVisible = false;
                }

                // This status-button handler is attached once per new row. It reads the order from
                // lvi.pData when the button is clicked, not the Order argument, so a reused row
                // acts on whatever order it currently shows.
                if (lvi.pbNew)
                {
                    btnOrderStatus.Click += (a, b) =>
                    {
                        COrder clickedOrder = ((COrderListViewItem)(lvi.pData)).pOrder;
                        if (clickedOrder.peOrderType == COrder.EOrderType.Pickup)
                        {                         
                            // A New pickup asks for confirmation with a text input. OK accepts the
                            // order; Cancel cancels it with the entered text as reason. The dialog
                            // is closed in every case.
                            if (clickedOrder.peRecordState == COrder.ERecordState.New)
                            {
                                lvi.pParentListView.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_NewOrder"),
                                                                                 GetRes("OrderDetail_NewOrderAccept"),
                                                                                 PIAlertBoxBase.EAlertBoxButtons.OKCancel,
                                                                                 PIAlertBoxBase.EDialogIcons.Question, args =>
                                                                                    {
                                                                                        if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Cancel)
                                                                                        {
                                                                                            clickedOrder.Cancel(args.psText);
                                                                                            btnOrderStatus.SetImageResource("btnorderrejected");                                                                                                     
                                                                                        }
                                                                                        else if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
                                                                                        {
                                                                                            clickedOrder.Accept();
                                                                                            btnOrderStatus.SetImageResource("btnorderaccepted");                                                                                           
                                                                                        }
                                                                                        PIAlertBoxWithTextInput.m_cInstance.Close();
                                                                                    });
                            }
                            else if(clickedOrder.peRecordState == COrder.ERecordState.Cancel)
                            {
                                //Reset canceled order Message
                                lvi.pParentListView.pForm.StandardAlertBox(GetRes("OrderDetail_ResetCancelOrder"),
                                                                            GetRes("OrderDetail_ResetCancelOrderMsg"),
                                                                            PIAlertBox.EAlertBoxButtons.YesNo,
                                                                            PIAlertBox.EDialogIcons.Question, args =>
                                                                              {
                                                                                  if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                                                                  {
                                                                                      clickedOrder.peRecordState = COrder.ERecordState.Accept;
                                                                                      using (CSQL.LockDb())
                                                                                      {
                                                                                          CSQL.pDBLocked.Update(clickedOrder);
                                                                                      }
                                                                                      btnOrderStatus.SetImageResource("btnorderaccepted");
                                                                                      img.SetImageResource("pickupicon_black");
                                                                                  }
                                                                                  PIAlertBox.Close();
                                                                              });
                            }
                            else if(clickedOrder.peRecordState == COrder.ERecordState.Accept)
                            {
                                lvi.pParentListView.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_CancelAcceptedOrder"),
                                                                                GetRes("OrderDetail_CancelAcceptedOrderMsg"),
                                                                                PIAlertBoxBase.EAlertBoxButtons.OKCancel,
                                                                                PIAlertBoxBase.EDialogIcons.Question, args =>
                                                                                {
                                                                                    if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Cancel)
                                                                                    {
                                                                                        clickedOrder.psCancelReason = args.psText;
                                                                                        clickedOrder.Cancel(args.psText);
                                                                                        btnOrderStatus.SetImageResource("btnorderrejected");
                                                                                        img.SetImageResource("pickupicon_black");
                                                                                    }
                                                                                    PIAlertBoxWithTextInput.m_cInstance.Close();
                                                                                }, 2);
                            }
                        }
                       else
                        {
                            // A New delivery cannot be accepted by hand; the user only sees an
                            // information message.
                            if (clickedOrder.peRecordState == COrder.ERecordState.New)
                            {
                                lvi.pParentListView.pForm.StandardAlertBox(GetRes("OrderDetail_NewOrder"),
                                                                                 GetRes("OrderDetail_NewOrderAutoconfirm"),
                                                                                 PIAlertBox.EAlertBoxButtons.OK,
                                                                                 PIAlertBox.EDialogIcons.Information);
                            }                           
                        }
                     
                    };
                }
            }

            // The description row exists only outside pickup-sheet mode. It shows Description1,
            // followed by ", " and Description2 when the second one is also present.
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.PickupSheet)
            {
                //Set description in orderview
                if (Order.psDescription1 != null)
                {
                    lblDescription.pbVisible = true;
                    if (Order.psDescription2 != null)
                    {
                        lblDescription.pText = Order.psDescription1 + ", " + Order.psDescription2;                       
                    }
                    else
                    {
                        lblDescription.pText = Order.psDescription1;
                    }
                }
                else
                {
                    lblDescription.pbVisible = false;
                }
            }

            // The additional-info handler is attached once per new row. The tag set below decides
            // which order it opens.
            if (lvi.pbNew)
            {
                btnShowAdditionalFile.Click += btnShowAdditionalDialog_click;
            }

            COrder Order1 = Order;
            // The info button is shown when the order has COD, free text or instructions.
            // Otherwise it is hidden and keeps any tag from an earlier fill.
            if (Order1.isCODAvailable || Order1.isFreeTextAvailable || Order1.hasInstructions)
            {
                btnShowAdditionalFile.pTag = Order1;
                btnShowAdditionalFile.Click -= new EventHandler(btnRemoveOrder_click);
                btnShowAdditionalFile.SetImageResource("imginfo");
                btnShowAdditionalFile.pbVisible = true;
            }
            else
            {
                btnShowAdditionalFile.pbVisible = false;
            }

            // Must come before SetAdvancedStatusLabel, which writes into this shared static.
            lblAdvancedStatus = lvi.GetControl<PILabel>("lblAdvancedStatus");
            // A Work order is forced to checked and shows its three action buttons and the status
            // summary. Done and Sent orders show only the summary. Every other state hides both
            // the summary and the buttons.
            if (Order.peRecordState == COrder.ERecordState.Work)
            {
                // This change is made only in memory here; it is saved to the database only when
                // the checkbox handler later runs.
                Order.pbChecked = true;
                btnSaveCurrentOrder.pbVisible = true;                
                btnSaveCustomerOrder.pbVisible = true;
                btnSaveWorkOrder.pbVisible = true;
                SetAdvancedStatusLabel(Order, btnSaveWorkOrder);
            }
            else
            {               
                if (Order.peRecordState == COrder.ERecordState.Done || Order.peRecordState == COrder.ERecordState.Sent)
                {
                    SetAdvancedStatusLabel(Order, btnSaveWorkOrder);
                }
                else
                {
                    lblAdvancedStatus.pbVisible = false;
                }
                btnSaveCurrentOrder.pbVisible = false;
                btnSaveCustomerOrder.pbVisible = false;
                btnSaveWorkOrder.pbVisible = false;
            }
            PICheckBox chkSelected = lvi.GetControl<PICheckBox>("chkSelected");
            chkSelected.pChecked = Order.pbChecked;
            // Applies the orange or white background according to pbChecked, which may just have
            // been set above.
            SetCheckColor(lvi); //Setzt die Hintergrundfarbe der ausgewählten LI´s
            // Sets the type icon again per record state after the layout-specific switch. States
            // missing from this list (Work and Sent for pickups, Cancel and Sent for deliveries)
            // keep the icon set earlier.
            if (Order.peOrderType== COrder.EOrderType.Pickup)
            {
                if (Order.peRecordState == COrder.ERecordState.New)
                {
                    img.SetImageResource("pickupicon_black");

                }
                if (Order.peRecordState == COrder.ERecordState.Done)
                {
                    img.SetImageResource("pickupicon_green");

                }
                if (Order.peRecordState == COrder.ERecordState.Accept)
                {
                    img.SetImageResource("pickupicon_black");

                }
                if (Order.peRecordState == COrder.ERecordState.Cancel)
                {
                    img.SetImageResource("pickupicon_black");
                }
                if (Order.peRecordState == COrder.ERecordState.Sleep)
                {
                    img.SetImageResource("pickupicon_yellow");
                }

            }
            else
            {
                if (Order.peRecordState == COrder.ERecordState.New)
                {
                    img.SetImageResource("deliveryicon_black");
                }
                if (Order.peRecordState == COrder.ERecordState.Done)
                {
                    img.SetImageResource("deliveryicon_green");
                }
                if (Order.peRecordState == COrder.ERecordState.Accept)
                {
                    img.SetImageResource("deliveryicon_black");
                }
                if (Order.peRecordState == COrder.ERecordState.Work)
                {
                    img.SetImageResource("deliveryicon_black");
                }
                if(Order.peRecordState == COrder.ERecordState.Sleep)
                {
                    img.SetImageResource("deliveryicon_yellow");
                }
            }

            //checkbox checkevent
            if (lvi.pbNew)
            {
                // Saves the checkbox state on the row's current order to the database, recolors
                // the row, and tells the overview form that the selection changed. The row's form
                // must be a frmOrders.
                chkSelected.Click += (a, b) =>
                {
                    COrder abc = (((COrderListViewItem)(lvi.pData)).pOrder);
                    abc.pbChecked = chkSelected.pChecked;
                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(((COrderListViewItem)(lvi.pData)).pOrder);
                    }
                    SetCheckColor(lvi);
                    (lvi.pForm as frmOrders).SelectionChanged();
                };
                // Gives touch feedback: the row turns orange at once and, 500 ms later, returns to
                // the color that matches its checked state.
                lvi.MouseDown += (sender, e) =>
                {
                    lvi.SetBackgroundColor(Color.Orange);
                    PITimer.ExecuteDelayed(500, new Action(() => {
                        SetCheckColor(lvi);
                    }), lvi.pForm);
                };
            }
        }
            
        /// <summary>
        /// Opens the handling-instructions form for the order stored in the button's tag. The form
        /// is created through the list view's form, which must be a FormWithHeader. pOrder is
        /// assigned before Show.
        /// </summary>
        public static void btnShowAdditionalDialog_click(object sender, EventArgs e)
        {            
            COrder order = (COrder)((PIButton)sender).pTag;
            instructions = (frmHandlingInstructions)((FormWithHeader)_listView.pForm).CreateForm(typeof(frmHandlingInstructions));

            instructions.pOrder=order;
            instructions.FormClosed += (se, es) =>
            {
                Console.WriteLine("test");
            };
            instructions.Show(false);
        }

        /// <summary>
        /// Opens the additional file whose path is stored on the tagged order.
        /// </summary>
        public static void btnShowAdditionalFile_click(object sender, EventArgs e)
        {
            //Öffne Zusatzinformationsdatei der Order
            PIAdditional.AdditionalFile(((COrder)((PIButton)sender).pTag).psAdditionalFile);
        }
        private static void HandleFormClosed(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Time of the last accepted click on the finish, sleep or remove buttons, in milliseconds
        /// since boot. All three handlers share it, so any accepted click blocks all three buttons
        /// for one second.
        /// </summary>
        static long mLastButtonMenuClickTime=0;
        public static void btnSaveCurrentOrder_click(object sender, EventArgs e)
        {
            // Ignores clicks that come within 1000 ms of the last accepted one. For example,
            // clicks at 5000 and 5600 give 600 < 1000, so the second is dropped; a click at 6100
            // is accepted.
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            else
            {
                // The timestamp is updated before the order state is checked, so a click that then
                // does nothing still starts the one-second block.
                mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            }
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Save current order"));

            PIButton btnReject = (PIButton)sender;
            COrder order = (COrder)btnReject.pTag;
            // Only orders in the Work state can be finished. A pickup is finished after a single
            // confirmation; other types first pass the mandatory-field check.
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                if (order.peOrderType == COrder.EOrderType.Pickup)
                {
                    PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Information, args =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                        {
                            frmOrders frmOverview = PIForm.pTopForm as frmOrders;
                            order.pbChecked = false;
                            List<COrder> lxOrders = new List<COrder>();
                            lxOrders.Add(order);
                            // FinishOrder receives a one-element list with this order. The
                            // overview is then rebuilt and the adapter notified so the row shows
                            // its new state.
                            order.FinishOrder(lxOrders, false);
                            frmOverview.UpdateList();
                            _pOrderAdapter.NotifyDataSetChanged();
                        }
                        PIAlertBox.Close();
                    });
                }
                else
                {
                    // Reads the "ChkStatusClosedAllowed" advanced setting. Single throws unless
                    // exactly one entry has that key. With the value "0", missing mandatory fields
                    // block finishing. With any other value, the user may still finish after
                    // giving a text.
                    if (CConfig.pAdvancedConfigList().Single(c => c.psKey == "ChkStatusClosedAllowed").psValue == "0")
                    {
                        string text = CheckMandatoryFieldsForOrder(order);
                        // An empty result means no mandatory field is missing, and the normal
                        // confirmation dialog follows.
                        if (text != "")
                        {
                            // Only shows the missing fields; the order is not finished on this
                            // path.
                            PIExtraMessageBox.StatusClosedAllowedMessage(_listView.pForm, text);
                        }
                        else
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Information, args =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                                {
                                    frmOrders frmOverview = PIForm.pTopForm as frmOrders;
                                    order.pbChecked = false;
                                    List<COrder> lxOrders = new List<COrder>();
                                    lxOrders.Add(order);
                                    order.FinishOrder(lxOrders, false);
                                    frmOverview.UpdateList();
                                    _pOrderAdapter.NotifyDataSetChanged();
                                }
                                PIAlertBox.Close();
                            }); 
                        }
                    }
                    else
                    {
                        string strMissing = CheckMandatoryFieldsForOrder(order);
                        if (strMissing != "")
                        {
                            // The callback receives the user's text, stores it as
                            // psStatusDescription, and finishes the order with it. Unlike the
                            // other paths, it rebuilds the overview without notifying the adapter.
                            PIExtraMessageBox.StatusClosedNotAllowedMessage(_listView.pForm, delegate(string text)
                            {
                                    order.pbChecked = false;
                                    order.psStatusDescription = text;
                                    List<COrder> lxOrders2 = new List<COrder>();
                                    lxOrders2.Add(order);
                                    order.FinishOrder(lxOrders2, false);
                                    (PIForm.pTopForm as frmOrders).UpdateList();
                            }, strMissing);
                        }
                        else
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Information, args =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                                {
                                    frmOrders frmOverview = PIForm.pTopForm as frmOrders;
                                    order.pbChecked = false;
                                    List<COrder> lxOrders = new List<COrder>();
                                    lxOrders.Add(order);
                                    order.FinishOrder(lxOrders, false);
                                    frmOverview.UpdateList();
                                    _pOrderAdapter.NotifyDataSetChanged();
                                }
                                PIAlertBox.Close();
                            }); 
                        }                        
                    }           
                }
            }
        }

        /// <summary>
        /// Puts a Work order to sleep after confirmation and unchecks it. It is debounced with the
        /// same shared timestamp as the other action buttons.
        /// </summary>
        public static void btnRejectWorkOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            else
            {
                mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            }
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Reject working order"));
            PIButton btn = (PIButton)sender;
           COrder order = (COrder)btn.pTag;
            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(_listView.pForm, GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Information, args =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                    {
                        // The order goes to sleep before the check mark is cleared, and the
                        // adapter is notified afterwards. The list is not rebuilt through the
                        // overview form here.
                        order.SleepOrder();
                        order.pbChecked = false;
                        _pOrderAdapter.NotifyDataSetChanged();
                    }
                    PIAlertBox.Close();
                });
            }
        }

        /// <summary>
        /// Resets a Work order to its default state after confirmation. The sender must be a
        /// PIButton whose tag is a COrder; otherwise only a warning is logged or nothing happens.
        /// Exceptions are logged rather than rethrown.
        /// </summary>
        public static void btnRemoveOrder_click(object sender, EventArgs e)
        {
            if (SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }
            else
            {
                mLastButtonMenuClickTime = SystemClock.ElapsedRealtime();
            }
            try
            {
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Remove order"));
                if (sender is PIButton)
                {
                    PIButton button = (PIButton)sender;
                    if (button.pTag != null && button.pTag is COrder)
                    {
                        COrder order = (COrder)button.pTag;
                        if (order.peRecordState == COrder.ERecordState.Work)
                        {
                            PIAlertBox.Show(_listView.pForm, GetRes("Order_Remove"), GetRes("Order_RemoveMsg"), PIAlertBox.EAlertBoxButtons.OKCancel, PIAlertBox.EDialogIcons.Information, args =>
                            {
                                if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                                {
                                    frmOrders frmOverview = PIForm.pTopForm as frmOrders;
                                    // The reset comes first; the check mark is then cleared and
                                    // the list rebuilt so the row shows the order's reset state.
                                    order.SetDefaultOrder();
                                    order.pbChecked = false;
                                    frmOverview.UpdateList();
                                    _pOrderAdapter.NotifyDataSetChanged();
                                }
                                PIAlertBox.Close();
                            });
                        }
                    }
                }
                else
                {
                    Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Warning, "Remove order event failed"));
                }
            }
            catch (Exception ex)
            {
                Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Error, "Remove order Exception:" + ex.StackTrace));
            }
        }

        /// <summary>
        /// Returns one resource line for each missing mandatory item, or an empty string when
        /// nothing is missing. The order's transport settings decide what is required. Signature
        /// and signatory are checked only when there is no paper signature.
        /// </summary>
        private static string CheckMandatoryFieldsForOrder(COrder order)
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Check for mandatory fields"));
            StringBuilder strBuilder = new StringBuilder();
            // pTransportOrder and its pSetting must be present; the checks below read them without
            // a null test.
            CMTSettings pSetting = order.pTransportOrder.pSetting;
            if (!order.pbSignatureBon)
            {
                if (pSetting.pbPVSignature)
                {
                    if (order.psSignature == "" || order.psSignature == null)
                    {
                        strBuilder.AppendLine(GetRes("OrderWorkStatus_Signature"));
                    }
                }
                if (pSetting.pbPVSignatory)
                {
                    if (order.psSignatureAsText == "" || order.psSignatureAsText == null)
                    {
                        strBuilder.AppendLine(GetRes("OrderWorkStatus_Signatory"));
                    }
                }
            }  

            // A shipment state counts as missing when there are no statuses, or when the last one
            // has code "-1" or "0". For example, statuses ending in "0" add the shipment-status
            // line.
            if (pSetting.pbPVShipmentState)
            {
                if (order.pxlStatus.Count==0)
                {
                    strBuilder.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
                else if(order.pxlStatus.LastOrDefault().ps4StatusCode == "-1" || order.pxlStatus.LastOrDefault().ps4StatusCode == "0")
                {
                    strBuilder.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }

            }            
            return strBuilder.ToString();
        }

        /// <summary>
        /// Returns true only when the damage-pattern setting is 1 and at least one package unit
        /// without a picture has a last status code listed in the first stored damage code's status
        /// list. A null order or the setting not being 1 gives false.
        /// </summary>
        private static bool CheckForDamageStatus(COrder order)
        {
            Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.Info, "Check for damage status"));
            bool bDmgDoc = false;
            if (CConfig.pCurrent.piChkDamagePattern == 1)
            {
                if (order != null)
                {
                    foreach (CPackageUnit pu in order.pxlPackageUnits)
                    {
                        if (pu.psPictureGuid == null || pu.psPictureGuid == "")
                        {
                            CDamageCode dmg = null;
                            using (CSQL.LockDb())
                            {
                                // The damage code table is read once per package unit that has no
                                // picture, each time under the database lock.
                                dmg = CSQL.pDBLocked.Table<CDamageCode>().FirstOrDefault();
                            }
                            if (dmg != null)
                            {
                                List<string> lstDmg = dmg.pilDmgStatus;

                                // Units with a null or empty status list are skipped.
                                if (pu.pxlStatus!=null && pu.pxlStatus.Count() > 0 && lstDmg.Contains(pu.pxlStatus.LastOrDefault().ps4StatusCode))
                                {
                                    bDmgDoc = true;
                                }
                            }
                        }
                    }
                }
            }
            return bDmgDoc;
        }

        /// <summary>
        /// Uses orange for rows whose order is checked and white for all others. The order is read
        /// from lvi.pData, so pData must hold a COrderListViewItem.
        /// </summary>
        private static void SetCheckColor(PIListViewItem lvi)
        {
            //Setzt den Inhalt Wo sich der Check befindet
            if (((COrderListViewItem)(lvi.pData)).pOrder.pbChecked)
            {
                lvi.SetBackgroundColor(Color.Orange);
            }
            else
            {
                lvi.SetBackgroundColor(Color.White);
            }
        }

        /// <summary>
        /// Creates a new PIResourceStrings on every call and returns the string stored under the
        /// given key.
        /// </summary>
        public static string GetRes(string res)
        {
            return (new PIResourceStrings()).GetStringResource(res);
        }
    }
}
