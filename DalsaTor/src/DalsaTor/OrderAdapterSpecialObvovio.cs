/*
 * Binds order rows in a PIListView for one customer mode and handles the taps on them. FillRow
 * takes the COrder from the row's data, and FillListViewItem sets labels, icons, instruction
 * images, button visibility and click handlers on the row's controls. The buttons carry the order
 * in pTag. Their static handlers write package-unit and order CStatus rows under CSQL.LockDb, then
 * open detail, photo, status-pick or confirmation forms, whose callbacks finish the flow. Most
 * handlers reach the list form through the static _listView and refresh through _pOrderAdapter, so
 * an adapter must be constructed before any tap. Most taps are also debounced through one shared
 * timestamp.
 */
using Android.Views;
using BaseLib;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DalsaTor
{
    /// <summary>
    /// Almost every member is static. The instance only serves as the adapter given to the list,
    /// while row binding and every click handler run as static methods that read the order from a
    /// control's pTag or from the row's pData at the time they run.
    /// </summary>
    public class OrderAdapterSpecialObvovio : PIDataAdapter
    {

        /// <summary>
        /// These statics hold the adapter, list view and open forms, so only one adapter instance
        /// behaves correctly at a time. The constructor overwrites every one of them.
        /// </summary>
        public static OrderAdapterSpecialObvovio _pOrderAdapter;
        public static List<COrder> _pCOrders;
        private static PIImage imgWait;
        /// <summary>
        /// Holds the photo form opened by btnSpecial2_click or SetStatusCodeAction, so that both
        /// close callbacks can close it. Only one photo form is tracked, and each new open replaces
        /// the reference.
        /// </summary>
        private static frmShipmentSpecialPicture sf;
        /// <summary>
        /// Holds the status-pick form opened by btnSpecial4_click. SetStatusCodeAction closes it
        /// before it acts on the chosen code.
        /// </summary>
        private static frmSpecialObvovio obvovio;
        private static PILabel lblAdvancedStatus;
        private static PIImage imgInfo;
        /// <summary>
        /// Source of the list form (pForm) that most handlers use to create dialogs and follow-up
        /// forms. It stays null until an adapter is constructed, so the handlers depend on the
        /// constructor having run.
        /// </summary>
        public static PIListView _listView;
        /// <summary>
        /// Holds the last handling-instructions form opened by btnShowAdditionalDialog_click. Each
        /// tap on the info button replaces it.
        /// </summary>
        public static frmHandlingInstructions instructions;

        /// <summary>
        /// Only three statics are written here: the order list, the list view and the adapter
        /// reference. From then on the handlers send NotifyDataSetChanged to the most recently
        /// constructed adapter and use its list view's form.
        /// </summary>
        public OrderAdapterSpecialObvovio(PIListView listView) : base(listView, "order_type_special_obvovio")
        {
            // Each construction starts a new empty list, so the orders collected by an earlier
            // adapter are dropped from this static.
            _pCOrders = new List<COrder>();
            _listView = listView;
            _pOrderAdapter = this;
        }

        /// <summary>
        /// The base calls this for a row that needs binding. A row whose pData is null, or whose
        /// order is null, is left untouched, so its view keeps whatever the previous binding put
        /// there. The cast expects pData to be a COrderListViewItem.
        /// </summary>
        public override void FillRow(int position, PIListViewItem item)
        {
            if (item.pData != null)
            {
                COrder Order = (item.pData as COrderListViewItem).pOrder;

                if (Order != null)
                {
                    // Each bound row is added to this static list, and nothing shown here ever
                    // clears it. A row that is bound again adds its order again, so the list can
                    // hold duplicates.
                    _pCOrders.Add(Order);
                    FillListViewItem(item, Order);
                }
            }

        }

        /// <summary>
        /// This builds the multi-line status text for a row: time slot, last customer status at the
        /// visited address, signatory and signature kind, whether any photo exists, and the last
        /// order status. It also enables btnSave only when the order has at least one status. Any
        /// exception is logged and swallowed, which leaves the label partly updated.
        /// </summary>
        private static void SetAdvancedStatusLabel(COrder Order, PIButton btnSave)
        {
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Set advanced status label"));
                // The label is made visible before any text is built. If a later step throws, the
                // label still shows, with the text from its last successful build.
                lblAdvancedStatus.pbVisible = true;
                StringBuilder sb = new StringBuilder();
                // A null or empty time slot adds no line, so the text then starts with the
                // customer status line.
                if (Order.psTimeSlot != null && Order.psTimeSlot != "")
                {
                    sb.AppendLine(Order.psTimeSlot);
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Get AddressOid"));
                // The visited address's id keys the status lookup below. If GetVisitedAddress
                // returns null, reading pi4OId throws and the catch at the end logs it.
                int i4CurrentAddressOid = Order.GetVisitedAddress().pi4OId;
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "AddressOId=" + i4CurrentAddressOid));

                CStatus pLastStatus = null;

                using (CSQL.LockDb())
                {
                    // This takes the newest status for the visited address by pxtCreatedOn. It
                    // runs inside LockDb so the query does not overlap other database users.
                    pLastStatus = CSQL.pDBLocked.Table<CStatus>().Where(st => st.pi4AddressOId == i4CurrentAddressOid).OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault();
                }

                if (pLastStatus != null)
                {
                    // The newest status code is resolved as a customer status. An unknown code or
                    // an empty description gives an empty text, so the line is just the label
                    // followed by one space.
                    CStatusCode statusCode = CStatusCode.GetStatusForCode(pLastStatus.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                    string sDescription = statusCode == null ? "" : (string.IsNullOrEmpty(statusCode.psDescription) ? "" : statusCode.psDescription);
                    string sAppendText = "";
                    if (pLastStatus.ps4StatusCode == "-1")
                    {
                        sAppendText = sDescription;
                    }
                    else
                    {
                        sAppendText = sDescription;
                    }

                    sb.AppendLine(GetRes("OrderWorkStatus_YesOrderStatus") + " " + sAppendText);
                }
                else
                {
                    // When no status row exists for the visited address, the no-status line stands
                    // in its place.
                    sb.AppendLine(GetRes("OrderWorkStatus_NoOrderStatus"));
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Set signature info"));
                // psSignatureAsText is appended as it is. A null value concatenates as an empty
                // string, leaving only the label and a space.
                sb.AppendLine(GetRes("OrderWorkStatus_SignatoryLabel") + " " + Order.psSignatureAsText);
                // Paper signature with a photo comes first, then paper signature alone; only when
                // no paper signature exists does the presence of a digital signature decide the
                // text.
                if (Order.pbSignatureBon && !string.IsNullOrEmpty(Order.psSignaturePaperImage))
                {
                    sb.AppendLine(GetRes("SignatureOnPaperWithPhoto"));
                }
                else if (Order.pbSignatureBon)
                {
                    sb.AppendLine(GetRes("SignatureOnPaper"));
                }
                else
                {
                    sb.AppendLine((Order.psSignature == "" || Order.psSignature == null) ? GetRes("OrderWorkStatus_SignatureNo") : GetRes("OrderWorkStatus_SignatureYes"));
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Set signature info sucess"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Set picture infos"));
                bool bPicture = false;
                // The scan stops at the first package unit with a non-empty picture GUID. An order
                // with no package units reports that no picture exists.
                foreach (CPackageUnit pu in Order.pxlPackageUnits)
                {
                    if (pu.psPictureGuid != "" && pu.psPictureGuid != null)
                    {
                        bPicture = true;
                        break;
                    }
                }

                sb.AppendLine(bPicture ? GetRes("OrderWorkStatus_PictureYes") : GetRes("OrderWorkStatus_PictureNo"));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Set picture infos success"));


                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Get status for Order"));
                // btnSave is enabled or disabled on every call, so a recycled button never keeps
                // the enabled state it had for another order.
                if (Order.pxlStatus.Count > 0)
                {
                    btnSave.pbEnabled = true;
                    // Only the last entry of pxlStatus counts, so the list order decides which
                    // status is shown.
                    string key = Order.pxlStatus.Last().ps4StatusCode;

                    string sAppendText = "";

                    // PickupSheet mode looks the code up in the customer status dictionary and
                    // resolves the description as a customer status. Every other mode uses the
                    // shipment dictionary and resolves it as an order status.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        // An unknown code falls back to the "-1" entry. That lookup itself throws
                        // if the dictionary has no "-1" key, and the catch below would then absorb
                        // the exception.
                        CStatusCode identifier = CStatusCode.pDicCustomerStatusCodes.TryGetValue(key, CStatusCode.pDicCustomerStatusCodes["-1"]);
                        // The description is fetched again through GetStatusForCode with the
                        // resolved code, not taken from the dictionary entry. A null result gives
                        // an empty text, and a null psDescription appends nothing.
                        CStatusCode statusCode = CStatusCode.GetStatusForCode(identifier.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                        string sDescription = statusCode == null ? "" : statusCode.psDescription;
                        if (identifier.ps4StatusCode == "-1")
                        {
                            sAppendText = sDescription;
                        }
                        else
                        {
                            sAppendText = sDescription;
                        }

                    }
                    else
                    {

                        // The "-1" default is read before TryGetValue runs, so a dictionary
                        // without a "-1" key throws here even when the looked-up key itself is
                        // present.
                        CStatusCode identifier = CStatusCode.pdicShipmentStatusCodes.TryGetValue(key, CStatusCode.pdicShipmentStatusCodes["-1"]);
                        CStatusCode statusCode = CStatusCode.GetStatusForCode(identifier.ps4StatusCode, CStatusCode.EStatusType.OrderStatus);
                        string sDescription = statusCode == null ? "" : statusCode.psDescription;
                        if (identifier.ps4StatusCode == "-1")
                        {
                            sAppendText = sDescription;
                        }
                        else
                        {
                            sAppendText = sDescription;
                        }
                    }

                    sb.AppendLine(GetRes("OrderDetail_StatusLabel") + " " + sAppendText);
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Order status is nort available"));
                    btnSave.pbEnabled = false;
                    sb.AppendLine(GetRes("OrderWorkStatus_NoShipStatus"));
                }

                // The text is assigned only at this point. AppendLine ends every part with a line
                // break, so an order with a time slot and at least one status produces six lines:
                // time slot, customer status, signatory, signature kind, picture, order status.
                lblAdvancedStatus.pText = sb.ToString();
            }
            catch (Exception ex)
            {
                // Only the stack trace is written, to the console and to the log. The exception
                // message itself is not recorded.
                Console.WriteLine("Exception Set advanced label:" + ex.StackTrace);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.ERROR, "Exception Set Advanced label:" + ex.StackTrace));
            }
        }

        /// <summary>
        /// Binds one row completely for the given order: quick buttons, labels, instruction icons,
        /// premium text, action buttons, status icon, advanced status and selection colour. Android
        /// reuses row views, so a control that is set in only one branch keeps the value left by
        /// the previously bound order. Handlers that cannot be detached are attached only while
        /// lvi.pbNew is true.
        /// </summary>
        public static void FillListViewItem(PIListViewItem lvi, COrder Order)
        {
            // Action Button
            var btnAction1 = lvi.GetControl<PIButton>("btnSpecial1");
            // Removing the handler before adding it keeps one subscription per button when Android
            // reuses a recycled row view; without the removal each rebind would add another
            // handler and one tap would fire the action several times.
            btnAction1.Click -= btnSpecial1_click;
            btnAction1.Click += btnSpecial1_click;

            var btnAction2 = lvi.GetControl<PIButton>("btnSpecial2");
            btnAction2.Click -= btnSpecial2_click;
            btnAction2.Click += btnSpecial2_click;

            var btnAction3 = lvi.GetControl<PIButton>("btnSpecial3");
            btnAction3.Click -= btnSpecial3_click;
            btnAction3.Click += btnSpecial3_click;

            var btnAction4 = lvi.GetControl<PIButton>("btnSpecial4");
            btnAction4.Click -= btnSpecial4_click;
            btnAction4.Click += btnSpecial4_click;

            // pTag is how the static handlers learn which order a tap belongs to. It is reassigned
            // on every bind, so a recycled button acts on the order it currently shows.
            btnAction1.pTag = Order;
            btnAction2.pTag = Order;
            btnAction3.pTag = Order;
            btnAction4.pTag = Order;

            // The quick buttons only show while no package unit has a status yet; once any unit
            // has one, all four are hidden. The Pickup check below overrides this and hides them
            // for pickups regardless.
            if (Order.pxlPackageUnits.Any(p => p.pbStatusExists))
            {
                btnAction1.pbVisible = false;
                btnAction2.pbVisible = false;
                btnAction3.pbVisible = false;
                btnAction4.pbVisible = false;
            }
            else
            {
                btnAction1.pbVisible = true;
                btnAction2.pbVisible = true;
                btnAction3.pbVisible = true;
                btnAction4.pbVisible = true;
            }


            if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
            {
                btnAction1.pbVisible = false;
                btnAction2.pbVisible = false;
                btnAction3.pbVisible = false;
                btnAction4.pbVisible = false;
            }
            //rows
            var img = lvi.GetControl<PIImage>("symbol");
            // All row controls are fetched up front, so that the mode branches and the state
            // handling at the end share the same references.
            var lblTitle = lvi.GetControl<PILabel>("txtTitle");
            var lblCompany = lvi.GetControl<PILabel>("lblCompany");
            var lblAddress = lvi.GetControl<PILabel>("lblAddress");
            var lblPlace = lvi.GetControl<PILabel>("lblPlace");
            var lblWeight = lvi.GetControl<PILabel>("lblWeight");
            var lblDescription = lvi.GetControl<PILabel>("lblDescription");
            var btnSaveCurrentOrder = lvi.GetControl<PIButton>("btnSaveCurrentOrder");
            var btnRemoveOrder = lvi.GetControl<PIButton>("btnRemoveOrder");
            var btnSaveWorkOrder = lvi.GetControl<PIButton>("btnSaveWorkOrder");
            var lblCOD = lvi.GetControl<PILabel>("lblCOD");
            var lblPremiumText = lvi.GetControl<PILabel>("lblPremiumText");
            var lblRecipientLabel = lvi.GetControl<PILabel>("lblRecipientLabel");
            var lblRecipientCompany = lvi.GetControl<PILabel>("lblRecipientCompany");
            var lblRecipientAddress = lvi.GetControl<PILabel>("lblRecipientAddress");
            var lblRecipientPlace = lvi.GetControl<PILabel>("lblRecipientPlace");
            var lblCreationDate = lvi.GetControl<PILabel>("lblCreationDate");

            //instructions
            if (Order.hasInstructions)
            {
                // Instructions are scanned only when hasInstructions is set and the list exists.
                // Otherwise nothing touches the hi_ slots, and they keep the visibility from the
                // last order bound to this view.
                if (Order.pxlInstructions != null)
                {
                    List<CHandlingInstruction> pictures = new List<CHandlingInstruction>();

                    foreach (CInstruction instruction in Order.pxlInstructions)
                    {
                        if (instruction.pHandlingInstractions != null)
                        {
                            // Only instructions that carry a handling instruction with a picture
                            // get an icon. The others use no slot, so icons are packed from hi_1
                            // upward.
                            if (instruction.pHandlingInstractions.pbHasPicture)
                            {
                                pictures.Add(instruction.pHandlingInstractions);
                            }
                        }
                    }
                    if (pictures != null)
                    {
                        // Slot numbers start at 1. With no pictures, i stays 1 and the loop below
                        // hides all four slots.
                        int i = 1;

                        // At most four instruction icons fit, in slots hi_1 to hi_4. If five or
                        // more instructions have pictures, none are shown and the slots keep
                        // whatever the recycled view held before.
                        if (pictures.Count < 5)
                        {
                            foreach (CHandlingInstruction item in pictures)
                            {
                                // Slot names are built by concatenation. With three pictures, the
                                // loop fills hi_1, hi_2 and hi_3 and leaves i at 4, so only hi_4
                                // gets hidden afterwards.
                                var btn = lvi.GetControl<PIImage>("hi_" + i);
                                // The icon bytes come from the instruction's pHIImage. If pHIImage
                                // is null, reading paIcon throws and the rest of the bind does not
                                // run.
                                btn.SetImageFromByteArray(item.pHIImage.paIcon);
                                btn.pbVisible = true;
                                i++;
                            }

                            // This hides the unused slots. With 2 pictures, i ends at 3, so hi_3
                            // and hi_4 are hidden.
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
            }

            //premium labels
            if (Order.pDictPremiumOrder != null && Order.pDictPremiumOrder.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // Only the keys matter here. Each key picks a resource named StatusCodePremium_
                // followed by the key, so key 3 reads StatusCodePremium_3. The dictionary values
                // are never shown.
                foreach (KeyValuePair<int, string> pair in Order.pDictPremiumOrder)
                {
                    sb.AppendLine(GetRes("StatusCodePremium_" + pair.Key));
                }

                lblPremiumText.pText = sb.ToString();
                lblPremiumText.pbVisible = true;
            }
            else
            {
                // The label is hidden explicitly, so a recycled row does not keep the premium text
                // of its previous order.
                lblPremiumText.pbVisible = false;
            }

            // Save, sleep and remove handlers are only wired for orders in Work state. The
            // visibility block further down hides those buttons for every other state.
            if (Order.peRecordState == COrder.ERecordState.Work)
            {
                // In Work state the COD label shows only for a positive amount. For any other
                // state this method does not touch the label's visibility, so a recycled row keeps
                // whatever visibility it had.
                if (Order.pr4COD > 0)
                {
                    lblCOD.pbVisible = true;
                }
                else
                {
                    lblCOD.pbVisible = false;
                }

                btnRemoveOrder.Click -= btnRemoveOrder_click;
                btnRemoveOrder.Click += btnRemoveOrder_click;

                // btnSaveCurrentOrder opens the sleep dialog, and btnSaveWorkOrder opens the
                // finish dialog. The control names and the handler names do not match.
                btnSaveCurrentOrder.Click -= btnRejectWorkOrder_click;
                btnSaveCurrentOrder.Click += btnRejectWorkOrder_click;

                btnSaveWorkOrder.Click -= btnSaveCurrentOrder_click;
                btnSaveWorkOrder.Click += btnSaveCurrentOrder_click;

                // These tags are refreshed only for Work orders. In other states the buttons are
                // hidden further down, and their tags may still point at an earlier order.
                btnRemoveOrder.pTag = Order;
                btnSaveCurrentOrder.pTag = Order;
                btnSaveWorkOrder.pTag = Order;
            }

            // Only a checked order touches the form-level multiple-status button, and this method
            // only ever shows it. The row's form is cast to frmOrders to reach the button.
            if (Order.pbChecked)
            {
                var btnMultiple = (lvi.pForm as frmOrders).btnStatusMultiple;
                if (btnMultiple != null)
                {
                    btnMultiple.pLocalizeText = "Order_MarkOrders";
                    btnMultiple.pbVisible = true;
                }
            }

            // The order reference becomes the row title in every mode.
            lblTitle.pText = Order.psReference;

            // Every mode except Stueckgut gets HTML weight, load units, load date and the
            // deviation marker. Stueckgut gets plain weight with a position count, a COD text, the
            // pickup recipient block and the tappable status button.
            if (CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.Stueckgut)
            {
                var lblCountry = lvi.GetControl<PILabel>("lblCountry"); //CountryName
                var lblLoadUnits = lvi.GetControl<PILabel>("lblLoadUnits");
                var lblLoadDate = lvi.GetControl<PILabel>("lblLoadDate");

                var lblDeviation = lvi.GetControl<PILabel>("lblDeviation");

                // The weight uses the format 0.##, so 12.5 shows as 12.5 and 12.0 shows as 12.
                lblWeight.pHtmlText = "<b>" + GetRes("OrderDetail_Weight") + "</b> " + Order.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure");
                lblLoadUnits.pHtmlText = "<b>Ladeeinheiten</b>: " + Order.pi4Units;
                // Load dates more than ten years in the past are treated as unset and shown as
                // N/A. This also covers DateTime.MinValue.
                if (Order.pxtLoadDate > DateTime.Now.AddYears(-10))
                {
                    // MM/dd/yyyy is a custom pattern, and the slash in it is replaced by the
                    // current culture's date separator.
                    lblLoadDate.pHtmlText = "<b>Verladetermin: " + Order.pxtLoadDate.ToString("MM/dd/yyyy");
                }
                else
                {
                    lblLoadDate.pHtmlText = "<b>Verladetermin: N/A";
                }

                lblDeviation.pbVisible = false;
                // One adjustment position is enough to show the deviation marker. The marker is
                // hidden just before this loop, so a recycled row is reset first.
                foreach (CPosition pos in Order.pxlPositions)
                {
                    if (pos.pbIsAdjustment)
                    {
                        lblDeviation.pbVisible = true;
                        break;
                    }
                }

                // Shipments show the recipient address and every other order type shows the
                // sender. A null address leaves the labels with the text from the recycled row.
                CAddress adr = (Order.peOrderType == DatabaseLib.COrder.EOrderType.Shipment) ? Order.pRecipientAddress : Order.pSenderAddress;

                if (adr != null)
                {
                    lblCompany.pText = adr.psName1;
                    lblAddress.pText = adr.psStreet1;

                    if (string.IsNullOrEmpty(adr.psCountry))
                    {
                        lblPlace.pText = (adr.psZip + " " + adr.psCity);
                    }
                    else
                    {
                        lblPlace.pText = (adr.psZip + " " + adr.psCity + ", " + adr.psCountry);
                    }
                }

                // In this branch the status button only gets an image. A tap handler for it is
                // attached only in the Stueckgut branch below.
                PIButton btnOrderStatus = lvi.GetControl<PIButton>("btnRecStatus");

                // This switch has no default branch, so a record state not listed here leaves the
                // images from the previous binding. For a non-pickup in Cancel state only the
                // status button image changes here.
                switch (Order.peRecordState)
                {
                    case DatabaseLib.COrder.ERecordState.Accept:	//	gefahren
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.Cancel:	//	abgelehnt
                        btnOrderStatus.SetImageResource("btnorderrejected");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.Done:	//	abgeschlossen
                        btnOrderStatus.SetImageResource("btnorderclosed");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        break;

                    // A new pickup shows btnordernew, while any other new order already shows the
                    // accepted image.
                    case DatabaseLib.COrder.ERecordState.New:	//	neu
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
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

                    case DatabaseLib.COrder.ERecordState.Sent:	//	übertragen
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        btnOrderStatus.SetImageResource("btnordertransmitted");
                        break;

                    case DatabaseLib.COrder.ERecordState.Work:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.Sleep:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_yellow");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_yellow");
                        }
                        break;
                }
            }
            else
            {
                // The weight line reads as label, weight with 0.##, unit, then a comma and the
                // text from GetPositionCountString.
                lblWeight.pText = GetRes("OrderDetail_Weight") + " " + Order.pr4GrossWeight.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure") + ", " + Order.GetPositionCountString();
                // COD uses two decimals, so 40 shows as 40.00. A zero or negative amount clears
                // the text; the label itself stays visible.
                lblCOD.pText = (Order.pr4COD > 0) ? (GetRes("OrderDetail_COD") + " " + Order.pr4COD.ToString("0.00") + " " + GetRes("OrderDetail_CurrencyFormat")) : ("");

                var btnOrderStatus = lvi.GetControl<PIButton>("btnRecStatus");

                switch (Order.peRecordState)
                {
                    case DatabaseLib.COrder.ERecordState.Accept:	//	gefahren
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.Cancel:	//	abgelehnt
                        btnOrderStatus.SetImageResource("btnorderrejected");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.Done:	//	abgeschlossen
                        btnOrderStatus.SetImageResource("btnorderclosed");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.New:	//	neu
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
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

                    case DatabaseLib.COrder.ERecordState.Sent:	//	übertragen
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_green");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_green");
                        }
                        btnOrderStatus.SetImageResource("btnordertransmitted");
                        break;

                    case DatabaseLib.COrder.ERecordState.Work:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            img.SetImageResource("pickupicon_black");
                        }
                        else
                        {
                            img.SetImageResource("deliveryicon_black");
                        }
                        break;

                    case DatabaseLib.COrder.ERecordState.Sleep:
                        btnOrderStatus.SetImageResource("btnorderaccepted");
                        if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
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

                // The address choice is the same as in the other branch: recipient for shipments,
                // sender for everything else.
                CAddress adr = (Order.peOrderType == DatabaseLib.COrder.EOrderType.Shipment) ? Order.pRecipientAddress : Order.pSenderAddress;

                if (adr != null)
                {
                    lblCompany.pText = adr.psName1;
                    lblAddress.pText = adr.psStreet1;

                    if (string.IsNullOrEmpty(adr.psCountry))
                    {
                        lblPlace.pText = (adr.psZip + " " + adr.psCity);
                    }
                    else
                    {
                        lblPlace.pText = (adr.psZip + " " + adr.psCity + ", " + adr.psCountry);
                    }
                }

                // Only pickups show the recipient block, because for them the main address labels
                // hold the sender. All four recipient labels are shown or hidden together.
                if (Order.peOrderType == COrder.EOrderType.Pickup)
                {
                    lblRecipientLabel.pbVisible = true;
                    lblRecipientCompany.pbVisible = true;
                    lblRecipientAddress.pbVisible = true;
                    lblRecipientPlace.pbVisible = true;

                    lblRecipientLabel.pText = GetRes("OrderDetail_Recipient");
                    CAddress rAdr = Order.pRecipientAddress;
                    // This assumes every pickup has a recipient address; a null one throws here.
                    lblRecipientCompany.pText = rAdr.psName1;
                    lblRecipientAddress.pText = rAdr.psStreet1;
                    // Unlike the main place line, the recipient place line never includes the
                    // country.
                    lblRecipientPlace.pText = rAdr.psZip + " " + rAdr.psCity;
                }
                else
                {
                    lblRecipientLabel.pbVisible = false;
                    lblRecipientCompany.pbVisible = false;
                    lblRecipientAddress.pbVisible = false;
                    lblRecipientPlace.pbVisible = false;
                }

                // This handler is attached lambda-style and cannot be detached, so it is only
                // added when the view is new (pbNew). Otherwise every recycled bind would stack
                // another handler. The handler reads the order from lvi.pData at click time, so it
                // follows the row's current binding instead of the order it was created for.
                if (lvi.pbNew && Application.peCustomerSetting != Application.ECustomerSetting.OBVOVIO)
                {
                    btnOrderStatus.Click += (object a, EventArgs b) =>
                    {
                        COrder clickedOrder = (lvi.pData as COrderListViewItem).pOrder;

                        // For pickups, a tap walks the record state. New asks whether to accept or
                        // cancel, Cancel offers a reset to Accept, and Accept offers cancellation;
                        // any other state does nothing. For other order types only New reacts,
                        // with an information box.
                        if (clickedOrder.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
                        {
                            if (clickedOrder.peRecordState == DatabaseLib.COrder.ERecordState.New)
                            {
                                // CANCEL cancels the order with the typed text as its reason, and
                                // ACCEPT accepts it. Either way the status image on this row is
                                // changed directly, without rebinding the row.
                                lvi.pParentListView.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAccept"), PIAlertBoxBase.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBoxBase.EDialogIcons.QUESTION, (AlertBoxBaseEventArgs args) =>
                                {
                                    if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.CANCEL)
                                    {
                                        clickedOrder.Cancel(args.psText);
                                        btnOrderStatus.SetImageResource("btnorderrejected");
                                    }
                                    else if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.ACCEPT)
                                    {
                                        clickedOrder.Accept();
                                        btnOrderStatus.SetImageResource("btnorderaccepted");
                                    }

                                    // The text-input box is closed through its static instance,
                                    // whichever button was pressed.
                                    PIAlertBoxWithTextInput.m_cInstance.Close();

                                }, -1);
                            }
                            else if (clickedOrder.peRecordState == COrder.ERecordState.Cancel)
                            {
                                lvi.pParentListView.pForm.StandardAlertBox(GetRes("OrderDetail_ResetCancelOrder"), GetRes("OrderDetail_ResetCancelOrderMsg"), PIAlertBox.EAlertBoxButtons.YES_NO, PIAlertBox.EDialogIcons.QUESTION, (AlertBoxEventArgs args) =>
                                {
                                    if (args.peButton == PIAlertBox.EAlertBoxButtons.YES)
                                    {
                                        // The state changes in memory, and the whole order row is
                                        // written with Update under the lock. No CStatus row is
                                        // created for this reset.
                                        clickedOrder.peRecordState = COrder.ERecordState.Accept;

                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(clickedOrder);
                                        }
                                        btnOrderStatus.SetImageResource("btnorderaccepted");
                                        img.SetImageResource("pickupicon_black");
                                    }
                                    PIAlertBox.Close();

                                }, -1);
                            }
                            else if (clickedOrder.peRecordState == COrder.ERecordState.Accept)
                            {
                                // Only CANCEL acts here. The typed reason is stored in
                                // psCancelReason and also passed to Cancel. ACCEPT just closes the
                                // box.
                                lvi.pParentListView.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_CancelAcceptedOrder"), GetRes("OrderDetail_CancelAcceptedOrderMsg"), PIAlertBoxBase.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBoxBase.EDialogIcons.QUESTION, (AlertBoxBaseEventArgs args) =>
                                {
                                    if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.CANCEL)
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
                            if (clickedOrder.peRecordState == COrder.ERecordState.New)
                            {
                                // The callback is null, so this box only informs the driver and
                                // changes nothing.
                                lvi.pParentListView.pForm.StandardAlertBox(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAutoconfirm"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.INFORMATION, null, -1);
                            }
                        }
                    };
                }
            }

            // Description2 is appended only when Description1 exists. A row with only Description2
            // hides the label entirely.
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

            // When psTransportStart is empty, lblCreationDate is not written at all and keeps the
            // text from the row's previous binding.
            if (!string.IsNullOrEmpty(Order.pTransportOrder.psTransportStart))
            {
                // This strips an ODBC-style "{ts '...'}" wrapper before parsing. The parse uses
                // the device culture and throws on a format it cannot read.
                DateTime dateTimeVal = DateTime.Parse(Order.pTransportOrder.psTransportStart.Replace("{ts ", "").Replace("'", "").Replace("}", ""));

                // ToShortDateString formats with the short date pattern of the current culture.
                lblCreationDate.pText = GetRes("TransportOrderCreationDate") + " " + dateTimeVal.ToShortDateString();
            }


            var btnInfo = lvi.GetControl<PIButton>("btnShowAdditionalFile");
            if (lvi.pbNew)
            {
                // The info-dialog handler is only added on a new view for the same reason. The
                // removal of btnRemoveOrder_click below takes away a handler that may have been
                // added elsewhere.
                btnInfo.Click += btnShowAdditionalDialog_click;
            }

            COrder tmp = Order;

            // The info button shows when the order has COD, free text or instructions. It then
            // takes the current order in pTag, which btnShowAdditionalDialog_click reads.
            if (tmp.isCODAvailable || tmp.isFreeTextAvailable || tmp.hasInstructions)
            {
                btnInfo.pTag = tmp;
                btnInfo.Click -= btnRemoveOrder_click;
                btnInfo.SetImageResource("imginfo");
                btnInfo.pbVisible = true;
            }
            else
            {
                btnInfo.pbVisible = false;
            }

            // lblAdvancedStatus is a static that points at the label of the row bound most
            // recently. SetAdvancedStatusLabel writes to whatever it holds, so it has to be
            // reassigned here, right before the calls below, for the right row to get the text.
            lblAdvancedStatus = lvi.GetControl<PILabel>("lblAdvancedStatus");

            // Work shows all three action buttons and the status text. Done and Sent show the
            // status text with the buttons hidden. Every other state hides the label and all three
            // buttons.
            if (Order.peRecordState == COrder.ERecordState.Work)
            {
                // Any order in Work state is forced to checked each time it is bound.
                Order.pbChecked = true;
                btnSaveCurrentOrder.pbVisible = true;
                btnRemoveOrder.pbVisible = true;
                btnSaveWorkOrder.pbVisible = true;
                SetAdvancedStatusLabel(Order, btnSaveWorkOrder);
            }
            else if (Order.peRecordState == COrder.ERecordState.Done || Order.peRecordState == COrder.ERecordState.Sent)
            {
                // For Done and Sent, SetAdvancedStatusLabel still enables or disables
                // btnSaveWorkOrder, but the button is hidden right afterwards, so only its
                // visibility takes effect.
                SetAdvancedStatusLabel(Order, btnSaveWorkOrder);
                btnSaveCurrentOrder.pbVisible = false;
                btnRemoveOrder.pbVisible = false;
                btnSaveWorkOrder.pbVisible = false;
            }
            else
            {
                lblAdvancedStatus.pbVisible = false;
                btnSaveCurrentOrder.pbVisible = false;
                btnRemoveOrder.pbVisible = false;
                btnSaveWorkOrder.pbVisible = false;
            }

            var chkSelected = lvi.GetControl<PICheckBox>("chkSelected");
            // The checkbox mirrors pbChecked. Work state has just forced this to true, so a Work
            // order always binds checked.
            chkSelected.pChecked = Order.pbChecked;
            SetCheckColor(lvi);

            // This sets the row icon again after the switches above, so for these states this
            // block decides the final icon. Sent and Cancel for deliveries are left as the switch
            // set them.
            if (Order.peOrderType == DatabaseLib.COrder.EOrderType.Pickup)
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
                if (Order.peRecordState == COrder.ERecordState.Sleep)
                {
                    img.SetImageResource("deliveryicon_yellow");
                }
            }

            // The two handlers below are closures over lvi and chkSelected and cannot be detached,
            // so they are attached once per new view.
            if (lvi.pbNew)
            {
                // The handler reads lvi.pData on each click, so it updates the order now bound to
                // the view, not the one the view was built for. It then recolours the row and
                // tells frmOrders that the selection changed.
                chkSelected.Click += (object a, EventArgs b) =>
                {
                    (lvi.pData as COrderListViewItem).pOrder.pbChecked = chkSelected.pChecked;
                    SetCheckColor(lvi);
                    (lvi.pForm as frmOrders).SelectionChanged();
                };

                // The row flashes orange on touch. After 500 ms the timer puts back the colour for
                // the checked state.
                lvi.MouseDown += delegate (object sender, EventArgs e)
                {
                    lvi.SetBackgroundColor(System.Drawing.Color.Orange);
                    PITimer.ExecuteDelayed(500, delegate ()
                    {
                        SetCheckColor(lvi);
                    }, lvi.pForm);
                };
            }
        }

        /// <summary>
        /// Quick action for not delivered. It builds a dropdown of NotDeliveredStatus entries,
        /// keyed by code and showing each abbreviation. On YES it writes OK rows for the package
        /// units and one order status with the chosen code, then asks whether to finish the order.
        /// </summary>
        private static void btnSpecial3_click(object sender, EventArgs e)
        {
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            // The timestamp is taken before the dialog opens, so another tap within a second of
            // opening is dropped.
            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();

            PIButton btn = sender as PIButton;

            // pTag must hold the COrder that FillListViewItem stored, and _listView's form must
            // derive from FormWithHeader for the cast that follows.
            COrder order = (COrder)btn.pTag;
            FormWithHeader headerForm = (FormWithHeader)_listView.pForm;

            List<string> itemsDropDown = new List<string>();
            Dictionary<string, string> ddlNotDelivered = new Dictionary<string, string>();

            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Loop status codes"));

            // Dictionary.Add throws on a repeated key, so every key NotDeliveredStatus yields must
            // be unique for the dialog to open.
            foreach (var dropDown in CStatusCode.NotDeliveredStatus())
            {
                ddlNotDelivered.Add(dropDown.Key, dropDown.Value.psAbbreviation);
                itemsDropDown.Add(dropDown.Key);
            }

            headerForm.AlertBoxWithDropDown(GetRes("OrderDetail_MissingPackageStatus"), "Nicht zugestellt Status auswählen:",
                PIAlertBoxBase.EAlertBoxButtons.YES_NO, PIAlertBoxBase.EDialogIcons.INFORMATION, (AlertBoxBaseEventArgs args) =>
                {
                    switch (args.peButton)
                    {
                        case PIAlertBoxBase.EAlertBoxButtons.YES:
                            {
                                // Every package unit first gets an OK package status, and only
                                // then is the chosen not-delivered order status stored. The code
                                // is taken from the dropdown instance, with "-1" if that instance
                                // is gone.
                                List<CPackageUnit> pxlPu = order.pxlPackageUnits;
                                List<CStatus> lxlStatus = new List<CStatus>();

                                foreach (CPackageUnit item in pxlPu)
                                {
                                    // Each row links to the order by both its local id and
                                    // pi4OIdTranspoDispoServer, and to its unit by position id and
                                    // unit id. Its type is None, unlike the OrderStatus type of
                                    // the row written after the batch.
                                    CStatus tmp = new CStatus();
                                    tmp.peStatusType = CStatus.EStatusType.None;
                                    tmp.pi4OrderOId = order.pi4OId;
                                    tmp.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;

                                    tmp.pi4PositionOId = item.pi4PositionOId;
                                    tmp.pi4PUOId = item.pi4OId;
                                    tmp.pxtCreatedOn = DateTime.Now;
                                    tmp.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                                    lxlStatus.Add(tmp);
                                }

                                using (CSQL.LockDb())
                                {
                                    // The second argument makes SQLite-net wrap the insert of all
                                    // rows in one transaction.
                                    CSQL.pDBLocked.InsertAll(lxlStatus, true);
                                }

                                // The location is read after the package-unit rows are committed.
                                // It may be null, and then the order status is stored without
                                // coordinates.
                                PIGeoCoordinateData location = PIDevice.GetLocation();
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Create new status"));
                                CStatus status = new CStatus();
                                status.peStatusType = CStatus.EStatusType.OrderStatus;
                                status.ps4StatusCode = PIAlertBoxWithDropDown.m_cInstance == null ? "-1" : PIAlertBoxWithDropDown.m_cInstance.pStatus;
                                status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                                status.pi4OrderOId = order.pi4OId;
                                status.pxtCreatedOn = DateTime.Now;

                                // Coordinates are only stored when a location fix exists and
                                // piSaveGeoCoords is 1; otherwise the status is saved without a
                                // position.
                                if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                                {
                                    status.psCoordinateLatitude = location.psLatitude;
                                    status.psCoordinateLongitude = location.psLongitude;
                                    status.piProviderType = location.piProviderType;
                                    status.pfAccuracy = location.pfAccuracy;
                                }

                                using (CSQL.LockDb())
                                {
                                    CSQL.pDBLocked.Insert(status);
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Insert new status"));
                                }
                                // The finish question comes only after both inserts. NO writes
                                // nothing and only closes the dropdown.
                                ExitFormAndSaveState(order, headerForm);
                                break;
                            }
                        case PIAlertBoxBase.EAlertBoxButtons.NO:
                            {
                                break;
                            }
                    }
                    PIAlertBoxWithDropDown.m_cInstance.Close();
                },
                0, itemsDropDown, ddlNotDelivered);
        }

        /// <summary>
        /// Quick action for put in place. Unlike btnSpecial1_click it ends in the photo form rather
        /// than the order detail view, and the signatory question follows from that form's close
        /// callback.
        /// </summary>
        private static void btnSpecial2_click(object sender, EventArgs e)
        {
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            PIForm form = _listView.pForm;

            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Save current order"));

            COrder order = (COrder)(sender as PIButton).pTag;
            List<CPackageUnit> pxlPu = order.pxlPackageUnits;
            List<CStatus> lxlStatus = new List<CStatus>();

            foreach (CPackageUnit item in pxlPu)
            {
                // These are the same per-unit rows as in the other quick actions. An order with no
                // package units inserts an empty batch and still gets its order status.
                CStatus tmp = new CStatus();
                tmp.peStatusType = CStatus.EStatusType.None;
                tmp.pi4OrderOId = order.pi4OId;
                tmp.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;

                tmp.pi4PositionOId = item.pi4PositionOId;
                tmp.pi4PUOId = item.pi4OId;
                tmp.pxtCreatedOn = DateTime.Now;
                tmp.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                lxlStatus.Add(tmp);
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.InsertAll(lxlStatus, true);
            }

            PIGeoCoordinateData location = PIDevice.GetLocation();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Create new status"));
            CStatus status = new CStatus();
            status.peStatusType = CStatus.EStatusType.OrderStatus;
            status.pi4OrderOId = order.pi4OId;
            // Put-in-place stores its statuses right away. After that, the photo form opens, and
            // its close callback asks for the signatory.
            status.ps4StatusCode = CStatusCode.PutInPlaceStatus().ps4StatusCode;
            status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
            status.pxtCreatedOn = DateTime.Now;

            // Coordinates are only ever put on the order status row, never on the per-unit rows.
            if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                status.psCoordinateLatitude = location.psLatitude;
                status.psCoordinateLongitude = location.psLongitude;
                status.piProviderType = location.piProviderType;
                status.pfAccuracy = location.pfAccuracy;
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(status);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Insert new status"));
            }

            // sf keeps the form so that CloseShipStatusPreviewView can close it. ClosePreview is
            // set to the callback that takes the preview result and the order.
            sf = (frmShipmentSpecialPicture)form.CreateForm(typeof(frmShipmentSpecialPicture));
            sf.pOrder = order;
            sf.ClosePreview = CloseShipStatusPreviewView;
            sf.Show(false);
        }

        /// <summary>
        /// Close callback of the damage photo form that SetStatusCodeAction opens. On Save or
        /// ReadOnly it stores OK unit rows and the damage order status, then opens a short order
        /// detail view. Any other result only shows the picture notice and stores nothing, unlike
        /// the put-in-place flow where the rows already exist.
        /// </summary>
        private static void CloseShipStatusPreviewViewDmg(frmShipmentSpecialPicture.EClosePreviewType result, COrder order, CStatusCode statusCode)
        {
            FormWithHeader headerForm = (FormWithHeader)_listView.pForm;
            // The photo form is closed before the result is handled. sf still refers to the closed
            // form afterwards.
            if (sf != null) { sf.Close(true); }
            if (result == frmShipmentSpecialPicture.EClosePreviewType.Save || result == frmShipmentSpecialPicture.EClosePreviewType.ReadOnly)
            {
                List<CPackageUnit> pxlPu = order.pxlPackageUnits;
                List<CStatus> lxlStatus = new List<CStatus>();

                foreach (CPackageUnit item in pxlPu)
                {
                    CStatus tmp = new CStatus();
                    tmp.peStatusType = CStatus.EStatusType.None;
                    tmp.pi4OrderOId = order.pi4OId;
                    tmp.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;

                    tmp.pi4PositionOId = item.pi4PositionOId;
                    tmp.pi4PUOId = item.pi4OId;
                    tmp.pxtCreatedOn = DateTime.Now;
                    tmp.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                    lxlStatus.Add(tmp);
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(lxlStatus, true);
                }

                PIGeoCoordinateData location = PIDevice.GetLocation();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Create new status"));
                CStatus status = new CStatus();
                status.peStatusType = CStatus.EStatusType.OrderStatus;
                status.pi4OrderOId = order.pi4OId;
                // statusCode comes with the callback. The same code was placed in sf.pStatusCode
                // when the photo form was opened.
                status.ps4StatusCode = statusCode.ps4StatusCode;
                status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                status.pxtCreatedOn = DateTime.Now;

                if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    status.psCoordinateLatitude = location.psLatitude;
                    status.psCoordinateLongitude = location.psLongitude;
                    status.piProviderType = location.piProviderType;
                    status.pfAccuracy = location.pfAccuracy;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(status);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Insert new status"));
                }
                // The detail form gets a one-order list and saves on back through
                // SaveAndBackDetails. Once shown, it opens either the package items screen or the
                // special message page, depending on the driver's pbShowFreightTools.
                frmOrderDetail nextForm1 = (frmOrderDetail)headerForm.CreateForm(typeof(frmOrderDetail));

                nextForm1.pxlOrder = new List<COrder> { order };
                nextForm1.BackAction = nextForm1.SaveAndBackDetails;
                nextForm1.pbShortView = true;
                nextForm1.FormShown += (object args, EventArgs eargs) =>
                {
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                    {
                        nextForm1.ShowPackageItemsScreen();
                    }
                    else
                    {
                        nextForm1.InitTabMessagePageThreeSpecial();
                    }
                };
                nextForm1.Show(false);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Open order details view"));
            }
            else
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Shipment status image is missing"));
                headerForm.StandardAlertBox(GetRes("PicturePreview_Special2Picture"), GetRes("PicturePreview_Special2PictureText"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.INFORMATION, null, -1);
            }
        }

        /// <summary>
        /// Close callback of the put-in-place photo form. On Save or ReadOnly it asks for the
        /// signatory, and on YES it stores the name in psSignatureAsText and moves on to
        /// ExitFormAndSaveState.
        /// </summary>
        private static void CloseShipStatusPreviewView(frmShipmentSpecialPicture.EClosePreviewType result, COrder order)
        {
            FormWithHeader headerForm = (FormWithHeader)_listView.pForm;
            if (sf != null) { sf.Close(true); }
            // Only Ok or ReadOnly from the photo preview counts as done. Any other result shows
            // the missing-picture notice, but the statuses already inserted by btnSpecial2_click
            // stay in the database.
            if (result == frmShipmentSpecialPicture.EClosePreviewType.Save || result == frmShipmentSpecialPicture.EClosePreviewType.ReadOnly)
            {
                List<object> dropDownValue = new List<object>();
                dropDownValue.Add(true);
                headerForm.AlertBoxWithTextInputAndKeyboard("Unterzeichner", "Unterzeichner angeben", PIAlertBoxBase.EAlertBoxButtons.YES_NO, PIAlertBoxBase.EDialogIcons.INFORMATION, (AlertBoxBaseEventArgs args) =>
                {
                    switch (args.peButton)
                    {
                        case PIAlertBoxBase.EAlertBoxButtons.YES:
                            // A missing input instance gives an empty signatory name. The name is
                            // only set on the in-memory order here, and NO leaves the order
                            // unchanged.
                            order.psSignatureAsText = PIAlertBoxWithTextInput.m_cInstance == null ? "" : PIAlertBoxWithTextInput.m_cInstance.getSelectedVal();
                            ExitFormAndSaveState(order, headerForm);
                            break;
                        case PIAlertBoxBase.EAlertBoxButtons.NO:
                            break;
                    }

                    PIAlertBoxWithTextInput.m_cInstance.Close();

                },
                0, dropDownValue);
            }
            else
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Shipment status image is missing"));
                headerForm.StandardAlertBox(GetRes("PicturePreview_Special2Picture"), GetRes("PicturePreview_Special2PictureText"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.INFORMATION, null, -1);
            }
        }

        /// <summary>
        /// Final confirmation shared by the not-delivered and put-in-place flows. ACCEPT finishes
        /// the single order, refreshes the top frmOrders list and notifies the adapter. CANCEL
        /// leaves the status rows already written in place. Unlike btnSaveCurrentOrder_click, it
        /// passes true as the second FinishOrder argument and does not clear pbChecked.
        /// </summary>
        private static void ExitFormAndSaveState(COrder order, FormWithHeader headerForm)
        {
            headerForm.StandardAlertBox(GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.INFORMATION, (AlertBoxEventArgs args) =>
            {
                if (args.peButton == PIAlertBox.EAlertBoxButtons.ACCEPT)
                {
                    if (order != null)
                    {
                        List<COrder> orders = new List<COrder> { order };
                        order.FinishOrder(orders, true);

                        // This assumes the orders list is the top form once the dialog closes; if
                        // it is not, the cast gives null and UpdateList throws.
                        var ordersUI = PIForm.pTopForm as frmOrders;
                        ordersUI.UpdateList();

                        _pOrderAdapter.NotifyDataSetChanged();
                    }
                }

                PIAlertBox.Close();
            }, -1);
        }

        /// <summary>
        /// This is the shared debounce timestamp for all click handlers in this adapter. It starts
        /// at 0, so the first tap after boot always passes.
        /// </summary>
        private static long mLastButtonMenuClickTime = 0;

        /// <summary>
        /// Quick action for delivered. It stores OK unit rows and a DeliveredStatus order status,
        /// then opens the short order detail view directly, with no photo or confirmation step.
        /// </summary>
        private static void btnSpecial1_click(object sender, EventArgs e)
        {
            // Every quick-button handler shares mLastButtonMenuClickTime, so a tap on any of them
            // blocks all of them for 1000 ms, measured on the monotonic ElapsedRealtime clock. A
            // tap at 10 400 after one at 10 000 is dropped because the difference is 400.
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Save current order"));
            COrder order = (COrder)(sender as PIButton).pTag;
            List<CPackageUnit> pxlPu = order.pxlPackageUnits;
            List<CStatus> lxlStatus = new List<CStatus>();

            foreach (CPackageUnit item in pxlPu)
            {
                CStatus tmp = new CStatus();
                tmp.peStatusType = CStatus.EStatusType.None;
                tmp.pi4OrderOId = order.pi4OId;
                tmp.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;

                tmp.pi4PositionOId = item.pi4PositionOId;
                tmp.pi4PUOId = item.pi4OId;
                tmp.pxtCreatedOn = DateTime.Now;
                tmp.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                lxlStatus.Add(tmp);
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.InsertAll(lxlStatus, true);
            }

            PIGeoCoordinateData location = PIDevice.GetLocation();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Create new status"));
            CStatus status = new CStatus();
            status.peStatusType = CStatus.EStatusType.OrderStatus;
            status.pi4OrderOId = order.pi4OId;
            status.ps4StatusCode = CStatusCode.DeliveredStatus().ps4StatusCode;
            status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
            status.pxtCreatedOn = DateTime.Now;

            if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                status.psCoordinateLatitude = location.psLatitude;
                status.psCoordinateLongitude = location.psLongitude;
                status.piProviderType = location.piProviderType;
                status.pfAccuracy = location.pfAccuracy;
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(status);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Insert new status"));
            }

            // The detail form opened here is marked pbShortView, as in the damage photo path. The
            // direct path in SetStatusCodeAction does not set it.
            FormWithHeader headerForm = (FormWithHeader)_listView.pForm;
            frmOrderDetail nextForm1 = (frmOrderDetail)headerForm.CreateForm(typeof(frmOrderDetail));

            nextForm1.pxlOrder = new List<COrder> { order };
            nextForm1.pbShortView = true;
            nextForm1.BackAction = nextForm1.SaveAndBackDetails;
            nextForm1.FormShown += (object args, EventArgs eargs) =>
            {
                if (CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                {
                    nextForm1.ShowPackageItemsScreen();
                }
                else
                {
                    nextForm1.InitTabMessagePageThreeSpecial();
                }
            };
            nextForm1.Show(false);
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Open order details view"));
        }
        
        /// <summary>
        /// Opens frmSpecialObvovio so the driver can choose a status code. The form reports the
        /// choice through SetStatusCodeAction, which does the storing. The form here is created
        /// from the button's own pForm instead of _listView.
        /// </summary>
        private static void btnSpecial4_click(object sender, EventArgs e)
        {
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Save current order"));

            PIControl lobj = (sender as PIButton);
            COrder order = (COrder)lobj.pTag;
            obvovio = (frmSpecialObvovio)lobj.pForm.CreateForm(typeof(frmSpecialObvovio));
            obvovio.pOrder = order;
            obvovio.pSetStatusCodeAction = SetStatusCodeAction;
            obvovio.Show(false);
        }

        /// <summary>
        /// Takes the code chosen in frmSpecialObvovio along with the order. The chooser form is
        /// closed first in both branches.
        /// </summary>
        private static void SetStatusCodeAction(CStatusCode statusCode, COrder order)
        {
            if (obvovio != null) { obvovio.Close(true); }

            // Codes found in the damage dictionary need a photo first and are stored in
            // CloseShipStatusPreviewViewDmg. All other codes are stored right away.
            if (CStatusCode.pdicShipmentStatusCodesDmg.ContainsKey(statusCode.ps4StatusCode))
            {
                sf = (frmShipmentSpecialPicture)_listView.pForm.CreateForm(typeof(frmShipmentSpecialPicture));
                sf.pOrder = order;
                sf.pStatusCode = statusCode;
                sf.ClosePreviewDmg = CloseShipStatusPreviewViewDmg;
                sf.Show(false);
            }
            else
            {
                // Same per-unit OK rows as in the quick actions, followed by one order status that
                // carries the chosen code.
                List<CPackageUnit> pxlPu = order.pxlPackageUnits;
                List<CStatus> lxlStatus = new List<CStatus>();

                foreach (CPackageUnit item in pxlPu)
                {
                    CStatus tmp = new CStatus();
                    tmp.peStatusType = CStatus.EStatusType.None;
                    tmp.pi4OrderOId = order.pi4OId;
                    tmp.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;

                    tmp.pi4PositionOId = item.pi4PositionOId;
                    tmp.pi4PUOId = item.pi4OId;
                    tmp.pxtCreatedOn = DateTime.Now;
                    tmp.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
                    lxlStatus.Add(tmp);
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(lxlStatus, true);
                }

                PIGeoCoordinateData location = PIDevice.GetLocation();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Create new status"));
                CStatus status = new CStatus();
                status.peStatusType = CStatus.EStatusType.OrderStatus;
                status.pi4OrderOId = order.pi4OId;
                status.ps4StatusCode = statusCode.ps4StatusCode;
                status.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                status.pxtCreatedOn = DateTime.Now;

                if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    status.psCoordinateLatitude = location.psLatitude;
                    status.psCoordinateLongitude = location.psLongitude;
                    status.piProviderType = location.piProviderType;
                    status.pfAccuracy = location.pfAccuracy;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(status);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Insert new status"));
                }

                FormWithHeader headerForm = (FormWithHeader)_listView.pForm;
                frmOrderDetail nextForm1 = (frmOrderDetail)headerForm.CreateForm(typeof(frmOrderDetail));

                nextForm1.pxlOrder = new List<COrder> { order };
                nextForm1.BackAction = nextForm1.SaveAndBackDetails;
                nextForm1.FormShown += (object args, EventArgs eargs) =>
                {
                    if (CDriver.GetCurrentDriver().pGeneralSettings.pbShowFreightTools)
                    {
                        nextForm1.ShowPackageItemsScreen();
                    }
                    else
                    {
                        nextForm1.InitTabMessagePageThreeSpecial();
                    }
                };
                nextForm1.Show(false);
            }
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Open order details view"));
        }


        /// <summary>
        /// No debounce here. Each tap creates and shows a new instructions form and replaces the
        /// static reference.
        /// </summary>
        public static void btnShowAdditionalDialog_click(object sender, EventArgs e)
        {
            COrder order = (COrder)(sender as PIButton).pTag;

            instructions = (frmHandlingInstructions)((FormWithHeader)(_listView.pForm)).CreateForm(typeof(frmHandlingInstructions));
            instructions.pOrder = order;
            instructions.FormClosed += (object se, EventArgs es) =>
            {
                Console.WriteLine("test");
            };
            instructions.Show(false);
        }

        /// <summary>
        /// Hands the order's psAdditionalFile value to PIAdditional.AdditionalFile.
        /// </summary>
        public static void btnShowAdditionalFile_click(object sender, EventArgs e)
        {
            COrder order = (COrder)(sender as PIButton).pTag;
            PIAdditional.AdditionalFile(order.psAdditionalFile);
        }

        private static void HandleFormClosed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to btnSaveWorkOrder. It acts only on Work orders; for any other state it returns
        /// after the debounce with nothing shown.
        /// </summary>
        public static void btnSaveCurrentOrder_click(object sender, EventArgs e)
        {
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Save current order"));
            PIButton btn = sender as PIButton;

            COrder order = (COrder)btn.pTag;

            if (order.peRecordState == COrder.ERecordState.Work)
            {
                // Pickups skip the mandatory-field check and only ask for confirmation.
                if (order.peOrderType == COrder.EOrderType.Pickup)
                {
                    PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.INFORMATION, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.ACCEPT)
                        {
                            var ordersUI = PIForm.pTopForm as frmOrders;

                            // The selection flag is cleared and the order is finished alone, with
                            // false as the second argument. Then the top frmOrders list and the
                            // adapter are refreshed.
                            order.pbChecked = false;
                            List<COrder> orders = new List<COrder> { order };
                            order.FinishOrder(orders, false);

                            ordersUI.UpdateList();
                            _pOrderAdapter.NotifyDataSetChanged();
                        }

                        PIAlertBox.Close();

                    }, -1);
                    return;
                }

                // Single throws unless exactly one ChkStatusClosedAllowed entry exists. With "0",
                // missing mandatory fields block finishing. With any other value, the driver can
                // finish anyway after entering a reason text.
                string checkClosed = CConfig.pAdvancedConfigList().Single(c => c.psKey == "ChkStatusClosedAllowed").psValue;

                if (checkClosed == "0")
                {
                    string missingFields = CheckMandatoryFieldsForOrder(order);

                    // A non-empty string holds one line per missing item. In this mode the message
                    // box shows it and the flow ends without finishing.
                    if (missingFields != "")
                    {
                        PIExtraMessageBox.StatusClosedAllowedMessage(_listView.pForm, missingFields);
                        return;
                    }

                    PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.INFORMATION, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.ACCEPT)
                        {
                            var ordersUI = PIForm.pTopForm as frmOrders;

                            order.pbChecked = false;
                            List<COrder> orders = new List<COrder> { order };
                            order.FinishOrder(orders, false);

                            ordersUI.UpdateList();
                            _pOrderAdapter.NotifyDataSetChanged();
                        }

                        PIAlertBox.Close();

                    }, -1);
                }
                else
                {
                    string missingFields = CheckMandatoryFieldsForOrder(order);

                    if (missingFields != "")
                    {
                        // The callback gets the reason text typed in the box and stores it as
                        // psStatusDescription before finishing. Unlike the confirm paths, it
                        // refreshes the list but does not call NotifyDataSetChanged.
                        PIExtraMessageBox.StatusClosedNotAllowedMessage(_listView.pForm, delegate (string text)
                        {
                            order.pbChecked = false;
                            order.psStatusDescription = text;
                            List<COrder> orders = new List<COrder> { order };
                            order.FinishOrder(orders, false);

                            var ordersUI = PIForm.pTopForm as frmOrders;
                            ordersUI.UpdateList();
                        }, missingFields);
                        return;
                    }

                    PIAlertBox.Show(_listView.pForm, GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.INFORMATION, (AlertBoxEventArgs args) =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.ACCEPT)
                        {
                            var ordersUI = PIForm.pTopForm as frmOrders;

                            order.pbChecked = false;
                            List<COrder> orders = new List<COrder> { order };
                            order.FinishOrder(orders, false);

                            ordersUI.UpdateList();
                            _pOrderAdapter.NotifyDataSetChanged();
                        }

                        PIAlertBox.Close();

                    }, -1);
                }
            }
        }

        /// <summary>
        /// Wired to btnSaveCurrentOrder. For a Work order it asks for confirmation, then puts the
        /// order to sleep with SleepOrder and clears pbChecked. Unlike finish and remove, it does
        /// not call UpdateList.
        /// </summary>
        public static void btnRejectWorkOrder_click(object sender, EventArgs e)
        {
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Reject working order"));
            PIButton btn = sender as PIButton;

            COrder order = (COrder)btn.pTag;

            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(_listView.pForm, GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.INFORMATION, (AlertBoxEventArgs args) =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.ACCEPT)
                    {
                        order.SleepOrder();

                        order.pbChecked = false;

                        _pOrderAdapter.NotifyDataSetChanged();
                    }

                    PIAlertBox.Close();

                }, -1);
            }
        }

        /// <summary>
        /// For a Work order, ACCEPT runs SetDefaultOrder on it, clears the selection flag and
        /// refreshes both the list and the adapter. Orders in other states are ignored.
        /// </summary>
        public static void btnRemoveOrder_click(object sender, EventArgs e)
        {
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 1000)
            {
                return;
            }

            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Remove order"));
            PIButton btn = sender as PIButton;

            COrder order = (COrder)btn.pTag;

            if (order.peRecordState == COrder.ERecordState.Work)
            {
                PIAlertBox.Show(_listView.pForm, GetRes("Order_Remove"), GetRes("Order_RemoveMsg"), PIAlertBox.EAlertBoxButtons.ACCEPT_CANCEL, PIAlertBox.EDialogIcons.INFORMATION, (AlertBoxEventArgs args) =>
                {
                    if (args.peButton == PIAlertBox.EAlertBoxButtons.ACCEPT)
                    {
                        var ordersUI = PIForm.pTopForm as frmOrders;

                        order.SetDefaultOrder();
                        order.pbChecked = false;
                        ordersUI.UpdateList();

                        _pOrderAdapter.NotifyDataSetChanged();
                    }

                    PIAlertBox.Close();

                }, -1);
            }
        }

        /// <summary>
        /// Builds one localized line per missing item, according to the transport order's settings.
        /// Example: with no paper signature, pbPVSignature and pbPVShipmentState set, no signature
        /// and a last status of "0", it returns two lines.
        /// </summary>
        private static string CheckMandatoryFieldsForOrder(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Check for mandatory fields"));
            StringBuilder sb = new StringBuilder();

            // The settings come from pTransportOrder.pSetting, which is read without a null check.
            CMTSettings mtsettings = order.pTransportOrder.pSetting;
            CMTGeneralSettings checkSettings = CDriver.GetCurrentDriver().pGeneralSettings;

            // Signature and signatory are only demanded when there is no paper signature. A last
            // status of "-1" or "0" counts as no shipment status.
            if (!order.pbSignatureBon)
            {
                if (mtsettings.pbPVSignature)
                {
                    if (order.psSignature == "" || order.psSignature == null)
                    {
                        sb.AppendLine(GetRes("OrderWorkStatus_Signature"));
                    }
                }
                if (mtsettings.pbPVSignatory)
                {
                    if (order.psSignatureAsText == "" || order.psSignatureAsText == null)
                    {
                        sb.AppendLine(GetRes("OrderWorkStatus_Signatory"));
                    }
                }
            }

            if (mtsettings.pbPVShipmentState)
            {
                if (order.pxlStatus.Count == 0)
                {
                    sb.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                }
                else
                {
                    if (order.pxlStatus.Last().ps4StatusCode == "-1" || order.pxlStatus.Last().ps4StatusCode == "0")
                    {
                        sb.AppendLine(GetRes("OrderWorkStatus_ShipmentStatus"));
                    }
                }
            }

            // This returns an empty string when nothing is missing; callers compare against "".
            return sb.ToString();
        }

        /// <summary>
        /// This reports true when a unit without a photo has, as its last status, one of the damage
        /// codes from the first CDamageCode row. The check only runs when piChkDamagePattern is 1.
        /// </summary>
        private static bool CheckForDamageStatus(COrder order)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.TRACE, "Check for damage status"));
            bool bMissing = false;
            // When piChkDamagePattern is not 1, or the order is null, the result is false.
            if (CConfig.pCurrent.piChkDamagePattern == 1)
            {
                if (order != null)
                {
                    foreach (CPackageUnit pu in order.pxlPackageUnits)
                    {
                        if (pu.psPictureGuid == null || pu.psPictureGuid == "")
                        {
                            CDamageCode dmgCodes = null;
                            using (CSQL.LockDb())
                            {
                                // The damage code table is queried once for each unit without a
                                // photo, and only its first row is used.
                                dmgCodes = CSQL.pDBLocked.Table<CDamageCode>().FirstOrDefault();
                            }
                            if (dmgCodes != null)
                            {
                                List<string> dmgList = dmgCodes.pilDmgStatus;
                                if (pu.pxlStatus.Count() > 0)
                                {
                                    // Only the last status of each unit counts. bMissing is never
                                    // reset, so a single matching unit makes the result true.
                                    if (dmgList.Contains(pu.pxlStatus.LastOrDefault().ps4StatusCode))
                                    {
                                        bMissing = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bMissing;
        }

        /// <summary>
        /// Colours the row from the bound order's pbChecked: orange when selected, white otherwise.
        /// It reads pData, so it follows the row's current binding.
        /// </summary>
        private static void SetCheckColor(PIListViewItem lvi)
        {
            if ((lvi.pData as COrderListViewItem).pOrder.pbChecked)
            {
                lvi.SetBackgroundColor(System.Drawing.Color.Orange);
            }
            else
            {
                lvi.SetBackgroundColor(System.Drawing.Color.White);
            }
        }

        /// <summary>
        /// Shared lookup for every localized text shown by this adapter's rows and dialogs.
        /// </summary>
        public static string GetRes(string res)
        {
            // A new resource reader is created on every call, and a missing key yields whatever
            // GetStringResource returns.
            PIResourceStrings m_cResStrs = new PIResourceStrings();
            return m_cResStrs.GetStringResource(res);
        }
    }
}
