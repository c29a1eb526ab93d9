using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using BaseLib;

namespace DalsaTor
{
    using DatabaseLib;

    /// <summary>
    /// Adapter für alle Laderaum-Aufträge.
    /// </summary>
    public class UnloadingOrderAdapter : PIDataAdapter
    {
        /// <summary> Instanz des Adapters </summary>
        public static UnloadingOrderAdapter _pOrderAdapter;

        public static List<COrder> _pCOrders;

        /// <summary>
        ///  Ladesymbol für Statusabfrage
        /// </summary>
        private static PIImage imgWait;

        private static PILabel lblAdvancedStatus;

        private static PIImage imgInfo;

        /// <summary>
        /// Liste der Aufträge
        /// </summary>
        public static PIListView _listView;

        public static frmHandlingInstructions instructions;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="listView"></param>
        public UnloadingOrderAdapter(PIListView listView)
            : base(listView, "order_type_unloading")
        {
            // The list is recreated on every construction, so orders collected by an earlier
            // adapter instance are dropped.
            _pCOrders = new List<COrder>();

            _listView = listView;
            // The static fields point at the most recently constructed adapter and list view. The
            // static helpers and click handlers below rely on them.
            _pOrderAdapter = this;
        }

        public override void FillRow(int position, PIListViewItem item)
        {
            // Rows without item data, or whose item data carries no order, are left as they are
            // and not collected.
            if (item.pData != null)
            {
                COrder Order = ((CUnloadingOrderListViewItem)item.pData).pOrder;
                if (Order != null)
                {
                    // Every call appends, so _pCOrders holds one entry per FillRow call rather
                    // than one per distinct order.
                    _pCOrders.Add(Order);
                    FillListViewItem(item, Order);
                }
            }
        }

        #region Status / Images

        /// <summary>
        /// Detail Felder je nach Bedinung füllen
        /// </summary>
        /// <param name="Order"></param>
        /// <param name="btnSave"></param>
        private static void SetAdvancedStatusLabel(COrder Order, PIButton btnSave)
        {
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Set advanced status label"));
                // check if signature is set and if photos are set
                lblAdvancedStatus.pbVisible = true;
                StringBuilder sb = new StringBuilder();

                // The time slot line is written only when it is neither null nor empty.
                if (Order.psTimeSlot != null && Order.psTimeSlot != "")
                {
                    sb.AppendLine(Order.psTimeSlot);
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Get AddressOid"));
                int i4CurrentAddressOid = Order.GetVisitedAddress().pi4OId;

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "AddressOId=" + i4CurrentAddressOid));
                CStatus cStatus = null;
                using (CSQL.LockDb())
                {
                    // Takes the newest status recorded for the visited address, ordered by
                    // pxtCreatedOn. The database lock is held only for this query.
                    cStatus = CSQL.pDBLocked.Table<CStatus>().Where(st => st.pi4AddressOId == i4CurrentAddressOid).OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault();
                }

                // With no stored status for the address, a fixed "no order status" line is shown
                // instead.
                if (cStatus != null)
                {
                    CStatusCode cSC4 = CStatusCode.GetStatusForCode(cStatus.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                    string sBezeichnung = "";
                    // An unknown code or an empty description leaves the description as an empty
                    // string, so only the label text is printed.
                    if (cSC4 != null)
                    {
                        if (!string.IsNullOrEmpty(cSC4.psDescription))
                        {
                            sBezeichnung = cSC4.psDescription;
                        }
                    }

                    string res = "";
                    if (cStatus.ps4StatusCode == "-1")
                    {
                        res = sBezeichnung;
                    }
                    else
                    {
                        res = sBezeichnung;
                    }
                    sb.AppendLine(GetRes("OrderWorkStatus_YesOrderStatus") + ' ' + res);
                }
                else
                {
                    sb.AppendLine(GetRes("OrderWorkStatus_NoOrderStatus"));
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Set signature info"));
                sb.AppendLine(GetRes("OrderWorkStatus_SignatoryLabel") + ' ' + Order.psSignatureAsText);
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
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Set signature info sucess"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Set picture infos"));
                bool bHasValue = false;
                // One package unit with a picture GUID is enough to report "picture yes". The loop
                // stops at the first match.
                foreach (CPackageUnit pu in Order.pxlPackageUnits)
                {
                    if (pu.psPictureGuid != "" && pu.psPictureGuid != null)
                    {
                        bHasValue = true;
                        break;
                    }
                }
                sb.AppendLine((bHasValue == true) ? GetRes("OrderWorkStatus_PictureYes") : GetRes("OrderWorkStatus_PictureNo"));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Set picture infos success"));

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Get status for Order"));
                // The save button is enabled only when the order has at least one status. The last
                // entry in pxlStatus is taken as the current one.
                if (Order.pxlStatus.Count > 0)
                {
                    btnSave.pbEnabled = true;
                    string ps4StatusCode = Order.pxlStatus.Last().ps4StatusCode;

                    string sShipStatus = "";

                    // PickupSheet mode resolves the code against customer status codes. Every
                    // other mode resolves it against shipment status codes.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        // Unknown codes fall back to the "-1" entry. If that entry is missing, the
                        // indexer throws, and the outer catch logs the error and skips the label
                        // update.
                        CStatusCode cSC4 = CStatusCode.pDicCustomerStatusCodes.TryGetValue(ps4StatusCode, CStatusCode.pDicCustomerStatusCodes["-1"]);
                        CStatusCode c4Status = CStatusCode.GetStatusForCode(cSC4.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus);
                        string _sDescrition = (c4Status == null) ? "" : c4Status.psDescription;
                        if (cSC4.ps4StatusCode == "-1")
                        {
                            sShipStatus = _sDescrition;
                        }
                        else
                        {
                            sShipStatus = _sDescrition;
                        }
                    }
                    else
                    {
                        CStatusCode cSC4 = CStatusCode.pdicShipmentStatusCodes.TryGetValue(ps4StatusCode, CStatusCode.pdicShipmentStatusCodes["-1"]);
                        CStatusCode c4Status = CStatusCode.GetStatusForCode(cSC4.ps4StatusCode, CStatusCode.EStatusType.OrderStatus);
                        string _sDescrition = (c4Status == null) ? "" : c4Status.psDescription;

                        if (cSC4.ps4StatusCode == "-1")
                        {
                            sShipStatus = _sDescrition;
                        }
                        else
                        {
                            sShipStatus = _sDescrition;
                        }
                    }
                    sb.AppendLine(GetRes("OrderDetail_StatusLabel") + ' ' + sShipStatus);
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Order status is nort available"));
                    btnSave.pbEnabled = false;
                    sb.AppendLine(GetRes("OrderWorkStatus_NoShipStatus"));
                }

                lblAdvancedStatus.pText = sb.ToString();
            }
            catch (Exception exc)
            {
                Console.WriteLine("Exception Set advanced label:" + exc.StackTrace);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Set Advanced label:" + exc.StackTrace));
            }
        }

        /// <summary>
        /// Zeichnet die ListViewItems aus den CListViewItemDaten
        /// </summary>
        /// <param name="lvi">Das ListViewItem</param>
        /// <param name="Order">Der Auftrag</param>
        public static void FillListViewItem(PIListViewItem lvi, COrder Order)
        {
            PIImage img = lvi.GetControl<PIImage>("symbol");
            PILabel lblTitle = lvi.GetControl<PILabel>("txtTitle");
            PILabel lblCompany = lvi.GetControl<PILabel>("lblCompany");
            PILabel lblAddress = lvi.GetControl<PILabel>("lblAddress");
            PILabel lblPlace = lvi.GetControl<PILabel>("lblPlace");
            PILabel lblWeight = lvi.GetControl<PILabel>("lblWeight");
            PILabel lblDescriptionSmallItems = lvi.GetControl<PILabel>("lblDescription");
            PILabel lblCOD = lvi.GetControl<PILabel>("lblCOD");

            PILabel lblPremiumTxt = lvi.GetControl<PILabel>("lblPremiumText");

            PILabel lblRecLabel = lvi.GetControl<PILabel>("lblRecipientLabel");
            PILabel lblRecCompany = lvi.GetControl<PILabel>("lblRecipientCompany");
            PILabel lblRecAddress = lvi.GetControl<PILabel>("lblRecipientAddress");
            PILabel lblRecPlace = lvi.GetControl<PILabel>("lblRecipientPlace");

            // Only handling instructions that have a picture are collected for the icon slots.
            if (Order.hasInstructions && Order.pxlInstructions != null)
            {

                List<CHandlingInstruction> pHandlingInstructions = new List<CHandlingInstruction>();
                foreach (var ins in Order.pxlInstructions)
                {
                    if (ins.pHandlingInstractions != null && ins.pHandlingInstractions.pbHasPicture)
                    {
                        pHandlingInstructions.Add(ins.pHandlingInstractions);
                    }
                }
         
                if (pHandlingInstructions != null)
                {
                    int i = 1;
                    // There are four icon slots, hi_1 to hi_4. With five or more pictured
                    // instructions, none of the slots are touched and they keep whatever they
                    // showed before.
                    if (pHandlingInstructions.Count < 5)
                    {
                        foreach (var item in pHandlingInstructions)
                        {
                            // i counts from 1, so the first instruction goes to hi_1. Example:
                            // three instructions fill hi_1 to hi_3, and i ends at 4.
                            PIImage hiImage = lvi.GetControl<PIImage>("hi_" + i);
                            if (item.pHIImage != null && item.pHIImage.paIcon != null)
                            {
                                hiImage.SetImageFromByteArray(item.pHIImage.paIcon);
                                hiImage.pbVisible = true;
                            }
                            else
                            {
                                hiImage.pbVisible = false;
                            }
                            i++;
                        }
                        // Slots left over after the instructions are hidden. Example: with i at 4,
                        // only hi_4 is hidden; with no instructions, i is 1 and hi_1 to hi_4 are
                        // hidden.
                        if (i < 5)
                        {
                            for(int j=i;j<5;j++)
                            {
                                lvi.GetControl<PIImage>("hi_" + j).pbVisible = false;
                            }
                        }
                    }
                }
            }

            if (Order.pDictPremiumOrder != null && Order.pDictPremiumOrder.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                // Only the keys of the premium dictionary are used, each turned into a resource
                // name prefixed with StatusCodePremium_.
                foreach (var item in Order.pDictPremiumOrder)
                {
                    sb.AppendLine(GetRes("StatusCodePremium_" + item.Key));

                }

                lblPremiumTxt.pText = sb.ToString();
                lblPremiumTxt.pbVisible = true;
            }
            else
            {
                lblPremiumTxt.pbVisible = false;
            }

            // The visibility of the cash-on-delivery label is changed only in the Work state. In
            // other states it keeps its previous visibility, while its text below is always set,
            // empty when COD is 0 or less.
            if (Order.peRecordState == COrder.ERecordState.Work)
            {
                if (Order.pr4COD > 0)
                {
                    lblCOD.pbVisible = true;
                }
                else
                {
                    lblCOD.pbVisible = false;
                }
            }


            // Auftragsnummer
            lblTitle.pText = Order.psReference;
            // Gewicht
            lblWeight.pText = GetRes("OrderDetail_Weight") + ' ' + Order.pr4GrossWeight.ToString("0.##") + ' ' + GetRes("OrderDetail_WeightMeasure") + ", " + Order.GetPositionCountString();
            // Lieferart
            lblCOD.pText = ((Order.pr4COD > 0) ? GetRes("OrderDetail_COD") + ' ' + Order.pr4COD.ToString("0.00") + ' ' + GetRes("OrderDetail_CurrencyFormat") : "");

            PIButton btnOrderStatus = lvi.GetControl<PIButton>("btnRecStatus");

            // This sets both the status button image and the order type icon. The blocks after it
            // set the icon again for some states, so the later assignment wins.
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
                // For Cancel on a non-pickup order, the icon is not changed here.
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
                // New pickups show the "new" button and can be accepted or rejected. New
                // deliveries already show as accepted.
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

            // Firma 
            CAddress Address = (Order.peOrderType == COrder.EOrderType.Shipment ? Order.pRecipientAddress : Order.pSenderAddress);
            // With no address, company, street and place keep their previous text.
            if (Address != null)
            {
                lblCompany.pText = Address.psName1;
                // Straße
                lblAddress.pText = Address.psStreet1;
                // Stadt und Postleitzahl
                if (string.IsNullOrEmpty(Address.psCountry))
                {
                    lblPlace.pText = Address.psZip + ' ' + Address.psCity;
                }
                else
                {
                    lblPlace.pText = Address.psZip + ' ' + Address.psCity + ", " + Address.psCountry;
                }
                
            }

            // Pickups also show the recipient block. Its place line has no country, unlike the
            // main address.
            if (Order.peOrderType == COrder.EOrderType.Pickup)
            {
                lblRecLabel.pbVisible = true;
                lblRecCompany.pbVisible = true;
                lblRecAddress.pbVisible = true;
                lblRecPlace.pbVisible = true;
                lblRecLabel.pText = GetRes("OrderDetail_Recipient");
                CAddress AddressRec = Order.pRecipientAddress;
                lblRecCompany.pText = AddressRec.psName1;
                lblRecAddress.pText = AddressRec.psStreet1;
                lblRecPlace.pText = (AddressRec.psZip + ' ' + AddressRec.psCity);
            }
            else
            {
                lblRecLabel.pbVisible = false;
                lblRecCompany.pbVisible = false;
                lblRecAddress.pbVisible = false;
                lblRecPlace.pbVisible = false;
            }

            // Neue Listelementdaten wurden übergeben
            if (lvi.pbNew)
            {
                // Angenommen oder abgelehnt?
                btnOrderStatus.Click += (a, b) =>
                {
                    COrder clickedOrder = ((CUnloadingOrderListViewItem)lvi.pData).pOrder;

                    // Nachfragen, ob der Auftrag angenommen oder abgelehnt werden soll. Positive Nachricht ist der alte Zustand (wieder annehmen)
                    if (clickedOrder.peOrderType == COrder.EOrderType.Pickup)
                    {
                        // The click reacts only to pickups in state New, Cancel or Accept. For
                        // other pickup states the click does nothing.
                        if (clickedOrder.peRecordState == COrder.ERecordState.New)
                        {
                            // User auf Akzeptanz checken, oder ggfs. Reset vom Fahrer, weil er storniert hatte.
                            lvi.pParentListView.pForm.AlertBoxWithTextInput(
                                GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAccept"), PIAlertBoxWithTextInput.EAlertBoxButtons.OkCancel, PIAlertBoxWithTextInput.EDialogIcons.Question,
                                    args =>
                                    {
                                        // In this dialog the Cancel button means reject, and the
                                        // entered text is passed to Cancel as the reason.
                                        if (args.peButton == PIAlertBoxWithTextInput.EAlertBoxButtons.Cancel)
                                        {
                                            clickedOrder.Cancel(args.psText);
                                            btnOrderStatus.SetImageResource("btnorderrejected");
                                        }
                                        else if (args.peButton == PIAlertBoxWithTextInput.EAlertBoxButtons.OK)
                                        {
                                            clickedOrder.Accept();
                                            btnOrderStatus.SetImageResource("btnorderaccepted");
                                        }
                                        // The shared dialog instance is closed on every result,
                                        // including results that are neither OK nor Cancel.
                                        PIAlertBoxWithTextInput.m_cInstance.Close();
                                    }, -1);
                        }
                        else if (clickedOrder.peRecordState == COrder.ERecordState.Cancel)
                        {
                            // User need to confirm cancel. More confirmations are needed
                            lvi.pParentListView.pForm.StandardAlertBox(
                                GetRes("OrderDetail_ResetCancelOrder"), GetRes("OrderDetail_ResetCancelOrderMsg"),
                                PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question,
                                args =>
                                {
                                    if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
                                    {
                                        // Nochmal auf Akzeptanz testen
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
                            // Stornieren. 
                            lvi.pParentListView.pForm.AlertBoxWithTextInput(
                                GetRes("OrderDetail_CancelAcceptedOrder"), GetRes("OrderDetail_CancelAcceptedOrderMsg"),
                                PIAlertBoxWithTextInput.EAlertBoxButtons.OkCancel, PIAlertBoxWithTextInput.EDialogIcons.Question,
                                    args =>
                                    {
                                        // Only the Cancel button changes the order here. The
                                        // entered text is stored as the cancel reason before
                                        // Cancel is called.
                                        if (args.peButton == PIAlertBoxWithTextInput.EAlertBoxButtons.Cancel)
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
                        // For non-pickup orders in state New, only an information box is shown and
                        // the state is not changed.
                        if (clickedOrder.peRecordState == COrder.ERecordState.New)
                        {
                            lvi.pParentListView.pForm.StandardAlertBox(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAutoconfirm"));
                        }
                    }
                };
            }

            // The description is shown only when psDescription1 is set. psDescription2 is appended
            // only when that is true.
            if (Order.psDescription1 != null)
            {

                lblDescriptionSmallItems.pbVisible = true;
                if (Order.psDescription2 != null)
                {
                    lblDescriptionSmallItems.pText = Order.psDescription1 + ", " + Order.psDescription2;
                }
                else
                {
                    lblDescriptionSmallItems.pText = Order.psDescription1;
                }

            }
            else
            {
                lblDescriptionSmallItems.pbVisible = false;
            }
            

            PICheckBox chkSelected = lvi.GetControl<PICheckBox>("chkSelected");
            chkSelected.pChecked = Order.pbChecked;
            // The background colour must follow pbChecked every time the row is filled, because
            // rows are reused for other orders.
            SetCheckColor(lvi);

            // This sets the icon again for pickups. States that are not listed keep the icon
            // chosen in the switch.
            if (Order.peOrderType == COrder.EOrderType.Pickup)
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

            if (lvi.pbNew)
            {
                // Click auf checkbox
                chkSelected.Click += (a, b) =>
                    {
                        COrder _clickedOrder = ((CUnloadingOrderListViewItem)lvi.pData).pOrder;

                        // reset all other selected
                        for (int iRow = 0; iRow < _pOrderAdapter.Count; iRow++)
                        {
                            COrder itmOrder = ((CUnloadingOrderListViewItem)_listView.Get(iRow)).pOrder;
                            if (itmOrder.pbChecked)
                            {
                                if (itmOrder.pi4OId != _clickedOrder.pi4OId)
                                    itmOrder.pbChecked = false;
                            }
                        }

                        // set selection on current row
                        ((CUnloadingOrderListViewItem)lvi.pData).pOrder.pbChecked = chkSelected.pChecked;
                        // The colour of the clicked row is updated immediately. Other rows that
                        // were unchecked only change colour when they are filled again.
                        SetCheckColor(lvi);
                        ((frmUnloadingOrders)lvi.pForm).SelectionChanged();
                    };

                
                lvi.MouseDown += delegate(object sender, EventArgs e)
                    {
                        // A press turns the row orange for 500 ms, then the colour for its
                        // selection state is restored.
                        lvi.SetBackgroundColor(Color.Orange);
                        BaseLib.PITimer.ExecuteDelayed(500, () => { SetCheckColor(lvi); }, lvi.pForm);
                    };
            }



        }

        /// <summary>
        /// Zeile farbig hinterlegen
        /// </summary>
        /// <param name="lvi">Das ListViewItem</param>
        private static void SetCheckColor(PIListViewItem lvi)
        {
            if (((CUnloadingOrderListViewItem)lvi.pData).pOrder.pbChecked == true)
            {
                lvi.SetBackgroundColor(Color.Orange);
            }
            else
            {
                lvi.SetBackgroundColor(Color.White);
            }
        }

        #endregion

        #region Toolbar event handlers

        /// <summary>
        /// Liefert den Text einer String-Ressource
        /// </summary>
        public static string GetRes(string res)
        {
            // Each call creates a new PIResourceStrings instance.
            return new PIResourceStrings().GetStringResource(res);
        }

        #endregion

        private static long mLastButtonMenuClickTime = 0;
    }

    class CUnloadingOrderListViewItem : PIListViewItemData
    {
        public COrder pOrder { get; set; }

        /// <summary>
        /// Holds the order shown by one list row. The adapter and the click handlers cast row data
        /// to this type.
        /// </summary>
        public CUnloadingOrderListViewItem(COrder Order)
        {
            pOrder = Order;
        }

    }
}
